/*
 * Drives a three-step batch edit of products. In step one, Button2 builds a WHERE clause from the
 * search controls and keeps it in ViewState, StartLoad pages the matching products 18 at a time,
 * and idlist can carry ids picked explicitly. In step two, Button1 and then Button3 choose which
 * fields to edit, show their rows and save the choices as flags in ViewState, which Page_Load
 * restores. In step three, Button4 turns the filled controls into a SET list through GetSqlStr. It
 * then runs one UPDATE over the picked ids, or over every id matching the saved filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Shop.Web.UI;
using PelneLor.Common;
using System.Text;

namespace PelneLor.Web.Admin.Product
{
    public class Probat : System.Web.UI.Page
    {
        protected HiddenField idlist;
        protected Panel Panel1;
        protected CheckBoxList CheckBoxList1;
        protected RadioButtonList RadioButtonList1;
        protected CheckBoxList CheckBoxList2;
        protected DropDownList DropDownList5;
        protected DropDownList DropDownList4;
        protected TextBox TextBox2;
        protected Button Button2;
        protected Label wheremsg;
        protected Repeater Productlists;
        protected PelneLor.Web.Admin.Control.PageNavigator PageNavigator1;
        protected Button Button1;
        protected Panel Panel2;
        protected Label Label1;
        protected CheckBoxList CheckBoxList3;
        protected Button Button5;
        protected Button Button3;
        protected Panel Panel3;
        protected Label Label2;
        protected Label Label3;
        protected HtmlTable Pro0;
        protected HtmlTableRow attr1;
        protected TextBox tbAddress;
        protected HiddenField ClassID;
        protected HtmlGenericControl showClassTF;
        protected HtmlTableRow attr2;
        protected DropDownList ddlProU_ID;
        protected HtmlTableRow attr3;
        protected TextBox txtPro_MOdel;
        protected HtmlTableRow attr4;
        protected TextBox txtPro_KeyWord;
        protected HtmlTableRow attr5;
        protected TextBox txtPro_MarketPrice;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected HtmlTableRow showpromethod;
        protected DropDownList ddlSaleType;
        protected TextBox txtPro_ShopPrice;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtPro_IntegralPrice;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected HtmlTableRow attr7;
        protected HtmlTableRow attr8;
        protected TextBox txtPro_VirtualCurrencies;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected HtmlTableRow attr9;
        protected TextBox txtPro_Integral;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected HtmlTableRow attr10;
        protected CheckBoxList cblPro_State;
        protected HtmlTableRow attr11;
        protected TextBox TextBox3;
        protected RegularExpressionValidator RegularExpressionValidator6;
        protected HtmlTableRow attr12;
        protected TextBox TextBox4;
        protected RegularExpressionValidator RegularExpressionValidator7;
        protected HtmlTableRow showproauto;
        protected CustomControls.DatePicker dpDate;
        protected TextBox TextBox5;
        protected RegularExpressionValidator RegularExpressionValidator8;
        protected HtmlTableRow attr15;
        protected CheckBoxList CheckBoxList5;
        protected HtmlTableRow attr16;
        protected CheckBox CheckBox1;
        protected Button Button6;
        protected Button Button4;
        protected Label titleLab;

        /// <summary>
        /// 商品表数据层
        /// </summary>
        PelneLor.BLL.Product BLL = new PelneLor.BLL.Product();
        
        /// <summary>
        /// 要编辑的字段
        /// </summary>
        private bool AllowComment = false, prostate = false, prodesion = false, prounit = false, promethod = false, proauto = false;
        
        /// <summary>
        /// 会员等级价格
        /// </summary>
        public string rankPriceList = "";

        public string pro_Brand_ID = "请选择商品分类";

        /// <summary>
        /// 提供一个where词句
        /// </summary>
        public string strWhere;

        /// <summary>
        /// 查询条件提示
        /// </summary>
        public static string tempstr;

        /// <summary>
        /// 访问数据库
        /// </summary>
        PelneLor.BLL.GetDataTable gdt = new PelneLor.BLL.GetDataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The page-change handler is attached on every request, because event wiring is not
            // kept across postbacks.
            PageNavigator1.OnPageChange += new PelneLor.Web.Admin.Control.PageChangeHandler(PageNavigator1_OnPageChange);

            if (!IsPostBack)
            {
                // First load starts with no filter on page 1 and builds the category select and
                // the unit list once; on postbacks ViewState keeps them.
                strWhere = string.Empty;
                StartLoad(1);
                firstClass(0);
                bindddlProU_ID();
               
            }
            else
            {
                // On postbacks, strWhere and the six edit flags are rebuilt from ViewState; the
                // order of the flags here must match the array that Button3 stores.
                strWhere = Convert.ToString(ViewState["strWhere"]);
                bool[] fields = ViewState["EditFields"] as bool[];
                if (fields != null)
                {
                    prounit = fields[0]; promethod = fields[1]; prostate = fields[2];
                    proauto = fields[3]; prodesion = fields[4]; AllowComment = fields[5];
                }
            }
            // Runs on every request, so rankPriceList is filled whatever the step.
            rankPriceListString();
        }

        #region 商品列表加载
        #region 绑定分页列表
        /// <summary>
        /// Fetches one page of products joined to their unit, with computed label columns.
        /// PutoutName comes from the administrators table when Pro_PutoutTypeId is 0 and from the
        /// user table otherwise.
        /// </summary>
        private void StartLoad(int PageIndex)
        {
            int totalCount = 0;  //总记录数

            int totalPage = 0;   //总页数

            string fleldStr = string.Empty;

            string TableName = " [PelneLor_Product] AS [t0] INNER JOIN [PelneLor_ProUnit] AS [t1] ON [t0].[ProU_ID] = ([t1].[ProU_ID]) ";

            fleldStr = "[t0].[Pro_ID],[t0].[Pro_CID],dbo.get_sub_restr([t0].[Pro_State]) as Pro_reLabel,dbo.get_sub_str([t0].[Pro_Designation]) as Pro_Label,[t0].[Pro_Name], [t0].[Pro_ShopPrice], [t0].[Pro_Stock], [t1].[ProU_Name], PutoutName=case when  [t0].[Pro_PutoutTypeId]=0 then (select Admin_Name from PelneLor_Administrators where Admin_ID=[t0].[Pro_PutoutID]) else (select UserName from PelneLor_UserCommon where UID=[t0].[Pro_PutoutID]) end";

            // Passes 18 rows per page and the current strWhere filter; the totals come back
            // through the out parameters and drive PageNavigator1.
            DataTable dt = BLL.GetPages(fleldStr, TableName, PageIndex, 18, out totalCount, out totalPage, strWhere,"");
            PageNavigator1.PageCount = totalPage;
            PageNavigator1.PageIndex = PageIndex;
            PageNavigator1.RecordCount = totalCount;
            Productlists.DataSource = dt;
            Productlists.DataBind();
        }

        private void PageNavigator1_OnPageChange(object send, int nPageIndex)
        {
            StartLoad(nPageIndex);
        }
        #endregion

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Both the clause and the readable summary start empty, because each helper below
            // appends to them.
            strWhere = string.Empty;
            tempstr = string.Empty;

            // 特殊属性查询SQL 判断
            string TJ1 = "";

            // 特殊属性
            strWhere += string.Format(" [t0].Pro_State like '{0}' ", GetWhereStr(CheckBoxList1));

            // The first clause is never empty, since it holds the Pro_State pattern even when
            // nothing is ticked, so TJ1 is always " and " and joins every later clause.
            if (!string.IsNullOrEmpty(strWhere))
            {
                TJ1 = " and ";
            }

            // Pro_Designation is matched with the same slot pattern as Pro_State, built from
            // CheckBoxList2.
            strWhere += string.Format(" {0} [t0].Pro_Designation like '{1}' ", TJ1, GetWhereStr(CheckBoxList2));

            string strSelectRID;  //Radio组合SQL

            // 销量 SQL
            strSelectRID = string.Empty;

            // Sales condition from the radio list; an empty result adds nothing to the clause.
            strSelectRID = GetWhereStr(RadioButtonList1);

            strWhere += string.IsNullOrEmpty(strSelectRID) ? "" : string.Format(" {0} {1} ", TJ1, strSelectRID);

            // 字段关键字 SQL
            strSelectRID = string.Empty;
            // Keyword condition on the column chosen in DropDownList4.
            strSelectRID = GetWhereStr(DropDownList4, TextBox2);

            strWhere += string.IsNullOrEmpty(strSelectRID) ? "" : string.Format(" {0} {1} ", TJ1, strSelectRID);

            // 商品分类SQL
            strSelectRID = string.Empty;
            // Category condition from DropDownList5.
            strSelectRID = GetWhereStr(DropDownList5);

            strWhere += string.IsNullOrEmpty(strSelectRID) ? "" : string.Format(" {0} {1} ", TJ1, strSelectRID);

            // tempstr gathered the readable text of every chosen condition as the helpers ran; if
            // it is empty, no filter was picked.
            if (tempstr != string.Empty)
            {
                wheremsg.Text = "查询条件" + tempstr;
            }
            else
            {
                wheremsg.Text = "查询条件 <b>全部商品数据</b>";
            }

            // Clearing idlist makes the later steps use this filter instead of any ids picked
            // before.
            idlist.Value = "";
            // Saved so that Page_Load can restore it on later postbacks, where Button3 and Button4
            // read it.
            ViewState["strWhere"] = strWhere;
            StartLoad(1);
        }

        #region 组合搜索语句
        /// <summary>
        /// 组合搜索语句CheckBox
        /// </summary>
        /// <param name="cbList"></param>
        /// <returns></returns>
        private string GetWhereStr(CheckBoxList cbList)
        {
            // Builds a LIKE pattern with one pipe-separated slot per item: a ticked item gives
            // "1|" and an unticked one gives "[0,1]|", a bracket set matching 0, 1 or a comma. For
            // example, three items with only the second ticked give "[0,1]|1|[0,1]|".
            string strWhere1 = "";
            for (int i = 0; i < cbList.Items.Count; i++)
            {
                if (!cbList.Items[i].Selected)
                {
                    strWhere1 += "[0,1]|";
                }
                else
                {
                    tempstr = tempstr + " <b>" + cbList.Items[i].Text + "</b> ";
                    strWhere1 += "1|";
                }
            }
            return strWhere1;
        }

        private string GetWhereStrx(CheckBoxList cbList)
        {
            // Uses the same slot layout as GetWhereStr, but an unticked item gives a literal 0, so
            // the result is a stored value such as "0|1|0|". GetSqlStr writes it into Pro_State
            // and Pro_Designation.
            string strWhere1 = "";
            for (int i = 0; i < cbList.Items.Count; i++)
            {
                if (!cbList.Items[i].Selected)
                {
                    strWhere1 += "0|";
                }
                else
                {
                    tempstr = tempstr + " <b>" + cbList.Items[i].Text + "</b> ";
                    strWhere1 += "1|";
                }
            }
            return strWhere1;
        }

        /// <summary>
        /// 组合搜索语句RadioButtonList
        /// </summary>
        /// <param name="rbtnlist"></param>
        /// <returns></returns>
        private string GetWhereStr(RadioButtonList rbtnlist)
        {
            string strWherer1 = "";
            // Expects an item to be selected. Values other than the three SaleNum cases leave the
            // clause empty.
            switch (rbtnlist.SelectedItem.Value)
            {
                case "SaleNum1":
                    strWherer1 = " [t0].Pro_SaleNum>0 "; break;
                case "SaleNum0":
                    strWherer1 = " [t0].Pro_SaleNum=0 "; break;
                case "SaleNum2":
                    strWherer1 = " [t0].Pro_SaleNum>[t0].Pro_Stock"; break;
            }

            // "-1" adds nothing to the summary text, while every other choice adds its label.
            if (rbtnlist.SelectedItem.Value != "-1")
            {
                tempstr = tempstr + " <b>" + rbtnlist.SelectedItem.Text + "</b> ";
            }

            return strWherer1;
        }

        /// <summary>
        /// 组合搜索语句(参数1、dropDownlist;参数2、tBox)
        /// </summary>
        /// <returns></returns>
        private string GetWhereStr(DropDownList ddList, TextBox tBox)
        {
            if (tBox != null)
            {
                // The test uses the replaceStr result, while the clause uses tBox.Text with its
                // single quotes doubled.
                if (!string.IsNullOrEmpty(WebUtility.replaceStr(tBox.Text)))
                {
                    tempstr = tempstr + " " + ddList.SelectedItem.Text + " 包含：<b>" + tBox.Text + "</b> ";
                    // The selected value is the column suffix: value Name with text abc gives
                    // [t0].Pro_Name like '%abc%'.
                    return string.Format(" [t0].Pro_{0} like '%{1}%' ", ddList.SelectedItem.Value, SqlText(tBox.Text));
                }
            }
            return "";
        }

        /// <summary>
        /// 组合搜索语句(参数1、dropDownlist)
        /// </summary>
        /// <returns></returns>
        private string GetWhereStr(DropDownList ddList)
        {
            // Value "0" means any category; otherwise the id is matched anywhere inside Pro_CID,
            // so 12 gives like '%12%'.
            if (ddList.SelectedItem.Value != "0")
            {
                string strWhereCID = string.Format(" [t0].Pro_CID like '%{0}%' ", ddList.SelectedItem.Value);
                tempstr = tempstr + " 商品分类：<b>" + ddList.SelectedItem.Text + "</b> ";
                return strWhereCID;
            }
            return "";
        }

        #endregion

        #region 全局通用方法
        /// <summary>
        /// 通过分类标签获得字段
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public string className(string classID)
        {
            // Returns the category name for a numeric id. It returns "无" when the id is not a
            // number, when no category matches or when the lookup throws.
            try
            {
                try
                {
                    int i = Convert.ToInt32(classID);
                    PelneLor.BLL.Pro_Categories bcu = new PelneLor.BLL.Pro_Categories();
                    List<PelneLor.Model.Pro_Categories> sltc = bcu.GetId(Convert.ToInt32(classID));
                    if (sltc.Count > 0)
                    {
                        return sltc[0].ProC_CategroiesName;
                    }
                    else
                    {
                        return "无";
                    }
                }
                catch
                {
                    return "无";
                }
            }
            catch
            {
                return "无";
            }
        }
        #endregion
        #endregion

        #region 获得条件
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Moves from step one to step two.
            Panel1.Visible = false;
            Panel2.Visible = true;

            if (idlist.Value != "")
            {
                // Picked ids are shown with their commas turned into spaces: ",3,7," becomes "3
                // 7". Without picked ids, the filter text from wheremsg is shown instead.
                Label1.Text = idlist.Value.Trim(',').Replace(",", " ");
            }
            else
            {
                if (wheremsg.Text.Trim() == "")
                {
                    Label1.Text = "查询条件 <b>全部商品数据</b>";
                }
                else
                {
                    Label1.Text = wheremsg.Text;
                }
            }
            titleLab.Text = "第二步：选择要编辑的公共字段";
        }
        #endregion

        protected void Button3_Click(object sender, EventArgs e)
        {
            string strWhere2 = strWhere;
            // Label2 shows the text that BLL.GetFormentStr returns for the current filter.
            Label2.Text = BLL.GetFormentStr(strWhere2);

            string tempStr = string.Empty;
            foreach (ListItem li2 in CheckBoxList3.Items)
            {
                // Each item value is also the suffix of an attr row id, so the row is shown or
                // hidden to match the tick.
                GetTRowObj(li2.Value, li2.Selected);
                switch (li2.Value)
                {
                    // Items 2, 5, 10, 13, 15 and 16 also set the flags that GetSqlStr checks;
                    // items 5 and 13 additionally reveal their extra input rows.
                    case "2":
                        prounit = li2.Selected;
                        break;
                    case "5":
                        promethod = li2.Selected;
                        showpromethod.Visible = promethod;
                        break;
                    case "10":
                        prostate = li2.Selected;
                        break;
                    case "13":
                        proauto = li2.Selected;
                        showproauto.Visible = proauto;
                        break;
                    case "15":
                        prodesion = li2.Selected;
                        break;
                    case "16":
                        AllowComment = li2.Selected;
                        break;
                    default:
                        break;
                }
            }
            Label3.Text = tempStr;
            // Stored in the order prounit, promethod, prostate, proauto, prodesion, AllowComment,
            // the indices Page_Load reads back.
            ViewState["EditFields"] = new bool[] { prounit, promethod, prostate, proauto, prodesion, AllowComment };

            Panel2.Visible = false;
            Panel3.Visible = true;
            titleLab.Text = "完成了：填写数据并提交修改";
        }

        /// <summary>
        ///  获得Html控件
        /// </summary>
        /// <param name="id"></param>
        private void GetTRowObj(String id, bool bl)
        {
            HtmlTableRow TRow = new HtmlTableRow();
            // Looks up "attr" + id, for example "attr5", under the first child of Pro0; an id with
            // no such row is ignored.
            TRow = (HtmlTableRow)Pro0.Controls[0].FindControl("attr" + id);

            if (TRow != null)
            {
                TRow.Visible = bl;
            }
        }

        #region 会员价格设置
        public void rankPriceListString()
        {
            // Builds one text input per member rank, each named txtPro_RatingDiscount with a
            // default of -1, into the public rankPriceList. With no ranks, the field holds a
            // message instead.
            PelneLor.BLL.MemberRand bll = new PelneLor.BLL.MemberRand();
            List<PelneLor.Model.MemberRand> mb = bll.GetAll();
            if (mb.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<table>");
                foreach (PelneLor.Model.MemberRand m in mb)
                {
                    sb.Append("<tr><td align=\"right\">" + Convert.ToString(m.Rank_name) + "价：</td><td  align=\"left\"><input type=\"text\" value=\"-1\" name=\"txtPro_RatingDiscount\" /></td></tr>");
                }

                sb.Append("</table>");
                rankPriceList = sb.ToString();
            }
            else
            {
                rankPriceList = "您尚未添加会员等级";
            }

        }
        #endregion

        #region 绑定下拉单位
        /// <summary>
        /// 商品单位
        /// </summary>
        /// <returns></returns>
        private void bindddlProU_ID()
        {
            // Fills the unit list from Pro_Unit, or with a single "暂无商品单位" item of value 0 when
            // there are none. Any exception is swallowed and leaves the list as it stood at that
            // point.
            PelneLor.BLL.Pro_Unit bcu = new PelneLor.BLL.Pro_Unit();
            try
            {
                ddlProU_ID.Items.Clear();
                if (bcu.GetAll().Count > 0)
                {
                    ddlProU_ID.DataSource = bcu.GetAll();
                    ddlProU_ID.DataTextField = "ProU_Name";
                    ddlProU_ID.DataValueField = "ProU_ID";
                    ddlProU_ID.DataBind();
                }
                else
                {
                    ListItem l1 = new ListItem();
                    l1.Text = "暂无商品单位";
                    l1.Value = "0";
                    ddlProU_ID.Items.Add(l1);
                    ddlProU_ID.DataBind();
                }
            }
            catch
            { }
        }
        #endregion


        #region 分类SQL条件
        /// <summary>
        /// HTML for the category select, built by firstClass(0) on first load.
        /// </summary>
        protected string StairSelectList;

        /// <summary>
        /// 生成分类下拉列表
        /// </summary>
        /// <param name="CID"></param>
        /// <returns></returns>
        protected void firstClass(int CID)
        {
            // Renders the categories whose ProC_FatherID equals CID as an HTML select in
            // StairSelectList; its onchange calls firstarry and OptionValue with the chosen id.
            PelneLor.BLL.Pro_Categories pc = new PelneLor.BLL.Pro_Categories();

            //一级菜单
            List<PelneLor.Model.Pro_Categories> slt = pc.GetListByColumn("ProC_FatherID", CID);

            System.Text.StringBuilder sbs = new System.Text.StringBuilder();

            sbs.Append("<select id=\"firstClass\" name=\"firstClass\" size=\"18\"  style=\"width:180px\" onchange=\"firstarry(this.value);OptionValue(this.value);\">");
            if (slt.Count > 0)
            {
                foreach (PelneLor.Model.Pro_Categories Mc in slt)
                {
                    List<PelneLor.Model.Pro_Categories> sltc = pc.GetListByColumn("ProC_FatherID", Convert.ToInt32(Mc.ProC_ID));
                    if (sltc.Count > 0)
                    {
                        sbs.Append("<option value=" + Mc.ProC_ID + " >" + Mc.ProC_CategroiesName + "</option>");
                    }
                    else
                    {
                        sbs.Append("<option value=" + Mc.ProC_ID + " >" + Mc.ProC_CategroiesName + "</option>");
                    }
                }
            }
            sbs.Append("</select>");

            this.StairSelectList = sbs.ToString();
        }

        #endregion

        protected void Button5_Click(object sender, EventArgs e)
        {
            // Goes back from step two to step one.
            Panel2.Visible = false;
            Panel1.Visible = true;
            titleLab.Text = "第一步：选择要编辑的商品";

        }

        protected void Button6_Click(object sender, EventArgs e)
        {
            // Goes back from step three to step two; the fields chosen before stay in ViewState.
            Panel2.Visible = true;
            Panel3.Visible = false;
            titleLab.Text = "第二步：选择要编辑的字段";

        }

        #region 生成SQL字符串
        /// <summary>
        /// 是否为数字
        /// </summary>
        private static bool IsNumber(string value)
        {
            // Accepts an optional sign and a decimal point in invariant culture, but no thousands
            // separator, exponent or surrounding spaces. "-12.5" passes, while "1,000" and ""
            // fail; only text that passes is written unquoted into the SQL.
            decimal d;
            return decimal.TryParse(value, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out d);
        }

        /// <summary>
        /// 字符串值转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles single quotes so a value stays inside its quoted literal: O'Neil becomes
            // O''Neil.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 只保留数字编号
        /// </summary>
        private static string FilterIdList(string ids)
        {
            // Keeps only the entries that parse as int and rewrites them in canonical form: " 3,
            // x,07" gives "3,7". Input with no numbers gives an empty string, which Button4 treats
            // as no ids.
            List<string> list = new List<string>();
            foreach (string id in ids.Split(','))
            {
                int n;
                if (int.TryParse(id.Trim(), out n))
                {
                    list.Add(n.ToString());
                }
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// 生成SQL字符串
        /// </summary>
        /// <returns></returns>
        private string GetSqlStr()
        {
            // Each field adds "column=value,", and the final Trim(',') drops the trailing comma.
            // Text and number fields are added whenever they are filled, whatever was chosen in
            // step two; only unit, sale method, state, auto shelving, designation and comment
            // depend on the flags.
            StringBuilder sbSql = new StringBuilder();
            // 库存地区
            if (!string.IsNullOrEmpty(tbAddress.Text.Trim()))
            {
                sbSql.Append(string.Format(" Pro_Area='{0}',", SqlText(tbAddress.Text.Trim())));
            }

            // 商品单位
            if (!string.IsNullOrEmpty(ddlProU_ID.SelectedItem.Value) && prounit)
            {
                // Convert.ToInt32 keeps the unit id numeric in the statement.
                sbSql.Append(string.Format(" ProU_ID={0},", Convert.ToInt32(ddlProU_ID.SelectedItem.Value)));
            }

            // 商品型号
            if (!string.IsNullOrEmpty(txtPro_MOdel.Text.Trim()))
            {
                sbSql.Append(string.Format(" Pro_MOdel='{0}',", SqlText(txtPro_MOdel.Text.Trim())));
            }

            // 关键字
            if (!string.IsNullOrEmpty(txtPro_KeyWord.Text.Trim()))
            {
                sbSql.Append(string.Format(" Pro_KeyWord='{0}',", SqlText(txtPro_KeyWord.Text.Trim())));
            }

            // 市场售价 
            if (IsNumber(txtPro_MarketPrice.Text.Trim()))
            {
                sbSql.Append(string.Format(" Pro_MarketPrice={0},", txtPro_MarketPrice.Text.Trim()));
            }

            // 推销方式
            if (promethod)
            {
                string promethodstr = string.Empty;
                // Sale type 1 sets the shop price, 2 the integral price and 3 both, each only when
                // its box holds a number; any other value adds nothing.
                switch (ddlSaleType.SelectedValue)
                {

                    case "1":
                        if (IsNumber(txtPro_ShopPrice.Text.Trim()))
                        {
                            promethodstr = string.Format(" Pro_ShopPrice={0},", txtPro_ShopPrice.Text.Trim());
                        }
                        break;
                    case "2":
                        if (IsNumber(txtPro_IntegralPrice.Text.Trim()))
                        {
                            promethodstr = string.Format(" Pro_IntegralPrice={0},", txtPro_IntegralPrice.Text.Trim());
                        }
                        break;
                    case "3":
                        if (IsNumber(txtPro_ShopPrice.Text.Trim()))
                        {
                            promethodstr = string.Format(" Pro_ShopPrice={0},", txtPro_ShopPrice.Text.Trim());
                        }
                        if (IsNumber(txtPro_IntegralPrice.Text.Trim()))
                        {
                            promethodstr += string.Format(" Pro_IntegralPrice={0},", txtPro_IntegralPrice.Text.Trim());
                        }
                        break;
                }
                sbSql.Append(promethodstr);
            }

            // (虚拟货币)
            if (IsNumber(txtPro_VirtualCurrencies.Text.Trim()))
            {
                sbSql.Append(string.Format(" Pro_VirtualCurrencies={0},", txtPro_VirtualCurrencies.Text.Trim()));
            }

            // (积分购买)
            if (IsNumber(txtPro_Integral.Text.Trim()))
            {
                sbSql.Append(string.Format(" Pro_Integral={0},", txtPro_Integral.Text.Trim()));
            }

            // 特殊属性
            if (prostate)
            {
                // Writes the slot string from cblPro_State, for example "1|0|", as the new state
                // value.
                sbSql.Append(string.Format(" Pro_State='{0}',", GetWhereStrx(cblPro_State)));
            }

            // 库存限制
            if (IsNumber(TextBox3.Text.Trim()) && TextBox3.Text.Trim() != "1")
            {
                // A stock value of exactly "1" is left out of the update.
                sbSql.Append(string.Format(" Pro_Stock={0},", TextBox3.Text.Trim()));
            }

            // 浏览次数
            if (IsNumber(TextBox4.Text.Trim()))
            {
                sbSql.Append(string.Format(" Pro_onClicks={0},", TextBox4.Text.Trim()));
            }

            // 自动上下架（参数）
            if (proauto)
            {
                // The auto-shelving date and the audit count are written together, and only when
                // TextBox5 is numeric.
                if (IsNumber(TextBox5.Text.Trim()))
                {
                    sbSql.Append(string.Format(" Pro_AutoUp='{0}',", SqlText(Convert.ToString(dpDate.Date))));
                    sbSql.Append(string.Format(" Pro_AuditCount={0},", TextBox5.Text.Trim()));
                }
            }

            // 商品时限
            if (prodesion)
            {
                sbSql.Append(string.Format(" Pro_Designation='{0}',", GetWhereStrx(CheckBoxList5)));
            }

            // 是否允许评论
            if (AllowComment)
            {
                // Stored as 1 or 0 from the checkbox.
                sbSql.Append(string.Format(" Pro_IsAllowComment={0},", CheckBox1.Checked ? "1" : "0"));
            }

            return sbSql.ToString().Trim(',');
        }
        #endregion
        
        protected void Button4_Click(object sender, EventArgs e)
        {

            BasePage basePage = new BasePage();
            string adminerStr = string.Empty;
            string adminerSet = string.Empty;
            string IdList = string.Empty;

            // Builds the SET list first; an empty list means no field was filled.
            adminerSet = GetSqlStr();

            if (string.IsNullOrEmpty(idlist.Value))
            {
                // Without picked ids, the targets are every id that BLL.GetIdListStr returns for
                // the saved filter.
                IdList = BLL.GetIdListStr(strWhere);
            }
            else
            {
                IdList = FilterIdList(idlist.Value.Trim(','));
            }

            // No statement runs when either part is empty, and the page then shows no message at
            // all.
            if (!string.IsNullOrEmpty(adminerSet)&&!string.IsNullOrEmpty(IdList))
            {
                adminerStr = string.Format("update PelneLor_Product set {0} where Pro_ID in({1})", adminerSet, IdList);
            }
            if (!string.IsNullOrEmpty(adminerStr))
            {
                // The boolean from ExecSqlForNoResult picks the message: success, or the error
                // text saying no rows were affected.
                bool bl = gdt.ExecSqlForNoResult(adminerStr);
                if (bl)
                {

                    basePage.PageRight("对商品的批量编辑操作成功!", "../index.aspx");
                }
                else
                {
                    basePage.PageError("對商品的批量编辑没有影响任何行。", "../index.aspx");
                }
            }
        }
    }
}
