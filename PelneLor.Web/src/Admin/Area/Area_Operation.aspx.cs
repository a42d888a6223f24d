/*
 * Add and edit form for one region row. On the first request, the operationType query value picks
 * the mode. Edit checks the edit permission and fills the text boxes from the row named by ID; any
 * other value checks the add permission. Area builds option tags for choosing a parent. The submit
 * button calls Add or update, and both derive ParentPath, Depth and OrderID from the parent posted
 * in sltParentID, then go back to the list at that parent.
 */
using System;
using System.Data;
using PowerTree;
using PowerTree.PowerPanel;
using Shop.Web.ControlPanel;
using System.Collections.Generic;
using PelneLor.BLL;
using PelneLor.Model;
namespace PelneLor.Web.Admin.Area
{
    public partial class Operation : System.Web.UI.Page
    {
        private PelneLor.BLL.Provinces provinces = new PelneLor.BLL.Provinces();
        private PelneLor.Model.Provinces model = new PelneLor.Model.Provinces();
        private global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
              string type_ = Request.QueryString["operationType"];
              if (type_ == "Edit")
              {
                  if (!PowerPass.isPass("009006004", PowerType.Edit))
                  {
                      bp = new global::Shop.Web.UI.BasePage();
                      bp.PageError("对不起，你没有修改分站的权限！", "../index.aspx");
                  }
                  BindData();
              }
              else if (!PowerPass.isPass("009006002", PowerType.Add))
              {
                  bp = new global::Shop.Web.UI.BasePage();
                  bp.PageError("对不起，你没有添加分站的权限！", "../index.aspx");
              }        
                    
            }
        }

        /// <summary>
        /// Copies the row's names and IsUse into the form; setting the RadioButtonList Text selects
        /// the item whose value matches. If several rows come back, the last one wins, and the
        /// method always returns null.
        /// </summary>
        protected string BindData()
        {
            int id=Convert.ToInt32(Request.QueryString["ID"]);
            List<PelneLor.Model.Provinces> list=provinces.GetListByColumn("ID",id);
            if (list.Count>0)
            {

                for (int i = 0; i < list.Count; i++)
                {
                    txtCName.Text = list[i].Province_city;
                    txtECName.Text = list[i].Enprovince_city;
                    rbtUse.Text = list[i].IsUse.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Recursively emits option tags for the children of fid in OrderID order, each followed by
        /// its own subtree. The label gets two &amp;nbsp; per depth level beyond 1, then + when
        /// Child is above 0 and - otherwise. So a depth-3 row with children reads as four
        /// &amp;nbsp; then +Name. The option whose ID equals the FID query value is marked
        /// selected.
        /// </summary>
        protected string Area(int fid)
        {
            int id = Convert.ToInt32(Request.QueryString["FID"]);
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            List<PelneLor.Model.Provinces> list = provinces.GetListByColumn(string.Format("Fid={0} Order By OrderID", fid));
            if (list.Count>0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    string sp = "";
                    for (int j = 1; j < list[i].Depth; j++)
                    {
                        sp += "&nbsp;&nbsp;";
                    }
                    if (list[i].Child > 0) sp += "+"; else sp += "-";
                    if (list[i].ID == id) builder.Append(string.Format("<option value=\"{0}\" selected=\"selected\">{1}</option>", list[i].ID, sp + list[i].Province_city));
                    else builder.Append(string.Format("<option value=\"{0}\">{1}</option>", list[i].ID, sp + list[i].Province_city));

                    builder.Append(Area(list[i].ID));
                }
            }
            return builder.ToString();
          
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string type_ = Request.QueryString["operationType"];
            if (type_ == "Edit") update();
            else Add();
        }


        private void Add()
        {
            string cname = txtCName.Text;
            string ecname = txtECName.Text;
            int order = 0;
            // Convert.ToInt16 turns a missing field into 0, the top level, and throws
            // OverflowException for IDs above 32767.
            int fid = Convert.ToInt16(Request.Form["sltParentID"]); ;
            string paretPath = "";
            int ischild = 0;
            int depth = 0;

            List<PelneLor.Model.Provinces> list=provinces.GetListByColumn("ID",fid);
            // When the parent exists, its path and depth are inherited. When it does not, the path
            // stays empty and depth stays 0, so the new row gets depth 1.
            if (list.Count > 0)
            {
                paretPath = list[0].ParentPath;
                ischild = (int)list[0].Child;
                depth = (int)list[0].Depth;
                provinces.Amend(fid);
            }

            model.Fid = fid;
            // The new row goes after the current last child: OrderID is the maximum under this Fid
            // plus one.
            order = provinces.GetValue("MaxOrderId", model);

            model.IsUse = Convert.ToInt32(rbtUse.Text);
            // The path is the parent's path plus the parent ID: parent path "0,3" with fid 8 gives
            // "0,3,8". With an empty parent path it is just the fid, so a top-level row gets "0".
            model.ParentPath = paretPath + "," + fid;
            if (string.IsNullOrEmpty(paretPath))
            {
                model.ParentPath = fid.ToString();
            }
            model.Child = 0;
            model.OrderID = order + 1;
            model.Province_city = cname;
            model.Enprovince_city = ecname;
            model.Depth = depth + 1;
            model.AddDate = DateTime.Now;
            if (provinces.Create(model) > 0) PelneLor.Common.alert.showAndGo("添加省份成功","default.aspx?FID="+fid);
            else PelneLor.Common.alert.showOnly("添加省份失败");
           
        }

        /// <summary>
        /// Rebuilds the whole row from the form like Add and keeps only the existing Child count.
        /// Every save moves OrderID to the last place under the chosen parent and sets AddDate to
        /// the current time.
        /// </summary>
        private void update()
        {
            int id = Convert.ToInt32(Request.QueryString["ID"]);
            string cname = txtCName.Text;
            string ecname = txtECName.Text;
            int order = 0;
            int fid = Convert.ToInt16(Request.Form["sltParentID"]); ;
            string paretPath = "";
            int ischild = 0;
            int depth = 0;
            List<PelneLor.Model.Provinces> list = provinces.GetListByColumn("ID", fid);
            if (list.Count > 0)
            {
                paretPath = list[0].ParentPath;
                ischild = (int)list[0].Child;
                depth = (int)list[0].Depth;
                provinces.Amend(fid);
            }

            model.ID = id;
            model.Fid = fid;
            order = provinces.GetValue("MaxOrderId", model);

            model.IsUse = Convert.ToInt32(rbtUse.Text);
            model.ParentPath = paretPath + "," + fid;
            if (string.IsNullOrEmpty(paretPath))
            {
                model.ParentPath = fid.ToString();
            }
            List<PelneLor.Model.Provinces> current = provinces.GetListByColumn("ID", id);
            model.Child = current.Count > 0 ? current[0].Child : 0;
            model.OrderID = order + 1;
            model.Province_city = cname;
            model.Enprovince_city = ecname;
            model.Depth = depth + 1;
            model.AddDate = DateTime.Now;
            if (provinces.Amend(model) > 0) PelneLor.Common.alert.showAndGo("修改省份成功", "default.aspx?FID=" + fid);
            else PelneLor.Common.alert.showOnly("修改省份失败");
        }
    }
}
