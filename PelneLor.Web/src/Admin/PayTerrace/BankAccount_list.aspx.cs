/*
 * Lists bank-account records for the admin panel, twenty per page, with search, sorting and a
 * form-post delete path. Page_Load checks the view permission and binds page 1 on the first
 * request. A request carrying non-blank Option and ID form fields is handled as a command and the
 * response is ended, so only the text written by del is returned. Button1 builds a WHERE clause
 * and Button3 and Button4 build an ORDER BY clause, both kept in ViewState, so every later
 * StartLoad call, including pager clicks, reuses the current filter and sort. Putout, GetName and
 * GetPowerStr are public helpers that return per-row display text.
 */
using System;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;
using Shop.Web.UI;
using PelneLor.Common;

namespace PelneLor.Web.Admin.PayTerrace
{
    public class BankAccount_list : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer objects created once per page instance. mr serves GetName, admin and
        /// datab serve Putout, and dataCA serves paging, deletion and the name-to-id lookups of the
        /// search.
        /// </summary>
        PelneLor.BLL.MemberRand mr = new PelneLor.BLL.MemberRand();
        PelneLor.BLL.Administrators admin = new PelneLor.BLL.Administrators();
        PelneLor.BLL.MemberInfo datab = new PelneLor.BLL.MemberInfo();
        PelneLor.BLL.BankAccount dataCA = new PelneLor.BLL.BankAccount();
        BasePage bp = null;

        public PelneLor.Common.PageSet ps;

        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.Button Button4;
        protected System.Web.UI.WebControls.Repeater BankAccount;
        protected PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;

