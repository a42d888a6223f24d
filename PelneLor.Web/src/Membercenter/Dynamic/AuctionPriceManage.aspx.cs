/*
 * Lists the current member's auction price records twenty to a page and deletes chosen ones on a
 * form post. Page_Load either handles a posted Option/ID pair, running del only for "del" and then
 * ending the response, or binds page 1 on a first visit; navigator page changes rebind through
 * StartLoad. Session["MemberName"] both filters the listing and is checked before each deletion.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Common;
using System.Collections.Generic;

using PelneLor.Model;
namespace PelneLor.Web.Membercenter.Dynamic
{
    public class AuctionPriceManage : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater AuctionPriceList;
        protected Admin.Control.PageNavigator PageNavigator1;
        PelneLor.BLL.AuctionPrice data = new PelneLor.BLL.AuctionPrice();//操作类
        protected void Page_Load(object sender, EventArgs e)
        {
            PelneLor.DBUtility.ExitMemberCenter.ExitDynamic();
            // Subscribed on every request, postbacks included, so the navigator's page-change
            // event reaches PageNavigator1_PageChange.
            PageNavigator1.OnPageChange += new Admin.Control.PageChangeHandler(this.PageNavigator1_PageChange);
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                //控制全部删除
                string option = Request.Form["Option"].Trim();

                if (option == "del")
                {
                    string id = Request.Form["ID"].Trim();
                    this.del(id);
                }
                // Ends the response after any Option/ID post, even with an unrecognised option, so
                // the normal page is not rendered.
                Response.End();
            }
            else//如果第一次加载页面，显示数据集中的第一页
            {
                if (!this.IsPostBack)
                {
                    this.StartLoad(1);
                }
            }

        }
        protected void PageNavigator1_PageChange(object sender, int PageIndex)//数据集的分页
        {
            this.StartLoad(PageIndex);
        }
        #region 读取数据
        protected void StartLoad(int PageIndex)
        {
            int _ot;
            int _pc;
            // Rows are filtered to UserName equal to the session member name; _ot receives the
            // total record count and _pc the page count for the navigator.
            IList<PelneLor.Model.AuctionPrice> _list = data.GetListByColumn("UserName", Session["MemberName"], PageIndex, 20, out _ot, out _pc);
            PageNavigator1.PageCount = _pc;
           
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = _ot;
            this.AuctionPriceList.DataSource = _list;
            this.AuctionPriceList.DataBind();

        }
        #endregion
        protected void DataList1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
        }
        protected string ProductName(string ProID)
        {
            PelneLor.BLL.Product qTran = new PelneLor.BLL.Product();
            PelneLor.Model.Product model = qTran.GetIdModel(Convert.ToInt32(ProID));
            return model.Pro_Name;
        }
        #region 页面投诉状态判断
        /// <summary>
        /// Returns an empty string for "0" and "竞拍成功" for any other value.
        /// </summary>
        protected string State(string id)
        {
            string AuctionStatu = "";
            if (id == "0")
            {
                AuctionStatu = "";
            }
            else
            {
                AuctionStatu = "竞拍成功";
            }
            return AuctionStatu.ToString();
        }
        #endregion
        /// <summary>
        /// Takes a comma-separated id list, e.g. "3,,7", skips blank entries, and deletes a record
        /// only when its UserName matches the session member name.
        /// </summary>
        private void del(string sid)
        {
            PelneLor.BLL.AuctionPrice Cnews = new PelneLor.BLL.AuctionPrice();
            string[] ids = sid.Split(',');
            int count = ids.Length;
            int i = 0;
            int k = 0;
            while (i < ids.Length)
            {
                if (!ids[i].Trim().Equals(""))
                {
                    try
                    {
                        // A non-numeric id or any failure while loading or deleting is caught
                        // below, so that id is skipped and the loop moves on.
                        if (Cnews.GetId(Convert.ToInt32(ids[i])).UserName == Convert.ToString(Session["MemberName"]))
                        {
                            Cnews.Delete(Convert.ToInt32(ids[i]));
                            k++;
                        }
                    }
                    catch (Exception e)
                    {

                    }
                }
                i++;
            }
            // Writes the number deleted, a percent sign, then a message repeating it; with two of
            // three ids deleted the text starts "2%".
            Response.Write(k + "%成功删除" + k + "条信息！");
        }
    }
}
