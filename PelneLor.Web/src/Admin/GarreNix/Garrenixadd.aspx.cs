/*
 * Adds or edits a Garrenix category. On first load with an id query of the form "parent_id", it
 * checks edit permission, loads the category and preselects the parent in Garrenix1; otherwise it
 * checks create permission. On submit it takes the chosen parent from the posted Garrenix1 value
 * and builds the path Ts_Flid from the parent's path. It then either updates the category held in
 * ViewState["ID"], after refusing a parent whose path contains it, or creates a new one.
 */
using System;
using System.Collections.Generic;
using DatePicker;
using PowerTree;

namespace PelneLor.Web.Admin.GarreNix
{
   public class Garrenixadd : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label ProductCategires;
        protected System.Web.UI.WebControls.Label Label2;
        protected PelneLor.Web.Admin.Control.Garrenix Garrenix1;
        protected System.Web.UI.WebControls.TextBox tbCategriesName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox tbDescription;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label Label1;
        //BasePage 公用页面基类
        global::Shop.Web.UI.BasePage bp = null;
        //调用分类类
        PelneLor.BLL.Garrenix dataCA = new PelneLor.BLL.Garrenix();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && Request["id"] != null && Request["id"] != string.Empty)
            {
                if (!PowerTree.PowerPass.isPass("013007004", PowerTree.PowerPanel.PowerType.Edit))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有修改圈子类别权限！", "../index.aspx");
                }
                ProductCategires.Text = "修改圈子分类";
                Label2.Text = "修改圈子分类";
                PelneLor.BLL.Garrenix bll = new PelneLor.BLL.Garrenix();
                string idList = Request["id"].ToString();
                // For id "3_12", CID becomes "3", the text before the first underscore, and ID
                // becomes "12", everything after it.
                ViewState["CID"] = idList.Substring(0, idList.IndexOf("_", 0));
                ViewState["ID"] = idList.Substring(idList.IndexOf("_", 0) + 1, idList.Length - idList.IndexOf("_", 0) - 1);
                ViewState["URL"] = Request.UrlReferrer;

                List<PelneLor.Model.Garrenix> listmodel = bll.GetListByColumn("ID", Convert.ToInt32(ViewState["ID"]));
                if (listmodel.Count > 0)
                {
                    tbCategriesName.Text = listmodel[0].Ts_name.ToString();
                    tbDescription.Text = listmodel[0].Ts_Describe;
                    Garrenix1.strID = ViewState["CID"].ToString();
                }
            }
            else if (ViewState["ID"] == null)
            {
                // This runs on first load without an id and on postbacks of a new category. Once
                // ViewState holds ID, as on edit postbacks, it is skipped, and Button1_Click
                // checks edit rights instead.
                if (!PowerTree.PowerPass.isPass("013007002", PowerTree.PowerPanel.PowerType.Create))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有添加圈子类别权限！", "../index.aspx");
                }
            }
      
        }
       
        protected void Button1_Click(object sender, EventArgs e)
        {   
            // The parent comes from the form value posted under the control's name, and 0 means
            // top level. Top level gets path "0". A parent 7 whose own path is "0,3" gives
            // "0,3,7", so the path lists every ancestor up to and including the parent.
            int id = Convert.ToInt32(Request.Form["Garrenix1"]);
            List<PelneLor.Model.Garrenix> listmodel = dataCA.GetListByColumn("ID", id);
            PelneLor.Model.Garrenix modelA = new PelneLor.Model.Garrenix();
            modelA.Ts_id = id;
            // Top level needs its own branch because the lookup above finds no row for id 0, so
            // listmodel[0] is read only when a parent is chosen.
            if (id == 0)
            {
                modelA.Ts_Flid = "0";
            }
            else
            {
                modelA.Ts_Flid = listmodel[0].Ts_Flid + "," + id;

            }
            modelA.Ts_name = tbCategriesName.Text.Trim().ToString();
            modelA.Ts_Describe = tbDescription.Text.Trim();
            modelA.Ts_Lineup = 0;

            if (ViewState["ID"] != null)
            {
                if (!PowerTree.PowerPass.isPass("013007004", PowerTree.PowerPanel.PowerType.Edit))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有修改权限！", "../index.aspx");
                }
                List<PelneLor.Model.Garrenix> list11 = dataCA.GetListByColumn("ID", ViewState["ID"].ToString());
                if (list11.Count > 0)
                {
                    string path = modelA.Ts_Flid;
                    string[] p = path.Split(',');
                    // Refuses a parent that is the category itself or one of its descendants. When
                    // editing 12, picking 12 as parent gives path "0,3,12". Picking its child 20,
                    // whose path is "0,3,12", gives "0,3,12,20". In both cases 12 is found and the
                    // save stops with a message.
                    for (int i = 0; i < p.Length; i++)
                    {
                         
                        if (p[i].ToString() ==ViewState["ID"].ToString())
                        {
                            Label1.Text = "所选择的上级分类不能是当前分类或者当前分类的下级分类!";
                            return;
                        }
                    }
                }
                // The ID from ViewState picks the row to update. Without it, the else branch
                // creates a new row instead.
                modelA.ID = Convert.ToInt32(ViewState["ID"]);
                dataCA.Amend(modelA);
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageRight("圈子类型修改成功。", "Garrenixlist.aspx");
            }
            else
            {
                
                dataCA.Create(modelA);
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageRight("圈子类型添加成功。<li><a href='Garrenixadd.aspx'>继续添加</a></li>", "Garrenixlist.aspx");
            }
            tbCategriesName.Text = string.Empty;
        }
    }
}