        /// <summary>
        /// Filter and sort clauses are held in ViewState so they survive postbacks. A missing entry
        /// reads as an empty string, which is what StartLoad passes when no search or sort has been
        /// chosen yet.
        /// </summary>
        private string strWhere { get { return (string)ViewState["strWhere"] ?? ""; } set { ViewState["strWhere"] = value; } }
        private string strOrder { get { return (string)ViewState["strOrder"] ?? ""; } set { ViewState["strOrder"] = value; } }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("009003000", PowerTree.PowerPanel.PowerType.查看))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }

            if (!IsPostBack)
            {
                StartLoad(1);
            }

            // When both fields are present, the pager handler is not attached and the request ends
            // after the command. An Option other than "del" still ends the response, with an empty
            // body.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string option = Request.Form["Option"].Trim();

                switch (option)
                {
                    case "del":
                        // The delete permission is checked separately from the view permission
                        // above.
                        if (!PowerTree.PowerPass.isPass("009003003", PowerTree.PowerPanel.PowerType.删除))
                        {
                            bp = new BasePage();
                            bp.PageError("对不起，你没有删除该项的权限！", "../index.aspx");
                        }
                        else
                        {
                            string sid = Request.Form["ID"].Trim();
                            del(sid);
                        }
                        break;
                }
                Response.End();
            }
            else
                PageNavigator1.OnPageChange += new PelneLor.Web.Admin.Control.PageChangeHandler(this.PageNavigator1_PageChange);
        }


        /// <summary>
        /// Pager callback. It reloads the requested page with whatever filter and sort are already
        /// stored in ViewState.
        /// </summary>
        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            this.StartLoad(PageIndex);
        }


        /// <summary>
        /// 执行操作,PageIndex页数 ,strWhere条件语句, strOrder排序内容, out RecordCount总记录数
        /// </summary>
        protected void StartLoad(int PageIndex)
        {
            int RecordCount;
            int PageCount;

            // Page size is fixed at 20. GetPages returns only the rows of PageIndex and reports
            // the total row and page counts through the out parameters, which are then copied into
            // the navigator.
            List<PelneLor.Model.BankAccount> list = dataCA.GetPages(PageIndex
                                                , 20
                                                , out RecordCount
                                                , out PageCount
                                                , strWhere
                                                , strOrder
                                                );

            PageNavigator1.PageCount = PageCount;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = RecordCount;
            BankAccount.DataSource = list;
            BankAccount.DataBind();
        }

        protected void DataList1_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
        {

        }


        /// <summary>
        /// 删除数据
        /// </summary>
        private void del(string sid)
        {
            // sid is a comma-separated id list such as "3,7,,x". Blank entries are skipped, and
            // each other entry is converted and deleted on its own. An entry that fails to convert
            // or delete is passed over, so g counts only successes. For "3,7,,x", where both
            // numeric deletes succeed, g is 2.
            string[] idstr = sid.Split(',');
            int num = idstr.Length;
            int g = 0;
            for (int i = 0; i < idstr.Length; i++)
            {
                if (!idstr[i].Trim().Equals(""))
                {
                    try
                    {
                        dataCA.Delect(Convert.ToInt32(idstr[i]));
                        g = g + 1;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            // The count is written twice: once before the % sign and once inside the message. For
            // two deletions the response starts with "2%".
            Response.Write(g + "%成功删除" + g + "条支付！");
        }


        /// <summary>
        /// When typeid converts to 0, id is looked up as an administrator and the trimmed admin
        /// name is returned. Any other typeid treats id as a member id and returns a link to the
        /// member page showing the HTML-encoded user name. Null arguments, or lookups with no rows,
        /// give an empty string. A typeid that cannot be converted to int throws.
        /// </summary>
        public string Putout(object typeid, object id)
        {
            string PutoutName = "";
            if (typeid != null && id != null)
            {
                if (Convert.ToInt32(typeid) == 0)
                {
                    List<PelneLor.Model.Administrators> list = admin.GetListByColumn("Admin_ID", id);
                    if (list.Count > 0 && list[0] != null)
                    {
                        PutoutName = list[0].Admin_Name.Trim();
                    }
                }
                else
                {
                    System.Data.DataTable dtMember = datab.GetId(id.ToString());
                    if (dtMember.Rows.Count > 0)
                    {
                        PutoutName = string.Format("<a href='../Consumer/MemberInfo.aspx?Pro_ID={0}'>{1}</a>", id, Server.HtmlEncode(Convert.ToString(dtMember.Rows[0]["UserName"])));
                    }
                }
            }
            return PutoutName;
        }

        /// <summary>
        /// 执行代码，要放在页面显示的权限
        /// </summary>
        /// <param name="powertype"></param>
        /// <returns></returns>
        public string GetPowerStr(string powertype)
        {
            // Only "del" is recognised. It yields "t" when the delete permission check passes and
            // "f" otherwise, and any other value yields an empty string.
            string temp = "";
            switch (powertype)
            {
                case "del":
                    temp = PowerTree.PowerPass.isPass("009003003", PowerTree.PowerPanel.PowerType.删除) ? "t" : "f";
                    break;
                default:
                    break;
            }
            return temp;
        }
        /// <summary>
        /// 返回会员等级名称
        /// </summary>
        /// <returns></returns>
        public string GetName(object objid)
        {
            // Null, zero or negative ids keep the default administrator label. A positive id is
            // looked up in MemberRand, and its Rank_name replaces the label only when exactly one
            // row comes back.
            string temp = "管理员";
            if (objid != null)
            {
                int aid = Convert.ToInt32(objid);
                if (aid > 0)
                {
                    List<PelneLor.Model.MemberRand> list = mr.GetId(aid);
                    if (list.Count == 1 && list[0] != null)
                    {
                        temp = list[0].Rank_name;
                    }
                }
            }
            return temp;
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string strBanKac = TextBox1.Text.Trim();
            string strTypeName = TextBox2.Text.Trim();
            string strAmdin = TextBox3.Text.Trim();

            // strWhere is rebuilt from scratch on every search. Each condition after the first is
            // joined with " and ".
            strWhere = string.Empty;
            if (!string.IsNullOrEmpty(strBanKac))
            {
                // Single quotes are doubled before the text is placed inside the LIKE pattern. For
                // example, "62" gives " BC_Bankac like '%62%' ".
                strWhere += string.Format(" BC_Bankac like '%{0}%' ", strBanKac.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(strTypeName))
            {
                string linkstr = " and ";
                // The connector here depends only on whether the bank-account box was filled.
                if (string.IsNullOrEmpty(strBanKac)) linkstr = " ";

                string TypewhereSql = string.Empty;

                // The literal administrator label maps to type id 0, the same value Putout treats
                // as an administrator.
                if (strTypeName == "管理员")
                {
                    TypewhereSql = string.Format("{0}BC_PutoutTypeID=0 ", linkstr);
                }
                else
                {
                    // Other type names are resolved through GetTypeID. A result of 0 or less adds
                    // no condition, so an unknown type name does not narrow the search.
                    int typeID = dataCA.GetTypeID(strTypeName);
                    if (typeID > 0)
                    {
                        TypewhereSql = string.Format("{0}BC_PutoutTypeID={1} ", linkstr, typeID);
                    }
                }

                strWhere += TypewhereSql;
            }
            if (!string.IsNullOrEmpty(strAmdin))
            {
                string linkstr = " and ";
                // Here the connector depends on whether anything was already added, so it also
                // works when only a type condition precedes it.
                if (string.IsNullOrEmpty(strWhere.Trim()))
                {
                    linkstr = " ";
                }
                // The name is resolved to a user id, and names that resolve to 0 or less add no
                // condition.
                int UserID = dataCA.GetUserID(strAmdin);
                if (UserID > 0)
                {
                    strWhere += string.Format("{0} BC_PutoutID={1} ", linkstr, UserID);
                }
            }

            // A new search always restarts at page 1, with the current sort kept.
            StartLoad(1);
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            // The selected column value gets " ASC" appended. Label1 shows the column text and the
            // direction, and the list reloads from page 1 with the current filter.
            strOrder = DropDownList1.SelectedItem.Value + " ASC";
            Label1.Text = DropDownList1.SelectedItem.Text + "［升序］";
            StartLoad(1);
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            // Same as Button3_Click, but in descending order.
            strOrder = DropDownList1.SelectedItem.Value + " Desc";
            Label1.Text = DropDownList1.SelectedItem.Text + "［降序］";
            StartLoad(1);
        }
    }
}
