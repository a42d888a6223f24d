/*
 * Lists user accounts of one UserType in a paged grid and exposes two AjaxPro methods to client
 * script, one for batch deletion and one for a digit check. The first load requires a numeric
 * UserType query value, checks the view permission that matches the type, stores the type in the
 * static userType and binds the grid. BetchDel later reads that static value to choose its delete
 * permission, so the grid load and the Ajax call are linked only through it. TranState turns a
 * numeric state value into a display label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxPro;
using System.Data.SqlClient;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;
using PelneLor.Common;
using System.Text.RegularExpressions;
using System.Linq;
using PelneLor.DBUtility;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class UserList : System.Web.UI.Page
    {
        PelneLor.BLL.UserCommon ucBll = new PelneLor.BLL.UserCommon();

        public PageSet ps = null;

        private global::Shop.Web.UI.BasePage bp=null;

        /// <summary>
        /// Static, so one value is shared by all requests in the application domain. It holds the
        /// type from the most recent first load, and BetchDel, which runs without Page_Load, reads
        /// it.
        /// </summary>
        private static int userType = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration lets client script call this page's [AjaxMethod] members.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(UserList));
            if (!this.Page.IsPostBack)
            {
                if(WebUtility.isNumeric(Request.QueryString["UserType"]))
                {
                    userType=Convert.ToInt32(Request.QueryString["UserType"]);
                    string pid="008002000";
                    // Only types 1 and 2 have their own permission codes; any other number keeps
                    // the type 1 code.
                    switch(userType)
                    {
                        case 1:
                            pid="008002000";
                            break;
                        case 2:
                            pid="008003000";
                            break;
                    }
                    if (!PowerTree.PowerPass.isPass(pid, PowerTree.PowerControl.Const_Power_PageView))
                    {
                        this.bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有查看该页面的权限！", "../index.aspx");
                    }
                   
                    BindUserList(Convert.ToInt32(Request.QueryString["UserType"]));
                }
                else
                {
                    Response.Redirect("../index.aspx", true);
                }
            }
        }

        #region 绑定会员列表

        private void BindUserList(int userType)
        {
            int pageindex = Request["pageIndex"] == null ? 0 : int.Parse(Request["pageIndex"]);
            if (pageindex < 0)
            {
                pageindex = 0;
            }
            if ((Request["Event"] == null || Request["Event"] == ""))
            {
                pageindex = 0;
            }
            List<PelneLor.Model.UserCommon> listUserCommon = new List<PelneLor.Model.UserCommon>();
            // A type of -1 lists every user; any other value filters on the UserType column.
            if (userType==-1)
            {
                listUserCommon = ucBll.GetAll();
            }
            else
            {
                listUserCommon = ucBll.GetListByColumn("UserType", userType);
            }
            GridView1.DataSource = listUserCommon;
            ps = new PageSet(listUserCommon.Count, PageSet.PageSize, pageindex);

            // Same clamp as the other list pages. With PageCount 2, a requested index of 4 fails 2
            // > 5 and becomes 1.
            if (!(ps.PageCount > pageindex + 1))
            {
                pageindex = ps.PageCount - 1;
            }
            GridView1.PageSize = PageSet.PageSize;
            GridView1.PageIndex = pageindex;
            if (listUserCommon.Count < 1)//当无一条记录时。防止页脚跑位置。
            {
                GridView1.BackColor = System.Drawing.Color.White;
            }
            GridView1.DataBind();
        }

     

        #endregion
        //绑定操作按钮
        protected void dgTBMemberComInfo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.DataItem is PelneLor.Model.UserCommon)
            {
                PelneLor.Model.UserCommon model = e.Row.DataItem as PelneLor.Model.UserCommon;
                if (model != null)
                {
                    // The second cell becomes an edit link with the user name HTML-encoded. The
                    // link always carries UserType=1, whatever type is listed.
                    TableCell cell = e.Row.Cells[1];
                    cell.Text = "<a href='UserReg.aspx?UserType=1&UID=" + model.UID + "'>" + HttpUtility.HtmlEncode(model.UserName) + "</a>";
                }
            }
        }

        #region 批量删除
        [AjaxMethod]
        public string BetchDel(string id)
        {
            string pid="008002003";
            switch(userType)
            {
                case 1:
                    pid="008002003";
                    break;
                case 2:
                    pid="008003003";
                    break;
            }
            // Returns the string "false" without deleting when the permission check fails, and an
            // empty string after deletion.
            if(!PowerTree.PowerPass.isPass(pid, PowerTree.PowerControl.Const_Power_DelData))
            {
                return "false";
            }

            string str1 = "";
            // When a comma appears after the first character, the last character is dropped, so
            // "3,5,8," gives 3, 5 and 8; a single "7" is used as is. A list of several IDs must
            // therefore end with a comma.
            if (id.IndexOf(",") >0 )
            {
                str1 = id.Substring(0, id.Length - 1);
            }
            else
            {
                str1 = id;
            }
            string[] strArray = str1.Split(',');
            for (int i = 0; i < strArray.Length; i++)
            {
                // Each ID is removed from the user table first, then from ComMembers only when a
                // row exists there.
                ucBll.Delect(Convert.ToInt32(strArray[i]));
                PelneLor.BLL.ComMembers b_ComBll = new PelneLor.BLL.ComMembers();
                PelneLor.Model.ComMembers model = b_ComBll.GetId(Convert.ToInt32(strArray[i]));
                if(model!=null)
                {
                    b_ComBll.Delete(Convert.ToInt32(strArray[i]));//删除附表中的信息
                }
            }

            return string.Empty;

        }
        #endregion

        [AjaxMethod]
        public bool isNumeric(string num)
        {
            // Accepts only one or more ASCII digits, so "", "-1" and "1.5" all return false.
            if (num.Length == 0)
                return false;
            else
            {
                Regex re = new Regex("^[0-9]+$");
                return re.IsMatch(num);
            }
        }

        /// <summary>
        /// Returns the first label when the value is the number 1, the second for any other digit
        /// string, and an empty string for null or non-digit values.
        /// </summary>
        public string TranState(object obj)
        {
            string state = string.Empty;
            if (obj != null)
            {
                if (isNumeric(obj.ToString()))
                {
                    if (int.Parse(obj.ToString()) == 1)
                    {
                        state = "已审核";
                    }
                    else
                    {
                        state = "未审核";
                    }
                }
            }
            return state;
        }
       
    }
}
