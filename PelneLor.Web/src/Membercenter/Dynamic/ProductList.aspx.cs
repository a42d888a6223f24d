/*
 * Lists the products the logged-in member has published, twenty per page, and handles posted
 * delete commands and a per-row image-button action. As in the order list, a post with Option and
 * ID is answered with plain text and the response ends. Otherwise page one loads on the first
 * request, and the pager reloads later pages.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using PelneLor.Web.Admin.Control;
using PelneLor.Model;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter.Dynamic
{
    /// <summary>
    /// ProductList 的摘要说明
    /// </summary>
    public partial class ProductList : System.Web.UI.Page
    {
        

        BLL.Product BLL = new BLL.Product();
        protected void Page_Load(object sender, EventArgs e)
        {
            this.PageNavigator1.OnPageChange += new PageChangeHandler(this.PageNavigator1_PageChange);

            #region 删除处理
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string typeName = Request.Form["Option"].Trim();
                if (typeName == "del")
                {
                    string ID = Request.Form["ID"].Trim();
                    del(ID);
                }
                Response.End();
            }
            #endregion
            else if (!IsPostBack)
            {
                StartLoad(1);
            }
        }
        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }
        protected void StartLoad(int PageIndex)
        {
            int TotalRecordCount = 0;
            int TotalPageCount = 0;
            
            // The filter text is built from the session MemberID and publisher type 1; the query
            // returns the total record and page counts for the navigator.
            List<PelneLor.Model.Product> Pro = BLL.GetListByColumn("*","Pro_PutoutID="+Session["MemberID"]+" and Pro_PutoutTypeId=1 ", PageIndex, 20, out TotalRecordCount, out TotalPageCount);
            PageNavigator1.PageCount = TotalPageCount;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = TotalRecordCount;
            Productlists.DataSource = Pro;
            Productlists.DataBind();
        }

        protected void DataList1_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
        {

        }
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // A non-numeric CommandArgument gives 0, which is still passed to operatePro.
            int Pro_ID = GetProID((ImageButton)sender);
            try
            {
                // Reloads page one after the action; any exception is swallowed and the list is
                // left as it was.
                BLL.operatePro(Pro_ID.ToString(), 3);
                this.StartLoad(1);
            }
            catch
            {
            }
        }

        private int GetProID(ImageButton sender)
        {
            int Pro_ID = 0;
            if (WebUtility.isNumeric(sender.CommandArgument))
            {
                Pro_ID = Convert.ToInt32(sender.CommandArgument);
            }
            return Pro_ID;
        }

        /// <summary>
        /// 所属分类
        /// </summary>
        /// <param name="classID"></param>
        public string className(string classID)
        {
            try
            {
                // A classID that is not an integer throws here and falls into the catch, which
                // returns "无", the same text used when no category matches.
                int A = Convert.ToInt32(classID);
                BLL.Pro_Categories PCT = new BLL.Pro_Categories();
                List<Pro_Categories> PCTM = PCT.GetId(Convert.ToInt32(classID));
                if (PCTM.Count > 0)
                {
                    return PCTM[0].ProC_CategroiesName;
                }
                return "无";
            }
            catch
            {
                return "无";
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sid">要删除的ID，用“,”分错</param>
        private void del(string sid)
        {
            BLL.Product bpro = new BLL.Product();
            string[] idList = sid.Split(',');
            int Number = idList.Length;
            int Successful = 0;
            for (int i = 0; i < idList.Length; i++)
            {
                if (!idList[i].Trim().Equals(""))
                {
                    try
                    {
                        int proId = Convert.ToInt32(idList[i]);
                        PelneLor.Model.Product own = bpro.GetIdModel(proId);
                        // Only products published by the session member with publisher type 1 are
                        // deleted; others are skipped and not counted, and a failed parse or
                        // lookup is caught and skipped too.
                        if (Convert.ToString(own.Pro_PutoutID) != Session["MemberID"].ToString() || own.Pro_PutoutTypeId != 1)
                        {
                            continue;
                        }
                        bpro.Delect(proId);
                        Successful += 1;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            // Same reply shape as the order list: the count, a percent sign, then a message
            // repeating it. For "5,x,7" with both 5 and 7 owned, the reply starts with 2.
            Response.Write(Successful + "%成功删除" + Successful + "条商品信息！");
        }
    }
}
