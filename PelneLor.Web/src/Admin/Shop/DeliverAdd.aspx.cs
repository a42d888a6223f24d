/*
 * Edits or creates a delivery-method record in the admin shop area. On first load, Page_Load
 * copies the ID query value into ViewState so that later postbacks know they are editing. With an
 * ID it checks the edit permission and fills the form through Bind; without one it checks the add
 * permission. Button1_Click repeats that check, builds a model from the form and calls Update or
 * Add. Up to four weight-range price rows move between the form and the D_BoundPrice string: Bind
 * splits the string into the weightN/priceN boxes and GetPriceList joins the boxes back, and both
 * find the boxes through the same fixed control path.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;
using System.Text.RegularExpressions;
using PowerTree;

namespace PelneLor.Web.Admin.Shop
{
    public partial class DeliverAdd : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer instance shared by Bind for loading and by Button1_Click for Update and
        /// Add.
        /// </summary>
        PelneLor.BLL.PelneLor_Deliver bll = new BLL.PelneLor_Deliver();
        /// <summary>
        /// Used for its PageError and PageRight message-and-redirect helpers.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();

        protected void Page_Load(object sender, EventArgs e)
        {
            //注册ajax类
            AjaxPro.Utility.RegisterTypeForAjax(typeof(DeliverAdd));

            if (!Page.IsPostBack)
            {
                if (Request.QueryString["ID"] != null)
                {
                    // Keeping the ID in ViewState preserves edit mode across the Button1 postback,
                    // because Button1_Click reads ViewState rather than the query string.
                    ViewState["ID"] = Request.QueryString["ID"];  // 修改定位

                }
                if (ViewState["ID"] != null)
                {
                    // Edit mode is gated by the edit permission code; add mode below is gated by
                    // the add permission code.
                    if (!PowerPass.isPass("005001004", PowerTree.PowerPanel.PowerType.Edit))
                    {
                        //没有权限的跳转
                        bp.PageError("对不起，你没有编辑此项的权限！", "../index.aspx");
                    }
                    // A non-numeric ID value makes Convert.ToInt32 throw FormatException here.
                    Bind(Convert.ToInt32(ViewState["ID"]));
                }
                else
                {//添加
                    if (!PowerPass.isPass("005001002", PowerTree.PowerPanel.PowerType.Add))
                    {
                        //没有权限的跳转
                        bp.PageError("对不起，你没有添加的权限！", "../index.aspx");
                    }
                }
            }
        }

        #region 修改信息绑定
        /// <summary>
        /// Loads the record and copies its fields into the form; when GetModel returns null the
        /// form stays empty.
        /// </summary>
        private void Bind(int id)
        {
            PelneLor.Model.PelneLor_Deliver de = bll.GetModel(id);
            if (de != null)
            {
                this.DeliverName.Text = de.D_Name;
                this.PromName0.Text = de.D_InceptPrice.ToString();
                this.PromName1.Text = de.D_InceptWeight.ToString();
                this.PromName2.Text = de.D_AddPriceLadder.ToString();
                this.PromName3.Text = de.D_AddWeightLadder.ToString();
                // The integer flags map to check boxes, where any value above zero counts as
                // checked.
                this.CheckBox1.Checked = (de.D_ArrivePay > 0) ? true : false;
                this.CheckBox2.Checked = (de.D_IsSpecial > 0) ? true : false;
                this.CheckBox3.Checked = (de.D_IsUsed > 0) ? true : false;
                this.TextBox9.Text = de.D_Description;
                if (!string.IsNullOrEmpty(de.D_BoundPrice))
                {
                    // D_BoundPrice holds rows separated by ';', each in the form 'from,to|price'
                    // as GetPriceList writes them; for example, '0,5|10;5,10|18' gives the rows
                    // '0,5|10' and '5,10|18'.
                    string[] rows = de.D_BoundPrice.Split(';');
                    // At most four rows are read, matching the four rows of boxes on the form.
                    for (int j = 0; j < rows.Length && j < 4; j++)
                    {
                        // Splitting on both ',' and '|' gives [from, to, price]; a row with fewer
                        // than three parts is skipped.
                        string[] parts = rows[j].Split(new char[] { ',', '|' });
                        if (parts.Length < 3) continue;
                        // Row j fills weight(2j+1), weight(2j+2) and price(2j+1); for j = 1 these
                        // are weight3, weight4 and price3.
                        setTextBoxValue(String.Format("weight{0}", 2 * j + 1), parts[0]);
                        setTextBoxValue(String.Format("weight{0}", 2 * j + 2), parts[1]);
                        setTextBoxValue(String.Format("price{0}", 2 * j + 1), parts[2]);
                    }
                }
            }

        }

        private void setTextBoxValue(string tbName, string value)
        {
            // Finds the box by name under the index path Controls[0].Controls[3].Controls[3],
            // which must match the page's control tree; getTextBoxValue uses the same path. A name
            // that is not found is ignored.
            TextBox tbTemp = (TextBox)this.Page.Controls[0].Controls[3].Controls[3].FindControl(tbName);
            if (tbTemp != null) tbTemp.Text = value;
        }
        #endregion

        #region 添加数据
        /// <summary>
        /// The permission check is repeated here because a postback reaches this handler without
        /// passing through Page_Load's first-load branch.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (ViewState["ID"] != null)
            {
                if (!PowerPass.isPass("005001004", PowerTree.PowerPanel.PowerType.Edit))
                {
                    bp.PageError("对不起，你没有编辑此项的权限！", "../index.aspx");
                    return;
                }
            }
            else if (!PowerPass.isPass("005001002", PowerTree.PowerPanel.PowerType.Add))
            {
                bp.PageError("对不起，你没有添加的权限！", "../index.aspx");
                return;
            }
            PelneLor.Model.PelneLor_Deliver Def = new PelneLor.Model.PelneLor_Deliver();
            Def.D_Name = PelneLor.Common.WebUtility.replaceStr(DeliverName.Text.Trim());
            if (!WebUtility.isDecimal(PromName1.Text)) { }
            // Convert.ToDecimal throws FormatException on text that is not a number, so these
            // fields have to pass the page's validators first.
            Def.D_InceptPrice = Convert.ToDecimal(PromName0.Text.Trim());
            Def.D_InceptWeight = Convert.ToDecimal(PromName1.Text.Trim());
            Def.D_AddPriceLadder = Convert.ToDecimal(PromName2.Text.Trim());
            Def.D_AddWeightLadder = Convert.ToDecimal(PromName3.Text.Trim());
            // Rebuilds the price-range string from the weight and price boxes.
            Def.D_BoundPrice = GetPriceList();
            // Each check box is stored as 1 or 0, the reverse of the mapping in Bind.
            Def.D_ArrivePay = CheckBox1.Checked ? 1 : 0;
            Def.D_IsSpecial = CheckBox2.Checked ? 1 : 0;
            Def.D_IsUsed = CheckBox3.Checked ? 1 : 0;
            Def.D_Description = PelneLor.Common.WebUtility.replaceStr(TextBox9.Text.Trim());

            if (ViewState["ID"] != null)
            {
                PelneLor.BLL.PelneLor_Deliver bl = new BLL.PelneLor_Deliver();
                string strWhere = " D_ID = " + Convert.ToInt32(ViewState["ID"]) + " ";
                List<PelneLor.Model.PelneLor_Deliver> y1 = bl.GetList(strWhere);//先找出修改前的模型

                // Update finds the record through the D_ID taken from ViewState.
                Def.D_ID = Convert.ToInt32(ViewState["ID"]);
                bll.Update(Def);
                bp.PageRight("送货方式修改成功!<li><a href=\"DeliverAdd.aspx\" class=\"list_link\"><b><font color=\"red\">继续添加</font></b></a>&nbsp;</li>", "DeliverList.aspx");
            }
            else
            {
                // A new record stores the current administrator's ID as PutoutID and sets
                // PutoutTyID to 0.
                Def.PutoutID = PowerTree.AdministrorManager.Get().AdminID;
                Def.PutoutTyID = 0;
                bll.Add(Def);
                bp.PageRight("送货方式添加成功!<li><a href=\"DeliverAdd.aspx\" class=\"list_link\"><b><font color=\"red\">继续添加</font></b></a>&nbsp;</li>", "DeliverList.aspx");
            }
        }
        #endregion

        #region 表定义数据拼接
        /// <summary>
        /// 表定义数据拼接
        /// </summary>
        /// <returns></returns>
        private string GetPriceList()
        {
            string returnString = string.Empty;
            // i takes the values 1, 3, 5 and 7, so each pass reads weight i, weight i+1 and price
            // i, the four rows that Bind fills. A row is kept only when all three boxes hold
            // digit-only text. For example, rows (0,5,10) and (5,10,18) with the other rows blank
            // give '0,5|10;5,10|18'.
            for (int i = 1; i < 8; i += 2)
            {
                string weight = getTextBoxValue(String.Format("weight{0}", i));
                string weight2 = getTextBoxValue(String.Format("weight{0}", i + 1));
                string price = getTextBoxValue(String.Format("price{0}", i));
                if (!string.IsNullOrEmpty(weight) && !string.IsNullOrEmpty(weight2) && !string.IsNullOrEmpty(price))
                {
                    returnString += String.Format("{0},{1}|{2};", weight, weight2, price);
                }
            }
            // The trailing ';' is trimmed; if every row is blank the result is an empty string.
            return returnString.TrimEnd(';');
        }
        /// <summary>
        /// 获取输入框的存值
        /// </summary>
        /// <param name="tbName"></param>
        /// <returns></returns>
        private string getTextBoxValue(string tbName)
        {
            string result = string.Empty;
            TextBox tbTemp = (TextBox)this.Page.Controls[0].Controls[3].Controls[3].FindControl(tbName);//找到输入框
            if (tbTemp != null)
            {
                result = tbTemp.Text.Trim();
                // Text that is not all digits, such as '2.5' or '-1', becomes empty, which drops
                // the whole row in GetPriceList.
                if (!isNumeric(result)) result = "";
            }
            return result;
        }
        /// <summary>
        /// 看是否是数字类型的数据
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public Boolean isNumeric(String num)
        {
            if (String.IsNullOrEmpty(num))
                return false;
            // Accepts only a string of one or more digits 0 to 9; null or empty input is rejected
            // before the regex runs.
            Regex objNotNumberPattern = new Regex("^[0-9]+$");
            return objNotNumberPattern.IsMatch(num);
        }
        #endregion
    }
}
