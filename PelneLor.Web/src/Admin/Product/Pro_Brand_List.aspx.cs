/*
 * Serves the admin brand tree. A normal request checks view rights and builds allNodes, a
 * semicolon-separated list of brand records. A form post carrying Option and ID runs one action:
 * delete, or swap sort order with the nearest sibling above or below. Each action writes a short
 * text reply and then ends the response. IDs in these posts are two numbers joined by an
 * underscore: the parent category ID, then the brand ID. Button1 sets Brand_Attirbute to 1 for the
 * brands in the posted px list and to 0 for every other brand.
 */
using System;
using System.Collections.Generic;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using PelneLor.BLL;
using PelneLor.Model;

using System.Web.Configuration;
using AjaxPro;
using PowerTree;
using PowerTree.PowerPanel;
using System.Web.Security;
using System.Security;
using PelneLor.Common;

namespace PelneLor.Web.Admin.Product
{
    public class Pro_Brand_List : System.Web.UI.Page
    {
        protected Button Button1;

        #region 变量
        /// <summary>
        /// Filled only on a normal page view; it stays empty on action posts and when rights are
        /// missing.
        /// </summary>
        public string allNodes = "";

        PelneLor.BLL.Pro_Brand Prob = new PelneLor.BLL.Pro_Brand();

        global::Shop.Web.UI.BasePage bp = null;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Option and ID must both be present and non-blank; otherwise the request is treated
            // as a page view.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string trueOperaton = Request.Form["Option"].Trim();
                string returnString;

