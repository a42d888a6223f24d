/*
 * Adds a new promotion or edits an existing one. On the first GET it fills the member-rank
 * checkboxes and the gift list and reads the query ID into OpId. A positive ID checks the update
 * permission and loads that promotion through Bind. Otherwise it checks the add permission and
 * fills the promotion-method dropdown with nothing preselected. Button1_Click builds a Promotion
 * model from the controls through CreateProm. It then calls Amend when OpId is positive and Create
 * otherwise. The selected gift IDs travel in hidGiftInfo as a comma-separated list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using CustomControls;
using PelneLor.BLL;
using Shop.Web.UI;
using PelneLor.Model;
using System.Text.RegularExpressions;
using PowerTree;
using PowerTree.PowerPanel;

namespace PelneLor.Web.Admin.Product
{
    public partial class PromotionAdd : System.Web.UI.Page
    {
        private PelneLor.BLL.Promotion bll = new PelneLor.BLL.Promotion();
        private BLL.MemberRand membBll = new BLL.MemberRand();
        protected string WhetherDidAndNone = "";
        private BasePage bp = new BasePage();
        private PelneLor.BLL.Pro_Gift bllGift = new PelneLor.BLL.Pro_Gift();

        /// <summary>
        /// Kept in view state so that a save postback still knows which promotion it edits. 0 means
        /// add mode.
        /// </summary>
        int OpId
        {
            get { return ViewState["OpId"] == null ? 0 : (int)ViewState["OpId"]; }
            set { ViewState["OpId"] = value; }
        }
        /// <summary>
        /// Being static, this value is shared by every request and user in the application domain.
        /// BindPreferential writes the selected method number into it.
        /// </summary>
        public static int Statu = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(PromotionAdd));
            DropDownList2.Attributes.Add("onchange", "SelectChangeIt(this)");
            if (!Page.IsPostBack)
            {
                InitMember(cbUser, "");
                BindGiftList(gift_list);
                // A missing ID gives 0 (add mode). An ID that is not an integer makes
                // Convert.ToInt32 throw.
                OpId = string.IsNullOrEmpty(Request.QueryString["ID"]) ? 0 : Convert.ToInt32(Request.QueryString["ID"]);

                if (OpId > 0)
                {
                    if (!PowerPass.isPass("002003004", PowerType.Update))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有修改促销活动的权限！", "../index.aspx");
                    }
                    Bind(OpId);
                }
                else
                {
                    if (!PowerPass.isPass("002003002", PowerType.Add))
                    {
                        bp = new BasePage();
                        bp.PageError("对不起，你没有添加促销活动的权限！", "../index.aspx");
                    }
                    BindPreferential(DropDownList2, 0);
                }
            }

        }
        private void Bind(int id)
        {
            PelneLor.BLL.Product pbll = new PelneLor.BLL.Product();
            List<PelneLor.Model.Promotion> ls = bll.GetById(id);
            // Each returned row overwrites the same controls, so when there are several rows the
            // last one wins.
            foreach (var item in ls)
            {
                PromName.Text = item.SP_Name;
                string proid = item.SP_ProList;
                dpStart.Date = item.SP_StartTime;
                dpEnd.Date = item.SP_EndTime;
                MemberLevel.Text = item.SP_MinConsume.ToString();
                TextBox3.Text = item.SP_MaxConsume.ToString();
                InitMember(cbUser, item.SP_UserRank);
                // SP_ProList is read as a single product ID and must parse as an integer.
                SelectProduct1.PName = ProString(Convert.ToInt32(item.SP_ProList));
                SelectProduct1.PID = Convert.ToInt32(item.SP_ProList);
                // The trailing comma matches the "id," format that CreateProm later trims. For
                // example, "3,7" is stored here as "3,7,", and gift_lb receives gifts 3 and 7.
                hidGiftInfo.Value = item.SP_GifiList + ",";
                if (item.SP_GifiList != string.Empty)
                {

                    string[] arr = item.SP_GifiList.Split(',');
                    for (int i = 0; i < arr.Length; i++)
                    {
                        // Every entry must parse as an integer; otherwise Convert.ToInt32 throws.
                        BindGift(Convert.ToInt32(arr[i]));
                    }

                }
                BindPreferential(DropDownList2, item.SP_Fashion.Value);
                // Method 1 (gifts) shows the gift row and hides the amount field. Method 2 (cash
                // reduction) fills TextBox9 from SP_M, and method 3 (price discount) fills it from
                // SP_P; both show the amount field and hide the gift row.
                switch (item.SP_Fashion.Value)
                {
                    case 1:
                        someMethod.Style.Value = "display:none;";
                        activeList.Style.Value = "display:block;";
                        break;
                    case 2:
                        TextBox9.Text = item.SP_M.ToString();
                        someMethod.Style.Value = "display:block;";
                        activeList.Style.Value = "display:none;";
                        break;
                    case 3:
                        TextBox9.Text = item.SP_P.ToString();
                        someMethod.Style.Value = "display:block;";
                        activeList.Style.Value = "display:none;";
                        break;

                }
            }
        }

        protected string ProString(int id)
        {
            PelneLor.BLL.Product pbll = new PelneLor.BLL.Product();
            List<PelneLor.Model.Product> list = pbll.GetId(id);
            if (list.Count > 0)
            {
                return list[0].Pro_Name;
            }

            else return string.Empty;
        }

        private void BindGift(int strId)
        {
            // Fetches the whole gift list on each call and adds only the entry whose ID matches,
            // so Bind makes one full fetch per gift.
            List<PelneLor.Model.Pro_Gift> gls = bllGift.GetAll();
            foreach (var item in gls)
            {
                if (item.ProG_ID == strId)
                {
                    gift_lb.Items.Add(new ListItem(item.ProG_Name, item.ProG_ID.ToString()));
                }
            }
        }

        /// <summary>
        /// 绑定优惠活动方式至下拉列表
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="index"></param>
        private void BindPreferential(DropDownList ddl, int index)
        {
            ListItem item = null;
            // Adds the values 1 to 3. An index of 0, as in add mode, selects nothing and leaves
            // Statu unchanged, so the dropdown shows its first item.
            for (int i = 1; i < 4; i++)
            {
                item = new ListItem();
                item.Value = i.ToString();
                item.Text = preferentialMethod(i);
                if (i == index)
                {
                    item.Selected = true;
                    Statu = index;
                }
                ddl.Items.Add(item);
                item = null;
            }

        }

        private ListItem GetSelectedItem(DropDownList ddl)
        {
            // Returns a copy of the first selected item. When none is selected, the copy has empty
            // Text and Value, which CreateProm maps to 0.
            ListItem result = new ListItem();
            foreach (ListItem i in ddl.Items)
            {
                if (i.Selected)
                {
                    result.Text = i.Text;
                    result.Value = i.Value;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 活动优惠方式
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private string preferentialMethod(int num)
        {
            string _method = string.Empty;
            // Any number outside 1 to 3 gives an empty string.
            switch (num)
            {
                case 1:
                    _method = "享受赠品";
                    break;
                case 2:
                    _method = "享受现金减免";
                    break;
                case 3:
                    _method = "享受价格折扣";
                    break;
            }
            return _method;
        }

        /// <summary>
        /// 绑定赠品至  gift_list 控件
        /// </summary>
        private void BindGiftList(ListBox lBox)
        {
            // Clearing first means a second bind does not duplicate the gifts.
            lBox.Items.Clear();
            List<PelneLor.Model.Pro_Gift> gls = bllGift.GetAll();
            ListItem item = null;
            foreach (var li in gls)
            {
                item = new ListItem();
                item.Value = li.ProG_ID.ToString();
                item.Text = li.ProG_Name;
                lBox.Items.Add(item);
                item = null;

            }
        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            // Nothing is saved until a product is chosen; the message shows in Label1 instead.
            if (SelectProduct1.PName == string.Empty)
            {
                Label1.Text = " * 请选择商品！";
            }
            else if (OpId > 0)
            {
                // A result greater than 0 counts as success, and each branch sends the user to a
                // result page that links back to PromotionManager.aspx.
                if (bll.Amend(CreateProm(OpId)) > 0)
                {
                    bp.PageRight("优惠商品修改成功.", "PromotionManager.aspx");
                }
                else
                {
                    bp.PageError("优惠商品修改失败.", "PromotionManager.aspx");
                }
            }
            else
            {
                if (bll.Create(CreateProm(OpId)) > 0)
                {

                    bp.PageRight("优惠商品添加成功.<li><a href='PromotionAdd.aspx'>继续添加</a></li>", "PromotionManager.aspx");

                }
                else
                {
                    bp.PageError("优惠商品添加失败.", "PromotionManager.aspx");

                }
            }
        }
        private PelneLor.Model.Promotion CreateProm(int promId)
        {
            PelneLor.Model.Promotion prom = new PelneLor.Model.Promotion();
            // SP_ID is set only in edit mode, so a new promotion leaves it unset for Create.
            if (promId > 0) prom.SP_ID = promId;
            prom.SP_Name = PromName.Text.Trim();
            prom.SP_StartTime = dpStart.Date;
            prom.SP_EndTime = dpEnd.Date;
            prom.SP_UserRank = GetRankList(cbUser);
            // An empty text box gives 0. Non-numeric text makes Convert.ToDecimal throw.
            prom.SP_MinConsume = MemberLevel.Text.Trim() != string.Empty ? Convert.ToDecimal(MemberLevel.Text.Trim()) : 0;
            prom.SP_MaxConsume = TextBox3.Text.Trim() != string.Empty ? Convert.ToDecimal(TextBox3.Text.Trim()) : 0;
            prom.SP_Fashion = GetSelectedItem(DropDownList2).Value != string.Empty ? Convert.ToInt32(GetSelectedItem(DropDownList2).Value) : 0;
            // Removes the trailing comma, turning "3,7," into "3,7".
            prom.SP_GifiList = hidGiftInfo.Value.TrimEnd(',');
            prom.SP_Explain = TextBox8.Text.Trim();
            prom.SP_ProList = SelectProduct1.PID.ToString();
            // SP_M and SP_P both get the TextBox9 value whatever the method is. Bind later reads
            // back the one that matches SP_Fashion.
            prom.SP_M = prom.SP_P = TextBox9.Text.Trim() != string.Empty ? Convert.ToDecimal(TextBox9.Text.Trim()) : 0;

            return prom;
        }

        private string GetGiftList(ListBox lBox)
        {
            // Joins the item values with commas; items 3 and 7 give "3,7", and an empty list gives
            // "".
            string _list = string.Empty;
            foreach (ListItem li in lBox.Items)
            {
                _list += string.Format("{0},", li.Value);
            }
            return _list.TrimEnd(',');
        }

        /// <summary>
        /// 判断一个字符串是否为合法数字(指[0-9]组成的字符串).
        /// </summary>
        /// <param name="num">字符串.</param>
        public bool isNumeric(string num)
        {
            if (string.IsNullOrEmpty(num))
            {
                return false;
            }
            //定义正则表达式
            Regex reg = new Regex("^[0-9]+$");
            // Only ASCII digits match, with no sign, decimal point or spaces. For example, " 5"
            // fails.
            return reg.IsMatch(num);
        }


        /// <summary>
        /// 从会员等级表中读取所有会员等级信息到CheckBoxList(生成checkbox)
        /// </summary>
        /// <param name="cbli"></param>
        private void InitMember(CheckBoxList cbli, string membList)
        {
            cbli.Items.Clear();
            ListItem item = null;
            List<PelneLor.Model.MemberRand> ls = membBll.GetAll();
            // An empty membList splits into a single empty entry, which never matches, so the
            // first rank ends up selected.
            string[] arr = membList.Split(',');
            bool show = false;
            for (int i = 0; i < ls.Count; i++)
            {
                item = new ListItem();
                string value = ls[i].Rank_ID.ToString();
                item.Value = value;
                item.Text = ls[i].Rank_name;
                for (int j = 0; j < arr.Length; j++)
                {
                    // Each entry is tested before it is trimmed, so an entry with spaces around
                    // it, such as " 2", fails isNumeric and never selects its rank. "2,5" selects
                    // ranks 2 and 5.
                    if (isNumeric(arr[j]))
                    {
                        if (value == arr[j].Trim())
                        {
                            item.Selected = true;
                            show = true;
                        }
                    }
                }
                cbli.Items.Add(item);
                item = null;
            }
            if (!show)
            {
                // When nothing matched, the first rank is ticked. This needs at least one rank
                // row, since Items[0] is indexed.
                cbli.Items[0].Selected = true;
            }


        }
        private string GetRankList(CheckBoxList cbli)
        {
            string rank = string.Empty;
            foreach (ListItem item in cbli.Items)
            {
                // Produces the same comma format that InitMember reads, for example "2,5".
                if (item.Selected) rank += item.Value + ",";
            }

            return rank.TrimEnd(',');
        }
    }
}
