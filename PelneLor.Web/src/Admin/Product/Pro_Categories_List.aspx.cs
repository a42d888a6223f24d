/*
 * Serves a category tree page in two modes. A form post carrying Option and ID runs one action:
 * delete, or move a category before or after its nearest sibling. That path then ends the response
 * with no page output. Any other request checks view permission and fills allNodes with a flat
 * text encoding of every category. Button1 posts the ids that should keep ProC_tuijian set to 1,
 * clears it on all others, then reloads the page. The action methods expect an ID shaped like
 * "first_second" and split it on the underscore. Each builds its own BLL object, so no state is
 * shared between calls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Shop.Web.UI;
using PelneLor.Model;
using PelneLor.BLL;
using PowerTree;
using System.Collections.Generic;

namespace PelneLor.Web.Admin.Product
{
    public partial class Pro_Categories_List : System.Web.UI.Page
    {
        /// <summary>
        /// Created only when the view permission check fails, to show the error page.
        /// </summary>
        BasePage bp = null;
        /// <summary>
        /// Filled by getAllNodes on a normal request; stays empty on the action path and when
        /// permission is denied.
        /// </summary>
        public string allNodes = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both fields must be present and non-blank to take the action path; a request missing
            // either one renders the page instead.
            if ((Request.Form["Option"] != null) && (!Request.Form["Option"].Trim().Equals("")) && (Request.Form["ID"] != null) && (!Request.Form["ID"].Trim().Equals("")))
            {
                string postType = Request.Form["Option"].Trim();
                switch (postType)
                {      
                    
                    case "Del":
                        string sKu = Request.Form["ID"].Trim();
                        Del(sKu);
                        break;
                    case "xiangshang":
                        string idup = Request.Form["ID"].Trim();
                        xiangshang(idup);
                        break;
                    case "xiangxia":
                        string iddown = Request.Form["ID"].Trim();
                        xiangxia(iddown);
                        break;
                    default:
                        break;
                }
                // Ends the response here so the action's plain text reply is not followed by the
                // page's HTML; an unknown Option still ends with an empty reply.
                Response.End();
            }
            else
            {
                AjaxPro.Utility.RegisterTypeForAjax(typeof(Pro_Categories_List));
                //判断授权
                if (!PowerPass.isPass("001001000", PowerPanel.PowerType.ck))
                {
                    bp = new BasePage();
                    bp.PageError("对不起，你没有查看此页的权限！", "../index.aspx");
                }
                else
                {
                    allNodes = getAllNodes();
                }
            }

        }
        /// <summary>
        /// Walks every category from GetAlla and appends one record per category as
        /// ID,name,ProC_CategroiesID,ProC_tuijian followed by a semicolon. For example ID 5, name
        /// Shoes, ProC_CategroiesID 0 and ProC_tuijian 1 give "5,Shoes,0,1;". An empty list yields
        /// an empty string.
        /// </summary>
        public string getAllNodes()
        {

            string allNodes = "";
            PelneLor.BLL.Pro_Categories dataCA = new PelneLor.BLL.Pro_Categories();
            List<PelneLor.Model.Pro_Categories> list = dataCA.GetAlla();

            for (int i = 0; i < list.Count; i++)
            {
                string tuijian = list[i].ProC_tuijian.ToString();
                string nodeID = list[i].ProC_ID.ToString();
                string nodeFatherID = list[i].ProC_CategroiesID.ToString();
                string nodeName = list[i].ProC_CategroiesName.ToString();
                allNodes += nodeID + "," + nodeName + "," + nodeFatherID+","+tuijian+ ";";
            }
            return allNodes;

        }

        /// <summary>
        /// Requires delete permission; without it, writes a message and returns without touching
        /// data.
        /// </summary>
        private void Del(string IDStr)
        {
            if (!PowerTree.PowerPass.isPass("001001003", PowerTree.PowerPanel.PowerType.sc))
            {
                Response.Write("对不起，你没有删除商品分类的权限！");
                return;
            }
            // Takes everything after the first underscore as the category id, so "3_17" gives 17;
            // text that is not numeric throws FormatException.
            int nodeID = Convert.ToInt32(IDStr.Substring(IDStr.IndexOf("_", 0) + 1, IDStr.Length - IDStr.IndexOf("_", 0) - 1));

            PelneLor.BLL.Pro_Categories dataCA = new PelneLor.BLL.Pro_Categories();
            // Loads the categories whose ProC_FatherID equals this id, its direct children; only
            // their count is used.
            List<PelneLor.Model.Pro_Categories> allnodes = dataCA.GetListByColumn("ProC_FatherID", nodeID);

            string[] str = IDStr.Split('_');
            // str[1] is the same text as the substring above when the ID holds exactly one
            // underscore.
            int catId = Convert.ToInt32(str[1].ToString());

            // When the category has children, Delete is called with the id first; the Delect call
            // below runs in every case.
            if (allnodes.Count > 0)
            {
                dataCA.Delete(catId);
            }
            PelneLor.Model.Pro_Categories model = new PelneLor.Model.Pro_Categories();
            model.ProC_ID = nodeID;
            dataCA.Delect(model);

            // An empty reply tells the caller the request finished.
            Response.Write("");
        }

        /// <summary>
        /// Swaps ProC_OrderID with the sibling just before it. The node's current order value is
        /// read first. Then the sibling with the same ProC_FatherID and the largest smaller order
        /// value is looked up.
        /// </summary>
        private void xiangshang(string IDStr)
        {
            if (!PowerPass.isPass("001001000", PowerPanel.PowerType.ck))
            {
                Response.Write("对不起，你没有查看此页的权限！");
                return;
            }
            int nodeID = Convert.ToInt32(IDStr.Substring(IDStr.IndexOf("_", 0) + 1, IDStr.Length - IDStr.IndexOf("_", 0) - 1));


            string[] eq = IDStr.Split('_');
            // The part before the underscore is read as the parent id, so "3_17" means category 17
            // under parent 3.
            int nodeFatherID = Convert.ToInt32(eq[0].ToString());


            PelneLor.BLL.Pro_Categories dataCA = new PelneLor.BLL.Pro_Categories();

            // list[0] below assumes GetId found the node; an empty list throws
            // ArgumentOutOfRangeException.
            List<PelneLor.Model.Pro_Categories> list = dataCA.GetId(Convert.ToInt32(nodeID));

            int OrderID = Convert.ToInt32(list[0].ProC_OrderID.ToString());
            int tmp = 0;
            // Descending order puts the nearest earlier sibling first; a sibling with an equal
            // order value is not matched because the comparison is strict.
            string strwhere = " ProC_FatherID=" + nodeFatherID + " AND ProC_OrderID<" + list[0].ProC_OrderID + " ORDER BY ProC_OrderID desc";
            List<PelneLor.Model.Pro_Categories> listdown = dataCA.GetList(strwhere);

            // With no earlier sibling the category is already first and nothing changes.
            if (listdown.Count == 0) { }
            else
            {
                int lowID = listdown[0].ProC_ID;
                int lowOrderID = Convert.ToInt32(listdown[0].ProC_OrderID);
                // The difference swaps the two values: with order 30 and the earlier sibling at
                // 20, tmp is 10, so the node gets 30 - 10 = 20 and the sibling 20 + 10 = 30.
                tmp = OrderID - lowOrderID;
                int OrderID1 = Convert.ToInt32(list[0].ProC_OrderID) - tmp;
                int OrderID2 = Convert.ToInt32(listdown[0].ProC_OrderID) + tmp;

                dataCA.Amend(nodeID, "ProC_OrderID", OrderID1);
                dataCA.Amend(lowID, "ProC_OrderID", OrderID2);
            }

            Response.Write("");

        }

        /// <summary>
        /// Mirror of xiangshang: finds the sibling with the smallest larger ProC_OrderID under the
        /// same parent and swaps the two order values.
        /// </summary>
        private void xiangxia(string IDStr)
        {
            if (!PowerPass.isPass("001001000", PowerPanel.PowerType.ck))
            {
                Response.Write("对不起，你没有查看此页的权限！");
                return;
            }
            int nodeID = Convert.ToInt32(IDStr.Substring(IDStr.IndexOf("_", 0) + 1, IDStr.Length - IDStr.IndexOf("_", 0) - 1));

            string[] eq = IDStr.Split('_');
            int nodeFatherID = Convert.ToInt32(eq[0].ToString());


            PelneLor.BLL.Pro_Categories dataCA = new PelneLor.BLL.Pro_Categories();

            List<PelneLor.Model.Pro_Categories> list = dataCA.GetId(Convert.ToInt32(nodeID));
            int OrderID = Convert.ToInt32(list[0].ProC_OrderID.ToString());
            int tmp = 0;
            // Ascending order puts the nearest later sibling first.
            string strwhere = " ProC_FatherID=" + nodeFatherID + " AND ProC_OrderID >" + list[0].ProC_OrderID + " ORDER BY ProC_OrderID ";
            List<PelneLor.Model.Pro_Categories> listdown = dataCA.GetList(strwhere);

            if (listdown.Count == 0) { }
            else
            {
                int lowID = listdown[0].ProC_ID;
                int lowOrderID = Convert.ToInt32(listdown[0].ProC_OrderID);
                // With the node at 20 and the next sibling at 30, tmp is 10, so the node becomes
                // 30 and the sibling 20; no later sibling leaves both untouched.
                tmp = lowOrderID - OrderID;
                int OrderID1 = Convert.ToInt32(list[0].ProC_OrderID) + tmp;
                int OrderID2 = Convert.ToInt32(listdown[0].ProC_OrderID) - tmp;

                dataCA.Amend(nodeID, "ProC_OrderID", OrderID1);
                dataCA.Amend(lowID, "ProC_OrderID", OrderID2);
            }

            Response.Write("");

        }

        /// <summary>
        /// Recomputes ProC_tuijian for every category from the px request value, then redirects to
        /// this page so the tree is rebuilt on a fresh request.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            PelneLor.BLL.Pro_Categories dataCA = new PelneLor.BLL.Pro_Categories();
            // Without px no category was selected, so every category is set to 0.
            if (Request["px"] == null)
            {

                List<PelneLor.Model.Pro_Categories> list = dataCA.GetAll();
                foreach (PelneLor.Model.Pro_Categories pCa in list)
                {
                    string ProC_ID = pCa.ProC_ID.ToString();
                    dataCA.Amend(Convert.ToInt32(ProC_ID), "ProC_tuijian", 0);
                }

            }
            else
            {
                string px = Request["px"].ToString();

                // Each entry is "prefix_id" and only the part after the first underscore is used;
                // an entry without an underscore throws IndexOutOfRangeException.
                string[] arr = px.Split(',');

                string newSql = "";
                for (int i = 0; i < arr.Length; i++)
                {

                    string allValue = arr[i].ToString();


                    string[] pxsplit = allValue.Split('_');

                    string id = pxsplit[1].ToString();

                    dataCA.Amend(Convert.ToInt32(id), "ProC_tuijian", 1);
                    // Collects one exclusion per selected id. For px "a_4,b_9" the loop sets 4 and
                    // 9 to 1 and builds "proc_id<> 4 and proc_id<> 9" (spacing aside), which
                    // selects every other category.
                    string pxs = "  proc_id<> " + Convert.ToInt32(id) + "  ";
                    if (i == 0)
                    {
                        newSql = pxs;
                    }
                    else
                    {

                        if (newSql == "")
                        {
                            newSql = pxs;
                        }
                        else
                        {
                            newSql = newSql + " and " + pxs;
                        }

                    }
                }

                // Every category outside the selection is reset to 0, so after the click only the
                // posted ids keep 1.
                List<PelneLor.Model.Pro_Categories> pro1 = dataCA.GetList(newSql);

                foreach (PelneLor.Model.Pro_Categories pp in pro1)
                {
                    string ProC_ID = pp.ProC_ID.ToString();
                    dataCA.Amend(Convert.ToInt32(ProC_ID), "ProC_tuijian", 0);
                }

            }
            // Response.Redirect ends the current response by default, so nothing after it runs.
            HttpContext.Current.Response.Redirect("Pro_Categories_List.aspx");

        }

    
    }


}
