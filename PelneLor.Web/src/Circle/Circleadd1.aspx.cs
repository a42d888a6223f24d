/*
 * Creates a new circle from a form. The first load fills the category, province and city
 * drop-downs. Changing the province rebinds the city list to that province's children. The submit
 * button uploads a picture, saves a GarrenixEstablish record for the signed-in member and
 * redirects to the circle list. The drop-downs must already be bound when the click handler reads
 * their selected values and items.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Model;
using PelneLor.BLL;

namespace PelneLor.Web.Circle {
    public partial class Circleadd1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first load keeps the user's selections across postbacks;
            // rebinding on every load would reset them.
            if (!IsPostBack)
            {
                PelneLor.BLL.Garrenix PR = new PelneLor.BLL.Garrenix();
                List<PelneLor.Model.Garrenix> LX = PR.GetAll();
                DropDownList3.DataSource = LX;
                DropDownList3.DataTextField = "Ts_name";//给显示内容赋值
                DropDownList3.DataValueField = "ID";//给值赋值
                DropDownList3.DataBind();


                PelneLor.BLL.Provinces yx = new PelneLor.BLL.Provinces();
                // Rows with Fid 0 are the top level. Until a province is picked, the city list
                // shows Fid 1, the children of the province whose ID is 1, matching how the change
                // handler uses the selected ID as Fid.
                List<PelneLor.Model.Provinces> lj = yx.GetListByColumn("Fid", 0);
                DropDownList4.DataSource = lj;//绑定数据
                DropDownList4.DataTextField = "Province_city";//给显示内容赋值
                DropDownList4.DataValueField = "ID";//给值赋值
                DropDownList4.DataBind();
                List<PelneLor.Model.Provinces> lk = yx.GetListByColumn("Fid", 1);
              
          
                DropDownList5.DataSource = lk;//绑定数据
                DropDownList5.DataTextField = "Province_city";//给显示内容赋值
                DropDownList5.DataValueField = "ID";//给值赋值
                DropDownList5.DataBind();
            }
        }

        protected void Button1_Click(object sender, EventArgs e) {
            PelneLor.BLL.GarrenixEstablish yx = new PelneLor.BLL.GarrenixEstablish();
            PelneLor.Model.GarrenixEstablish yxm = new PelneLor.Model.GarrenixEstablish();
            // Round-tripping through the short date string drops the time of day, so only the date
            // is stored.
            yxm.Datetime=Convert.ToDateTime(System.DateTime.Now.ToShortDateString());
            yxm.Garrenixname = TextBox1.Text.Trim();
            yxm.Garrenixnamegj = TextBox4.Text.Trim();
            yxm.GarrenixID = Convert.ToInt32(DropDownList3.SelectedValue.ToString());
            // Throws if MemberName is not in session, before anything is uploaded or saved.
            yxm.Member = Session["MemberName"].ToString();
            yxm.Opengrade = kfdj.SelectedValue;
            yxm.Joinaway = jrfs.SelectedValue;
            string paths = "YXUploadFile/ProGift";
            string otherparam = "Tyrnson";
            string picurl = PelneLor.DBUtility.UploadFile.UploadPicFile(FileUpload1, paths, otherparam).ToString();
            yxm.Picture = picurl;
            yxm.Area = "";
            yxm.Briefintroduction = TextBox5.Text.Trim();
            // Province and city are stored as the displayed item text, not as their ID values.
            yxm.Province = DropDownList4.SelectedItem.ToString();
            yxm.City = DropDownList5.SelectedItem.ToString();
            yxm.Announce = TextBox3.Text.Trim();
            yxm.Merchandise = "";

            yx.Create(yxm);
            Response.Redirect("Circlelist.aspx");


        }
        protected void DropDownList4_SelectedIndexChanged(object sender, EventArgs e) {
            string sdk = DropDownList4.SelectedValue.ToString();

            PelneLor.BLL.Provinces bkl = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> lk = bkl.GetListByColumn("Fid", DropDownList4.SelectedValue.ToString());
            DropDownList5.DataSource = lk;//绑定数据
            DropDownList5.DataTextField = "Province_city";//给显示内容赋值
            DropDownList5.DataValueField = "ID";//给值赋值
            DropDownList5.DataBind();
        }
    }
}
