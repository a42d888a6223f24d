/*
 * Lists area records that share one parent Fid, and lets an admin toggle, delete and reorder them
 * or regenerate a JavaScript file of top-level areas. Page_Load checks view permission, keeps the
 * parent Fid in ViewState and binds the repeater. LinkButton clicks go to lbtOperation, which
 * checks a separate permission code for each action. Up/Down calls Move, which swaps OrderID with
 * the nearest sibling; OrderBy then renumbers all siblings from 1. MoveEnabled is public so the
 * markup can ask whether a record has a neighbour on a given side.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using PowerTree;
using PowerTree.PowerPanel;
using Shop.Web.ControlPanel;
using System.Collections.Generic;
using PelneLor.BLL;
using PelneLor.Model;
namespace PelneLor.Web.Admin.Area
{
    public partial class Default : System.Web.UI.Page
    {
        //创建数据操作对象
        PelneLor.BLL.Provinces B_Provinces = new PelneLor.BLL.Provinces();
        private global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断是否有权限操作
            if (!PowerPass.isPass("009006000", PowerType.View))
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
            }
            if (!IsPostBack)
            {
                // A missing FID means the top level (0); keeping it in ViewState lets later
                // postbacks such as Up/Down rebind the same parent's children.
                if (string.IsNullOrEmpty(Request.QueryString["FID"])) this.ViewState["FID"] = 0;
                else this.ViewState["FID"] = Request.QueryString["FID"];

                // The list is bound before the optional JS build below, so the page shows the
                // current level either way.
                BindData(Convert.ToInt32(this.ViewState["FID"]));

                // The JS file is rebuilt only on a first (non-postback) request whose query string
                // carries Action=BuildCityJS.
                if (Request.QueryString["Action"] == "BuildCityJS")
                    CreateAreaJs();
            }
        }

        private void BindData(int Fid)
        {
           // The formatted text is a filter with a sort, so rows appear in OrderID order, the same
           // order that Move and OrderBy maintain.
           List<PelneLor.Model.Provinces> modelList=B_Provinces.GetListByColumn(string.Format(" Fid={0} Order By OrderID",Fid));
           rptArea.DataSource = modelList;
           rptArea.DataBind();
        }

        #region 操作
        /// <summary>
        /// One handler serves every command LinkButton; CommandName picks the action and
        /// CommandArgument carries the target record.
        /// </summary>
        protected void lbtOperation(Object s, EventArgs e)
        {
            PelneLor.Model.Provinces model = new PelneLor.Model.Provinces();
            string type_ = ((LinkButton)s).CommandName;
            // For "Use" the argument is "ID,currentFlag"; for the other commands it is just the
            // ID.
            string id = ((LinkButton)s).CommandArgument;
            List<PelneLor.Model.Provinces> listModel;
            switch (type_)
            {
                case "Use":
                    if (PowerPass.isPass("009006007", PowerType.Update))
                    {
                        // The flag is inverted: argument "12,1" sets IsUse of record 12 to 0, and
                        // "12,0" sets it to 1. Amend must report more than 0 affected rows to
                        // count as success.
                        if (B_Provinces.Amend(Convert.ToInt32(id.Split(',')[0]),
                            "IsUse", id.Split(',')[1] == "1" ? 0 : 1) > 0)
                        {
                            // Redirecting to the same URL reloads the page so the list shows the
                            // new state.
                            PelneLor.Common.alert.showAndGo("改变分站状态成功", Request.Url.ToString());
                        }
                        else
                        {
                            PelneLor.Common.alert.showOnly("改变分站状态失败");
                        }
                    }
                    else
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有＂启用/关闭＂分站的权限！", "../index.aspx");
                    }
                    break;
                case "Del":
                    if (PowerPass.isPass("009006003", PowerType.Delete))
                    {
                        //判断子节点不存在
                        listModel = B_Provinces.GetListByColumn("FID", id);
                    // Records whose FID equals this ID are children; deletion is refused while any
                    // exist, so the tree is emptied bottom-up.
                    if (listModel.Count>0)
                    {
                        PelneLor.Common.alert.showOnly("请删除子节点在删除该项");
                        return;
                    }
                    model.ID = Convert.ToInt32(id);
                    if (B_Provinces.Delete(model) > 0)
                    {
                        PelneLor.Common.alert.showAndGo("删除城市成功", Request.Url.ToString());
                    }
                    else
                    {
                        PelneLor.Common.alert.showOnly("删除城市失败");
                    }
                    }
                    else
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有删除分站的权限！", "../index.aspx");
                    }
                    break;
                case "Up":
                    if (PowerPass.isPass("009006004", PowerType.Edit))
                    {
                    // Move does not redirect, so the repeater is rebound here to show the new
                    // order. Up and Down share permission code 009006004.
                    Move("Up", Convert.ToInt32(id));
                    BindData(Convert.ToInt32(this.ViewState["FID"]));
                    }
                    else
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有移动分站的权限！", "../index.aspx");
                    }
                    break;
                case "Down":

                    if (PowerPass.isPass("009006004", PowerType.Edit))
                    {
                    Move("Down", Convert.ToInt32(id));
                    BindData(Convert.ToInt32(this.ViewState["FID"]));
                    }
                    else
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有移动分站的权限！", "../index.aspx");
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 标识是否存在上下层
        /// </summary>
        /// <returns></returns>
        public bool MoveEnabled(string dataType, int ID)
        {
            // An ID with no matching record returns true, so the markup still shows the control;
            // otherwise the record's OrderID and Fid define its siblings.
            List<PelneLor.Model.Provinces> list = B_Provinces.GetListByColumn("ID", ID);

            int orderid = 1;

            if (list.Count > 0)
            {
                orderid = list[0].OrderID;
            }
            else return true;
            bool str = false;

            switch (dataType)
            {
                case "Up":
                    // A sibling under the same Fid with a smaller orderid means the record can
                    // move up.
                    List<PelneLor.Model.Provinces> listUp = B_Provinces.GetListByColumn(1, "Fid=" + list[0].Fid + " and orderid<" + orderid + " Order by orderid desc");
                    if (listUp.Count>0)
                    {
                        str = true;
                    }
                    break;
                case "Down":
                    // A sibling with a larger orderid means it can move down.
                    List<PelneLor.Model.Provinces> listdown = B_Provinces.GetListByColumn(1, "Fid=" + list[0].Fid + " and orderid>" + orderid + " Order by orderid");
                    if (listdown.Count > 0)
                    {
                        str = true;
                    }
                    break;
            }
            // An unrecognised dataType leaves the result false.
            return str;
        }

        /// <summary>
        /// 上下层移动
        /// </summary>
        /// <param name="id">ID</param>
        private void Move(string dataType, int id)
        {
            // OrderID and parent Fid of the record being moved; a missing record stops the move
            // after an alert.
            int i = 0;
            int fid = 0;
            List<PelneLor.Model.Provinces> provinceList=B_Provinces.GetListByColumn("ID",id);
            if (provinceList.Count > 0)
            {
                i = provinceList[0].OrderID;
                fid = Convert.ToInt32(provinceList[0].Fid);
            }
            else
            {
                PelneLor.Common.alert.showOnly("不存在改记录");
                return;
            }

            switch (dataType)
            {
                case "Up":
                    // OrderID 1 is treated as already first. OrderBy keeps sibling numbering
                    // starting at 1.
                    if (i == 1)
                    {
                        PelneLor.Common.alert.showOnly("你已经是顶层");
                        break;
                    }
                    // Sorted descending, the first row is the nearest sibling above.
                    List<PelneLor.Model.Provinces> upProvinceList=B_Provinces.GetListByColumn(1,"Fid=" + fid + " and orderid<" + i+" Order by orderid desc");
                    if (upProvinceList.Count>0)
                    {
                        int cid = upProvinceList[0].ID;
                        int outcid = upProvinceList[0].OrderID;
                        // The two OrderIDs are swapped. Example: record 7 at OrderID 3 and
                        // neighbour 5 at OrderID 2 become 7→2 and 5→3.
                        B_Provinces.Amend(id, "OrderID", outcid);
                        B_Provinces.Amend(cid, "OrderID", i);
                        // Renumbering afterwards closes gaps or duplicates that older data may
                        // hold.
                        OrderBy(fid);
                    }
                    else PelneLor.Common.alert.showOnly("你已经是顶层");
                    break;
                case "Down":
                    // Sorted ascending, the first row is the nearest sibling below; there is no
                    // early check here, so the query alone decides whether the record is last.
                    List<PelneLor.Model.Provinces> downProvinceList = B_Provinces.GetListByColumn(1,"Fid=" + fid + " and orderid>" + i+" Order by orderid");
                    if (downProvinceList.Count>0)
                    {
                        int cid = downProvinceList[0].ID;
                        int outcid = downProvinceList[0].OrderID;
                        B_Provinces.Amend(id, "OrderID", outcid);
                        B_Provinces.Amend(cid, "OrderID", i);
                        OrderBy(fid);
                    }
                    else PelneLor.Common.alert.showOnly("你已经是最底层");
                    break;
                default:
                    break;
            }
        }

        private void OrderBy(int Fid)
        {
            // Siblings are read in current orderid order so that renumbering keeps their relative
            // positions.
            List<PelneLor.Model.Provinces> li= B_Provinces.GetListByColumn("Fid=" + Fid +
                " Order by orderid");
            if (li.Count > 0)
            {
                for (int i = 0; i < li.Count; i++)
                {
                    // Positions become 1..n in that order. Example: OrderIDs 2, 5, 9 become 1, 2,
                    // 3.
                    B_Provinces.Amend(li[i].ID, "OrderID", i + 1);
                }
            }
        }

        /// <summary>
        /// 生成地区JS文件
        /// </summary>
        private void CreateAreaJs()
        {
            //通过生成JS输出地区信息。
            try
            {
                // The markup is wrapped in a document.write call. Attribute quotes inside it are
                // single quotes or escaped \" so the JavaScript string literal stays closed.
                string builder = "document.write(\"" + Areas(0) + "\")";
                // The file goes under the site root at /JS/Area.js in GB2312 encoding.
                PelneLor.Common.FileAccessHelper.WriteTextFile(HttpContext.Current.Server.MapPath("~") + "/JS/Area.js", builder, false, true, System.Text.Encoding.GetEncoding("GB2312"));
                PelneLor.Common.alert.showOnly("生成地区JS成功");
            }
            catch (Exception e)
            {
                // The full exception text is shown to the admin in the alert.
                PelneLor.Common.alert.showOnly("生成地区JS失败" + e.ToString());
            }
        }

        /// <summary>
        /// Depth-first recursion over the tree starting at the given parent. Children of every
        /// record are queried, but only records with Fid 0 add a link, so deeper levels contribute
        /// no markup.
        /// </summary>
        private string Areas(int FID)
        {
            // This local instance shadows the page's field of the same name.
            PelneLor.BLL.Provinces B_Provinces = new PelneLor.BLL.Provinces();
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            List<PelneLor.Model.Provinces> li = B_Provinces.GetListByColumn(string.Format("Fid={0} Order By OrderID", FID));
            if (li.Count > 0)
            {
                for (int i = 0; i < li.Count; i++)
                {
                    if (li[i].Fid == 0)
                    {
                        // Each top-level area becomes a link to /Cookie.aspx with its ID as
                        // ConversionCity, followed by a line break.
                        builder.Append(@"<a target='_parent' href='/Cookie.aspx?ConversionCity=" + li[i].ID + @"'><span class=\""Big_City\"">" + li[i].Province_city + @"</span></a><br>");
                    }
                    builder.Append(Areas(li[i].ID));
                }
            }
            return builder.ToString();
        }
        #endregion
    }

}
