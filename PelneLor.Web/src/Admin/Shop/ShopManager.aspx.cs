/*
 * Lists shops for administrators in pages of 20 and handles two kinds of request. A form post with
 * non-empty Option and ID fields is a command. With Option "del" it deletes the comma-separated
 * shop IDs, writes a plain-text reply and ends the response without rendering the page. Other
 * requests render the list through StartLoad, which reads the filter that Button5_Click stores in
 * ViewState["key"] after GetKeyValue builds it from the checkbox list. The pager calls StartLoad
 * again on each page change, and the public helpers UserName, zysp, gm, CheckState and GetPowerStr
 * turn stored values into display text.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Common;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.Shop
{
    /// <summary>
    /// 作用：店铺信息管理
    /// </summary>
    public partial class ShopManager : System.Web.UI.Page
    {
        /// <summary>
        /// One business object, shared by StartLoad and del for the whole request.
        /// </summary>
        PelneLor.BLL.PelneLor_Shop sBll = new PelneLor.BLL.PelneLor_Shop();
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Failing this isPass check calls PageError with a message and the admin index path.
            if (!PowerTree.PowerPass.isPass("014003000", PowerTree.PowerPanel.PowerType.PowerList))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！","../index.aspx");
            }
            // Without this permission the filter button is still shown, but it is disabled and its
            // tooltip says why.
            if (!PowerTree.PowerPass.isPass("014003006", PowerTree.PowerPanel.PowerType.Retrieve))
            {
                Button5.Enabled = false;
                Button5.ToolTip = "对不起，你没有分类查询店铺信息的权限！";
            }
            // Event handlers are not kept between requests, so this one is attached on every load,
            // postbacks included, so that pager clicks reach StartLoad.
            PageNavigator1.OnPageChange += new PelneLor.Web.Admin.Control.PageChangeHandler(PageNavigator1_OnPageChange);
            // Both fields must be present and non-blank. The request is then a command whose reply
            // is plain text, never the rendered page.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string option = Request.Form["Option"].Trim();
                if (option == "del")
                {
                    if (!PowerTree.PowerPass.isPass("014003003", PowerTree.PowerPanel.PowerType.Delete))
                    {
                        // The reply format is a count, a percent sign, then a message, and 0 marks
                        // a refusal. Response.End stops the request here, so del is never reached.
                        Response.Write("0%对不起，你没有删除店铺信息的权限！");
                        Response.End();
                    }
                    string ids = Request.Form["ID"].Trim();
                    del(ids);
                } 
                // Ends every command request, so an unknown Option gets an empty reply.
                Response.End();
            }
            else if (!this.IsPostBack)
            {
                // The first plain load shows page 1 with no filter, because ViewState["key"] is
                // still empty.
                StartLoad(1);
            }
        }
        private void PageNavigator1_OnPageChange(object send, int nPageIndex)
        {
            StartLoad(nPageIndex);
        }

        /// <summary>
        /// 列出店铺列表
        /// </summary>
        /// <param name="PageIndex">页码</param>
        protected void StartLoad(int PageIndex)
        {
            int iCount = 0;
            int PageCount = 0;
            string sWhere = "";
            // The filter lasts across postbacks in ViewState; until Button5_Click sets it, sWhere
            // stays empty.
            if (ViewState["key"] != null)
            {
                sWhere = ViewState["key"].ToString();
            }
            // Fetches page PageIndex at 20 rows per page. The total row and page counts come back
            // through the out parameters and are passed to the pager.
            List<PelneLor.Model.PelneLor_Shop> arrS = sBll.GetPages(sWhere, PageIndex, 20, out iCount, out PageCount);
            PageNavigator1.PageCount = PageCount;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = iCount;

            Repeater1.DataSource = arrS;
            Repeater1.DataBind();           
        }
        /// <summary>
        /// 获得会员的用户名
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string UserName(int UserID)
        {
            string UserName="";
            PelneLor.BLL.UserCommon uc = new PelneLor.BLL.UserCommon();
            // Returns the first matching user's name, or an empty string when no user has this
            // UID.
            List<PelneLor.Model.UserCommon> arr = uc.GetListByColumn("UID", UserID);
            if (arr.Count > 0)
            {
                UserName = arr[0].UserName;
            }
            return UserName;
        }
        /// <summary>
        /// 获得商品类别名称
        /// </summary>
        /// <param name="ID">类别ID</param>
        /// <returns></returns>
        public string zysp(string ID)
        {
            PelneLor.BLL.Pro_Categories proCategories = new PelneLor.BLL.Pro_Categories();
            List<PelneLor.Model.Pro_Categories> arr = proCategories.GetId(Convert.ToInt32(ID));
            string spName = "";
            // An empty result makes the index throw, and the catch turns that into an empty name.
            try
            {
                spName = arr[0].ProC_CategroiesName;

            }
            catch
            { }
            return spName;
        }
        /// <summary>
        /// 获得商店类型名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string gm(string id)
        {
            PelneLor.BLL.PelneLor_ShopType Stype = new PelneLor.BLL.PelneLor_ShopType();
            List<PelneLor.Model.PelneLor_ShopType> arrS = Stype.GetListByColumn("STID", id);
              string types = "";
              // When no type matches, the index error is swallowed and an empty name is returned.
              try
              {
                  types = arrS[0].STName;
                
              }
              catch
              { }
              return types;
        }
        protected void Button5_Click(object sender, EventArgs e)
        {
            string WhereStr = "";
            // GetKeyValue returns the HTML summary for the label and hands back the SQL condition.
            // The condition goes into ViewState so that paging keeps the filter, and the list
            // restarts at page 1.
            Label1.Text = "查询条件：" + GetKeyValue(CheckBoxList1, out WhereStr);
            ViewState["key"] = WhereStr;
            StartLoad(1);
        }
        /// <summary>
        /// 分类查询
        /// </summary>
        /// <param name="cbl"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        private string GetKeyValue(CheckBoxList cbl, out string whereStr)
        {
            string labelStr = "";
            string pass = "-1"; //状态
            string attriStr = "";
            string isCheck = ""; //查询条件的正号
      
            // The mapping needs exactly seven checkboxes. With any other count the condition
            // becomes state ='-1' and Attribute like '', and the summary is empty.
            if (cbl.Items.Count == 7)
            {
                for (int i = 0; i < cbl.Items.Count; i++)
                {

                    // Item 3 is the pass-state filter: checked gives state 1 and unchecked gives
                    // state 0, so this filter is always applied, unlike the attribute boxes.
                    if (i == 3)
                    {
                        pass = cbl.Items[i].Selected ? "1" : "0";
                        isCheck = cbl.Items[i].Selected ? "√" : "×";
                        labelStr = labelStr + cbl.Items[i].Text + "<font style='color:red'>" + isCheck + "</font>&nbsp;";
                        isCheck = "";  
                       
                    }
                    else
                    {
                        isCheck = cbl.Items[i].Selected ? "√" : "⊙";
                        labelStr = labelStr + cbl.Items[i].Text + "<font style='color:red'>" + isCheck + "</font>&nbsp;";
                        // Each other box adds one comma-separated slot: checked requires 1, and
                        // unchecked adds the LIKE set [0,1], which accepts either digit. Example:
                        // only items 0 and 5 checked gives 1,[0,1],[0,1],[0,1],1,[0,1] with state
                        // '0'.
                        attriStr += cbl.Items[i].Selected ? "1," : "[0,1],";
                        isCheck = "";
                    }
                    
                }
                attriStr = attriStr.TrimEnd(',');
            }
            whereStr = string.Format("state ='{0}' and Attribute like '{1}'", pass, attriStr);
            return labelStr;
        }
        /// <summary>
        /// 是否通过状态
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string CheckState(object obj)
        {
            string state = "否";
            // Only a value that passes isNumeric and converts to 1 reads as 是; anything else reads
            // as 否.
            if (WebUtility.isNumeric(obj))
            {
                if (Convert.ToInt32(obj) == 1) state = "是";
            }
            return state;
        }
        /// <summary>
        /// 删除店铺
        /// </summary>
        /// <param name="sid"></param>
        private void del(string sid)
        {
           
            // Entries are split on commas and trimmed for the check. Blank or non-numeric entries
            // are skipped and not counted.
            string[] ids = sid.Split(',');
            int sum = ids.Length;
            int sum1 = 0;
            // One model instance is reused, and only SID changes before each Delete.
            PelneLor.Model.PelneLor_Shop sbll = new PelneLor.Model.PelneLor_Shop();
            for (int i = 0; i < ids.Length; i++)
            {
                if (WebUtility.isNumeric(ids[i].Trim()))
                {
                    try
                    {
                        sbll.SID = Convert.ToInt32(ids[i]);
                        sBll.Delete(sbll);
                        sum1++;
                        
                    }
                    catch
                    {
                        // A delete that throws is skipped, so sum1 counts only the deletes that
                        // returned normally.
                        continue;
                    }
                }
            }
            // The reply uses the same count%message format as the refusal, and Page_Load ends the
            // response afterwards.
            Response.Write(sum1+"%成功删除"+sum1+"条数据！");
        }
        /// <summary>
        /// 获得权限
        /// </summary>
        /// <param name="powertype"></param>
        /// <returns></returns>
        public string GetPowerStr(string powertype)
        {
            string str = "";
            switch (powertype)
            {
                case "del":
                    // Returns t or f for the delete permission; any other powertype gives an empty
                    // string.
                    str = PowerTree.PowerPass.isPass("014003003", PowerTree.PowerPanel.PowerType.Delete) ? "t" : "f";
                    break;
                default :
                    break;
              

            }
            return str;
        }

    }
}
