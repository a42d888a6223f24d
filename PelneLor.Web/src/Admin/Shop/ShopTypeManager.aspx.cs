/*
 * Lists shop types in pages of 20 and deletes selected ones. Page_Load checks the view permission
 * and subscribes to the navigator's page-change event on every request. A form post carrying both
 * Option and ID is handled as a command: 'del' runs a delete that writes a plain-text reply, and
 * the response then ends. Otherwise the first page is bound on first load. GetPowerStr lets the
 * markup ask whether the delete permission is held.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PowerTree;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Web.Admin.Control;

namespace PelneLor.Web.Admin.Shop
{
    public partial class ShopTypeManager : System.Web.UI.Page
    {
        PelneLor.BLL.PelneLor_ShopType stBll = new PelneLor.BLL.PelneLor_ShopType();

        global::Shop.Web.UI.BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("014002000", PowerTree.PowerPanel.PowerType.Inquire))
            {
                //没有权限的跳转
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }

            // Subscribed on every request, postbacks included, so that the navigator's event
            // reaches PageNavigator1_PageChange.
            PageNavigator1.OnPageChange += new PageChangeHandler(PageNavigator1_PageChange);

            // Because the response ends after the command, no page markup is rendered; any Option
            // other than 'del' writes nothing.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                //传过来的编号变量
                string option = Request.Form["Option"].Trim();
                switch (option)
                {
                    case "del":
                        string sid = Request.Form["ID"].Trim();
                        del(sid);
                        break;
                }
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    StartLoad(1);
                }
            }
        }

        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex);
        }

        #region 页面数据加载
        protected void StartLoad(int PageIndex)
        {
            int RecordCount = 0, PageCount = 0;
            // GetPages also fills the total record count and page count through its out parameters
            // for the navigator.
            List<PelneLor.Model.PelneLor_ShopType> list = stBll.GetPages(PageIndex, 20, out RecordCount, out PageCount);

            PageNavigator1.PageCount = PageCount;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = RecordCount;

            this.Repeater1.DataSource = list;
            this.Repeater1.DataBind();
        }
        #endregion

        #region 删除前台传来的数据库记录数据
        private void del(string sid)
        {
            // Deleting has its own permission, which is checked before any ID is touched.
            if (!PowerPass.isPass("014002003", PowerTree.PowerPanel.PowerType.Del))
            {
                //没有权限的跳转
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有删除店铺等级的权限！", "../index.aspx");
            }
            //用,分割前台提交上来的value
            //将数据绑定到一个临时字符串数组中
            string[] sidArray = sid.Split(',');

            //将此字符串数组的长度值赋到一个int变量中
            int count = sidArray.Length;
            // i counts successful deletes and appears twice in the reply: first in front of the
            // '%' separator and again inside the message.
            int i = 0;
            // One model object is reused for every delete; only STID changes.
            PelneLor.Model.PelneLor_ShopType model = new PelneLor.Model.PelneLor_ShopType();

            //遍历字符串数组,取出相应ID值进行删除
            for (int j = 0; j < count; j++)
            {
                // Non-numeric entries are skipped, and a Delete that throws skips only that ID.
                // For example, '3, 7,x' deletes 3 and 7, since Convert.ToInt32 accepts the
                // surrounding spaces.
                if (WebUtility.isNumeric(sidArray[j].Trim()))
                {
                    try
                    {
                        model.STID = Convert.ToInt32(sidArray[j]);
                        stBll.Delete(model);
                        i++;
                    }
                    catch //删除有异常则跳过本条
                    {
                        continue;
                    }
                }
            }
            //返回此次删除是否成功及条数
            Response.Write(i + "%成功删除" + i + "条数据！");
        }

        #endregion

        /// <summary>
        /// For 'del' this returns 't' or 'f' according to the delete permission; any other type
        /// returns an empty string.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            //权限数值字符串
            string strstr = "";
            switch (powertype)
            {
                //判断是否删除
                case "del":
                    strstr = PowerPass.isPass("014002003", PowerTree.PowerPanel.PowerType.Del) ? "t" : "f";
                    break;
            }
            return strstr;
        }
    }
}
