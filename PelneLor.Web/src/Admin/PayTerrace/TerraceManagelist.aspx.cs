/*
 * Shows the payment platform records from the business layer in the TerraceManage repeater, 20 per
 * page, with PageNavigator1 driving paging. A first load binds page 1 unfiltered and fills the
 * type list. The search button and page changes build a SQL condition fragment from the name box,
 * the publisher box and the type list, and pass it through Startcx. A form post carrying Option
 * and ID is handled as an AJAX delete: del writes a count-prefixed message and the response ends
 * there. Both load paths write to the same repeater and navigator, so whichever binds last is what
 * the page shows.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using System.Data;
using PowerTree;


namespace PelneLor.Web.Admin.PayTerrace
{
    public class TerraceManagelist : System.Web.UI.Page
    {
        public PelneLor.Common.PageSet ps;
        protected TextBox txtptmc;
        protected DropDownList DropDownList1;
        protected TextBox txtfbr;
        protected Button Button2;
        protected Repeater TerraceManage;
        protected PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
        private global::Shop.Web.UI.BasePage bp = null;
        /// <summary>
        /// Shared business object: StartLoad, Startcx and del all go through this one instance,
        /// created with the page.
        /// </summary>
        private PelneLor.BLL.TerraceManage datat = new PelneLor.BLL.TerraceManage();//实例化业务类
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on every request, postbacks included, so AjaxPro can expose this page
            // type to client script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(TerraceManagelist));
            // The view check runs before anything is bound; PageError receives the message and the
            // index page as the place to go.
            if (!PowerPass.isPass("009002000", PowerPanel.PowerType.View))  //判断是否有查看权限
            {
                bp = new global::Shop.Web.UI.BasePage();
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }


            // Only the first GET binds page 1 and fills the type list; on postbacks the filter and
            // paging handlers do the binding instead.
            if (!IsPostBack)
            {
                StartLoad(1);
                xllist(); 
            }
            //AJax用来执行删除的 

            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string option = Request.Form["Option"].Trim();
                if (option == "del")
                {
                    // Deletion needs its own permission code, separate from the view check above.
                    if (!PowerPass.isPass("009002003", PowerPanel.PowerType.Delete))  //判断是否有删除权限
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有删除此项的权限！", "../index.aspx");
                    }
                    else
                    {
                        string id = Request.Form["ID"].Trim();
                        del(id);
                    }
                }
                // Ends the response here, so no page markup follows whatever del or PageError
                // wrote.
                Response.End();
            }
            else
                this.PageNavigator1.OnPageChange += new PelneLor.Web.Admin.Control.PageChangeHandler(PageNavigator1_PageChange);
        }
        /// <summary>
        /// Rebinds for the requested page. StartLoad first binds the unfiltered list. Then exactly
        /// one of the eight branches below matches the mix of name, publisher and type being empty
        /// or filled, and calls Startcx to rebind with that filter, so the filtered result replaces
        /// the unfiltered one. With all three empty, StartLoad simply runs a second time for the
        /// same page.
        /// </summary>
        protected void PageNavigator1_PageChange(object sender, int PageIndex)
        {
            StartLoad(PageIndex);
            if (txtptmc.Text != string.Empty && txtfbr.Text == string.Empty && DropDownList1.SelectedValue == string.Empty)
            {
                // Single quotes in the name are doubled before it goes inside the LIKE literal;
                // for the name "ab" the fragment is " and TM_name like '%ab%'".
                Startcx(PageIndex, " and TM_name like '%" + this.txtptmc.Text.Trim().Replace("'", "''") + "%'");//查询名称
            }
            if (txtptmc.Text == string.Empty && txtfbr.Text != string.Empty && DropDownList1.SelectedValue == string.Empty)//查询发布人
            {
                // The publisher box holds a user name. It is turned into an id by taking the first
                // user whose UserName matches, and -1 is used when none matches, so the fragment
                // still has a number after the equals sign.
                PelneLor.BLL.UserCommon ll = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> ulist = ll.GetListByColumn("UserName", txtfbr.Text.Trim());
                string strid = "-1";
                if (ulist.Count != 0)
                {
                    strid = ulist[0].UID.ToString();
                }
                Startcx(PageIndex, " and TM_PutoutID = " + strid + "  ");//最后一个空格预防 语法错误
            }

            if (txtptmc.Text == string.Empty && txtfbr.Text == string.Empty && DropDownList1.SelectedValue != string.Empty)//查询类型
            {
                // Convert.ToInt32 throws FormatException if the selected value isn't numeric. The
                // values come from Rank_ID in xllist, and the empty placeholder never reaches this
                // branch.
                Startcx(PageIndex, " and TM_PutoutTypeID = " + Convert.ToInt32(this.DropDownList1.SelectedValue) + " ");//最后一个空格预防 语法错误
            }
            if (txtptmc.Text == string.Empty && txtfbr.Text == string.Empty && DropDownList1.SelectedValue == string.Empty)//加载全部
            {
                StartLoad(PageIndex);
            }

            if (txtptmc.Text != string.Empty && txtfbr.Text != string.Empty && DropDownList1.SelectedValue == string.Empty)
            {
                PelneLor.BLL.UserCommon ll = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> ulist = ll.GetListByColumn("UserName", txtfbr.Text.Trim());
                string strid = "-1";
                if (ulist.Count != 0)
                {
                    strid = ulist[0].UID.ToString();
                }
                Startcx(PageIndex, " and TM_name like '%" + this.txtptmc.Text.Trim().Replace("'", "''") + "%' and TM_PutoutID = " + strid + "  ");
            }
            if (txtptmc.Text != string.Empty && txtfbr.Text != string.Empty && DropDownList1.SelectedValue != string.Empty)
            {
                PelneLor.BLL.UserCommon ll = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> ulist = ll.GetListByColumn("UserName", txtfbr.Text.Trim());
                string strid = "-1";
                if (ulist.Count != 0)
                {
                    strid = ulist[0].UID.ToString();
                }
                // All three filters are joined with and; for example, name "ab", user id 7 and
                // type 3 give " and TM_name like '%ab%' and TM_PutoutID = 7 and TM_PutoutTypeID =
                // 3 ".
                Startcx(PageIndex, " and TM_name like '%" + this.txtptmc.Text.Trim().Replace("'", "''") + "%' and TM_PutoutID = " + strid + " and TM_PutoutTypeID = " + Convert.ToInt32(this.DropDownList1.SelectedValue) + " ");
            }
            if (txtptmc.Text != string.Empty && txtfbr.Text == string.Empty && DropDownList1.SelectedValue != string.Empty)
            {
                Startcx(PageIndex, " and TM_name like '%" + this.txtptmc.Text.Trim().Replace("'", "''") + "%' and TM_PutoutTypeID = " + Convert.ToInt32(this.DropDownList1.SelectedValue) + " ");
            }
            if (txtptmc.Text == string.Empty && txtfbr.Text != string.Empty && DropDownList1.SelectedValue != string.Empty)
            {
                PelneLor.BLL.UserCommon ll = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> ulist = ll.GetListByColumn("UserName", txtfbr.Text.Trim());
                string strid = "-1";
                if (ulist.Count != 0)
                {
                    strid = ulist[0].UID.ToString();
                }
                Startcx(PageIndex, "  and TM_PutoutID = " + strid + " and TM_PutoutTypeID = " + Convert.ToInt32(this.DropDownList1.SelectedValue) + " ");
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="PageIndex">页码</param>

        protected void StartLoad(int PageIndex)
        {

            // Pages through all records 20 at a time. GetAll fills total and pageCount through out
            // parameters, and the navigator shows them alongside the requested page index.
            int total = 0; int pageCount = 0;

            //数据绑定
            List<PelneLor.Model.TerraceManage> dt = datat.GetAll(PageIndex, 20, out total, out pageCount);
            this.PageNavigator1.PageCount = pageCount;
            this.PageNavigator1.PageIndex = PageIndex;
            this.PageNavigator1.RecordCount = total;
            TerraceManage.DataSource = dt;
            TerraceManage.DataBind();

        }

        protected void DataList1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {

        }


        /// <summary>
        /// 获得支付方式
        /// </summary>
        /// <param name="PaId">支付方式ID</param>
        /// <returns></returns>
        protected string Payment(int PaId)
        {
            // Maps the payment id to its display label; 4 and every unlisted id, such as 0 or 9,
            // fall to the same offline label.
            string Fkfs = "";
            switch (PaId)
            {
                case 2://支付宝
                    Fkfs = "支付宝";
                    break;
                case 1://财付通
                    Fkfs = "财付通";
                    break;
                case 3://网银
                    Fkfs = "网银";
                    break;
                case 4://货到付款
                    Fkfs = "线下付款";
                    break;
                default:
                    Fkfs = "线下付款";
                    break;
            }
            return Fkfs.ToString();
        }

        /// <summary>
        /// 申请商户地址
        /// </summary>
        /// <param name="id">支付方式ID</param>
        /// <returns></returns>
        protected string PaymentTy(int id)
        {
            // Only id 1 yields a merchant application link. Ids 2 and 3 give an empty string, and
            // any other id keeps the empty initial value, since there is no default case.
            string Fktytu = "";
            switch (id)
            {
                case 2://支付宝
                    Fktytu = "";
                    break;
                case 1://财付通
                    Fktytu = "<a href='../PaymentApplication/tenpay.aspx'>申请商户</a>";
                    break;
                case 3://网银
                    Fktytu = "";
                    break;
            }
            return Fktytu;
        }

        /// <summary>
        /// 删除支付平台，执行删除
        /// </summary>
        /// <param name="sid">要删除的字符串</param>
        private void del(string sid)
        {
            // Takes a comma-separated id list, skips blank entries, and counts each Delect call
            // that returns without throwing; the catch skips a non-numeric entry or a failing
            // delete. For "3,abc,,7" with both numeric deletes succeeding, the count is 2.
            string ids = sid;
            string[] idarry = ids.Split(',');
            int ycgs = idarry.Length;//获得数组的长度
            int cggs = 0;
            for (int i = 0; i < idarry.Length; i++)
            {
                if (!idarry[i].Trim().Equals(""))
                {
                    try
                    {
                        datat.Delect(Convert.ToInt32(idarry[i]));
                        cggs++;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            // The reply puts the count before a % sign and then the message, for example
            // "2%成功删除2条支付！".
            Response.Write(cggs + "%成功删除" + cggs + "条支付！");
        }

        // 根据编号获取发布人的用户名

        public string Putout(string id)
        {
            // Looks up the publisher by id through MemberInfo.GetId and returns the first row's
            // UserName, or an empty string when no row is found.
            string username = "";
            PelneLor.BLL.MemberInfo mbll = new PelneLor.BLL.MemberInfo();
            DataTable dt = mbll.GetId(id);
            if (dt.Rows.Count > 0)
            {
                username = dt.Rows[0]["UserName"].ToString();
            }
            return username;



        }

        // 选中删除
        public string GetPowerStr(string powertype)
        {
            // Returns "t" when this delete permission code passes and "f" when it fails; any other
            // powertype gives an empty string.
            string PowerStr = "";
            switch (powertype)
            {
                case "del":
                    PowerStr = PowerPass.isPass("014003003", PowerPanel.PowerType.Delete) ? "t" : "f";
                    break;
                default:
                    break;
            }
            return PowerStr;
        }

        protected void TextBox2_TextChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Search button: the same eight-way choice of filter fragment as
        /// PageNavigator1_PageChange, but always from page 1 and without the unfiltered bind first.
        /// A change to one filter branch has to be made in both methods to keep searching and
        /// paging consistent.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (txtptmc.Text != string.Empty && txtfbr.Text == string.Empty && DropDownList1.SelectedValue == string.Empty)
            {
                Startcx(1, " and TM_name like '%" + this.txtptmc.Text.Trim().Replace("'", "''") + "%'");//查询名称
            }
            if (txtptmc.Text == string.Empty && txtfbr.Text != string.Empty && DropDownList1.SelectedValue == string.Empty)//查询发布人
            {
                PelneLor.BLL.UserCommon ll = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> ulist = ll.GetListByColumn("UserName", txtfbr.Text.Trim());
                string strid = "-1";
                if (ulist.Count != 0)
                {
                    strid = ulist[0].UID.ToString();
                }
                Startcx(1, " and TM_PutoutID = " + strid + "  ");//最后一个空格预防 语法错误
            }

            if (txtptmc.Text == string.Empty && txtfbr.Text == string.Empty && DropDownList1.SelectedValue != string.Empty)//查询类型
            {
                Startcx(1, " and TM_PutoutTypeID = " + Convert.ToInt32(this.DropDownList1.SelectedValue) + " ");//最后一个空格预防 语法错误
            }
            if (txtptmc.Text == string.Empty && txtfbr.Text == string.Empty && DropDownList1.SelectedValue == string.Empty)//加载全部
            {
                StartLoad(1);
            }

            if (txtptmc.Text != string.Empty && txtfbr.Text != string.Empty && DropDownList1.SelectedValue == string.Empty)
            {
                PelneLor.BLL.UserCommon ll = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> ulist = ll.GetListByColumn("UserName", txtfbr.Text.Trim());
                string strid = "-1";
                if (ulist.Count != 0)
                {
                    strid = ulist[0].UID.ToString();
                }
                Startcx(1, " and TM_name like '%" + this.txtptmc.Text.Trim().Replace("'", "''") + "%' and TM_PutoutID = " + strid + "  ");
            }
            if (txtptmc.Text != string.Empty && txtfbr.Text != string.Empty && DropDownList1.SelectedValue != string.Empty)
            {
                PelneLor.BLL.UserCommon ll = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> ulist = ll.GetListByColumn("UserName", txtfbr.Text.Trim());
                string strid = "-1";
                if (ulist.Count != 0)
                {
                    strid = ulist[0].UID.ToString();
                }
                Startcx(1, " and TM_name like '%" + this.txtptmc.Text.Trim().Replace("'", "''") + "%' and TM_PutoutID = " + strid + " and TM_PutoutTypeID = " + Convert.ToInt32(this.DropDownList1.SelectedValue) + " ");
            }
            if (txtptmc.Text != string.Empty && txtfbr.Text == string.Empty && DropDownList1.SelectedValue != string.Empty)
            {
                Startcx(1, " and TM_name like '%" + this.txtptmc.Text.Trim().Replace("'", "''") + "%' and TM_PutoutTypeID = " + Convert.ToInt32(this.DropDownList1.SelectedValue) + " ");
            }
            if (txtptmc.Text == string.Empty && txtfbr.Text != string.Empty && DropDownList1.SelectedValue != string.Empty)
            {
                PelneLor.BLL.UserCommon ll = new PelneLor.BLL.UserCommon();
                List<PelneLor.Model.UserCommon> ulist = ll.GetListByColumn("UserName", txtfbr.Text.Trim());
                string strid = "-1";
                if (ulist.Count != 0)
                {
                    strid = ulist[0].UID.ToString();
                }
                Startcx(1, "  and TM_PutoutID = " + strid + " and TM_PutoutTypeID = " + Convert.ToInt32(this.DropDownList1.SelectedValue) + " ");
            }
        }
        //查询方法
        protected void Startcx(int PageIndex, string tjm)
        {
            // Same binding as StartLoad, but hands the condition fragment to GetListwhere; every
            // fragment built above starts with " and ".
            int total = 0; int pageCount = 0;

            #region  ==========满足条件的记录开始加载==========

            //数据绑定
            List<PelneLor.Model.TerraceManage> dt = datat.GetListwhere(tjm, PageIndex, 20, out total, out pageCount);
            this.PageNavigator1.PageCount = pageCount;
            this.PageNavigator1.PageIndex = PageIndex;
            this.PageNavigator1.RecordCount = total;
            TerraceManage.DataSource = dt;
            TerraceManage.DataBind();
            #endregion



        }
        /// <summary>
        /// Fills the type list from MemberRand ranks, with Rank_ID as value and Rank_name as text,
        /// then inserts a placeholder with an empty value at index 0. That empty value is what the
        /// filter code reads as no type filter.
        /// </summary>
        protected void xllist()
        {//初始化类型
            PelneLor.BLL.MemberRand membrand = new PelneLor.BLL.MemberRand();
            this.DropDownList1.DataSource = membrand.GetAll();
            this.DropDownList1.DataValueField = "Rank_ID";
            this.DropDownList1.DataTextField = "Rank_name";
            this.DropDownList1.DataBind();
            this.DropDownList1.Items.Insert(0, new ListItem("选择", ""));
        }
    }
}