                // The three checks compare one value, so at most one action runs; an unknown
                // Option just ends the response with no body.
                if (trueOperaton == "BrandDel")
                {
                    returnString = Request.Form["ID"].Trim();

                    BrandDel(returnString);


                }
                if (trueOperaton == "xiangshang")
                {
                    returnString = Request.Form["ID"].Trim();

                    xiangshang(returnString);
                }
                if (trueOperaton == "xiangxia")
                {
                    returnString = Request.Form["ID"].Trim();

                    xiangxia(returnString);
                }
                // Ending here makes the action's text the whole reply, without any page markup.
                Response.End();


            }
            else
            {
                AjaxPro.Utility.RegisterTypeForAjax(typeof(Pro_Brand_List));
                if (!PowerTree.PowerPass.isPass("001002000", PowerTree.PowerPanel.PowerType.取页面数据))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有查看此页的权限！", "../index.aspx");
                    Response.End();
                    return;
                }
                allNodes = getAllNodes();
            }

        }



        #region 读取菜单数据
        /*
        返回所有的模块节点
        */
        public string getAllNodes()
        {
            //生成树的结点字符串        
            string StrNodes = "";
            // Each brand adds "ID,Name,ParentID,Attribute;", so brand 7 named Red under category 2
            // with attribute 1 gives "7,Red,2,1;".
            List<PelneLor.Model.Pro_Brand> model1 = Prob.GetAll();

            for (int i = 0; i < model1.Count; i++)
            {
                string Property = model1[i].Brand_Attirbute.ToString();

                string Pid = model1[i].Brand_ID.ToString();
                string Pparentid = model1[i].Brand_CategoriesID.ToString();

                string Name = model1[i].Brand_Name.ToString();

                StrNodes += Pid + "," + Name + "," + Pparentid + "," + Property + ";";

            }

            return StrNodes;
        }
        #endregion
        #region 节点删除
        //节点删除
        private void BrandDel(string StrID)
        {
            // Deleting needs delete rights on its own code; without them, the refusal text is the
            // whole reply.
            if (!PowerTree.PowerPass.isPass("001002003", PowerTree.PowerPanel.PowerType.删除))
            {
                
                Response.Write("对不起，你没有删除品牌的权限！");
                return;
            }
            string ErrorStr = string.Empty;


            PelneLor.Model.Pro_Brand brand = new PelneLor.Model.Pro_Brand();

            // Splits at the first underscore: "3_12" gives _typeid 3 and _id 12; a string without
            // an underscore makes Substring throw.
            int _typeid = Convert.ToInt32(StrID.Substring(0, StrID.IndexOf("_", 0)));
            int _id = Convert.ToInt32(StrID.Substring(StrID.IndexOf("_", 0) + 1, StrID.Length - StrID.IndexOf("_", 0) - 1));




            // A brand that other brands name as their Brand_CategoriesID is refused; an empty
            // reply means the delete went ahead.
            List<PelneLor.Model.Pro_Brand> typeli = Prob.GetListByColumn("Brand_CategoriesID", _id);

            if (typeli.Count > 0)
            {

                ErrorStr = "删除出错\n\n不能删除根模块！";
            }
            else
            {
                brand.Brand_ID = _id;
                Prob.Delect(brand);
            }
            Response.Write(ErrorStr);
        }
        #endregion
        #region 向上操作

        private void xiangshang(string IDStr)
        {
            if (!PowerTree.PowerPass.isPass("001002000", PowerTree.PowerPanel.PowerType.取页面数据))
            {
                Response.Write("对不起，你没有查看此页的权限！");
                return;
            }
            // Same split as in BrandDel: the part after the first underscore is the brand to move,
            // and the part before it is its parent.
            int _NodeId1 = Convert.ToInt32(IDStr.Substring(IDStr.IndexOf("_", 0) + 1, IDStr.Length - IDStr.IndexOf("_", 0) - 1));

            string[] _IDStr = IDStr.Split('_');

            int Sort_F_ID = Convert.ToInt32(_IDStr[0].ToString());

            PelneLor.BLL.Pro_Brand typebll = new PelneLor.BLL.Pro_Brand();
            //查询ID1后设置的排序号
            List<PelneLor.Model.Pro_Brand> M = typebll.GetListByColumn("Brand_ID", _NodeId1);
            // Only the first row is used; an unknown brand ID returns no rows, and then M[0]
            // throws.
            int _SortId1 = Convert.ToInt32(M[0].Brand_px.ToString());


            int _difference = 0;

            //向上查询一个，并返回ID和序列号
            string wheresql = " Brand_CategoriesID=" + Sort_F_ID + " AND Brand_px<" + M[0].Brand_px + " ORDER BY Brand_px desc";
            // Descending order puts the nearest sibling with a smaller Brand_px first.
            List<PelneLor.Model.Pro_Brand> C = typebll.GetList(wheresql);

            // With no smaller sibling the brand is already first and nothing changes; the reply is
            // empty either way.
            if (C.Count != 0)
            {
                int _NodeId2 = C[0].Brand_ID;
                int _sort2 = Convert.ToInt32(C[0].Brand_px);
                // Example: current px 20 and sibling px 15 give a difference of 5; the current
                // brand gets 15 and the sibling 20, so the two values swap.
                _difference = _SortId1 - _sort2;

                int i1 = Convert.ToInt32(M[0].Brand_px) - _difference;
                int i2 = Convert.ToInt32(C[0].Brand_px) + _difference;
                typebll.Amend(_NodeId1, "Brand_px", i1);
                typebll.Amend(_NodeId2, "Brand_px", i2);
            }

            Response.Write(string.Empty);
        }
        #endregion
        #region 向下操作
        private void xiangxia(string IDStr)
        {
            if (!PowerTree.PowerPass.isPass("001002000", PowerTree.PowerPanel.PowerType.取页面数据))
            {
                Response.Write("对不起，你没有查看此页的权限！");
                return;
            }
            int _NodeId1 = Convert.ToInt32(IDStr.Substring(IDStr.IndexOf("_", 0) + 1, IDStr.Length - IDStr.IndexOf("_", 0) - 1));

            string[] _IDStr = IDStr.Split('_');

            int Sort_F_ID = Convert.ToInt32(_IDStr[0].ToString());

            PelneLor.BLL.Pro_Brand typebll = new PelneLor.BLL.Pro_Brand();
            //查询ID1后设置的排序号
            List<PelneLor.Model.Pro_Brand> M = typebll.GetListByColumn("Brand_ID", _NodeId1);
            int _SortId1 = Convert.ToInt32(M[0].Brand_px.ToString());


            int _difference = 0;

            //向下查询一个，并返回ID和序列号
            string wheresql = " Brand_CategoriesID=" + Sort_F_ID + " AND  Brand_px >" + M[0].Brand_px + " ORDER BY Brand_px ";
            // Ascending order puts the nearest sibling with a larger Brand_px first.
            List<PelneLor.Model.Pro_Brand> C = typebll.GetList(wheresql);

            if (C.Count != 0)
            {
                int _NodeId2 = C[0].Brand_ID;
                int _sort2 = Convert.ToInt32(C[0].Brand_px);
                // Example: current px 20 and next px 30 give a difference of 10; the current brand
                // gets 30 and the other 20, a plain swap.
                _difference = _sort2 - _SortId1;

                int i1 = Convert.ToInt32(M[0].Brand_px) + _difference;
                int i2 = Convert.ToInt32(C[0].Brand_px) - _difference;
                typebll.Amend(_NodeId1, "Brand_px", i1);
                typebll.Amend(_NodeId2, "Brand_px", i2);
            }
            Response.Write(string.Empty);
        }
        #endregion

        protected void Button1_Click(object sender, EventArgs e)
        {


            PelneLor.BLL.Pro_Brand bll = new PelneLor.BLL.Pro_Brand();

            // With no px values posted, every brand's Brand_Attirbute is reset to 0.
            if (Request["px"] == null)
            {
                List<PelneLor.Model.Pro_Brand> li = bll.GetAll();
                foreach (var l in li)
                {
                    string i = l.Brand_ID.ToString();
                    bll.Amend(Convert.ToInt32(i), "Brand_Attirbute", 0);
                }
            }
            else
            {
                //获取选择的ID
                string arr = Request["px"].ToString();
                string[] px = arr.Split(',');
                string info = "";
                for (int i = 0; i < px.Length; i++)
                {
                    string temp = px[i].ToString();
                    // The second part after the underscore is the brand ID, so "3_12" marks brand
                    // 12.
                    string[] temp2 = temp.Split('_');
                    string temp3 = temp2[1].ToString();
                    int brandId = Convert.ToInt32(temp3);
                    bll.Amend(brandId, "Brand_Attirbute", 1);

                    // Builds a chain of exclusions: IDs 12 and 15 give "Brand_ID<> 12 and
                    // Brand_ID<> 15", which selects every brand that was not posted.
                    string na = "  Brand_ID<> " + brandId + "  ";

                    // After the first pass info is never empty, so every later ID is joined with
                    // and.
                    if (i == 0)
                    {
                        info = na;
                    }
                    else
                    {
                        if (info == "")
                        {
                            info = na;
                        }
                        else
                        {
                            info = info + " and " + na;
                        }
                    }
                }
                List<PelneLor.Model.Pro_Brand> dt;
                dt = bll.GetList(info);
                // Resetting every brand outside the posted set leaves exactly the posted brands
                // holding 1.
                foreach (var l in dt)
                {
                    string i = l.Brand_ID.ToString();
                    bll.Amend(Convert.ToInt32(i), "Brand_Attirbute", 0);
                }
            }
            // Both branches end with a redirect to Brand_List.aspx.
            HttpContext.Current.Response.Redirect("Brand_List.aspx");
                
        }

    }
}
