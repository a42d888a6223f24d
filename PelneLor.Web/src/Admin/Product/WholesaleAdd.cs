/*
 * Admin page for adding or editing a wholesale entry: a product picked in SelectProduct1, the
 * member ranks it applies to, an enabled flag, and quantity and price tiers. The ID query value
 * sets the mode: when it is positive, Page_Load checks the edit permission and loads the record
 * through Bind, otherwise it checks the add permission. Tiers are stored in WS_RankPriceList as
 * "quantity,price" pairs joined by "|", and ranks in WS_UserRank as comma-joined rank ids. Bind
 * splits those strings back into the form, and Button1_Click rebuilds them from the text boxes and
 * extra posted fields before calling Amend or Create.
 */
using System;
using System.Collections.Generic;
using System.Web;
using PelneLor.Model;
using PelneLor.BLL;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using PowerTree;
using System.Text.RegularExpressions;
using AjaxPro;


namespace PelneLor.Web.Admin.Product
{
    public class WholesaleAdd : System.Web.UI.Page
    {
        protected PelneLor.Web.Admin.Control.SelectProduct SelectProduct1;
        protected Label lbSelPro;
        protected CheckBoxList CheckBoxList1;
        protected TextBox txtsl;
        protected TextBox txtjg;
        protected CheckBox CheckBox1;
        protected Button Button1;

        PelneLor.BLL.Wholesale bll = new PelneLor.BLL.Wholesale();
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        /// <summary>
        /// WS_ID
        /// </summary>
        private int OpId = 0;
        PelneLor.BLL.MemberRand memberBll = new PelneLor.BLL.MemberRand();

        protected void Page_Load(object sender, EventArgs e)
        {
            SelectProduct1.DsType = "9";
            txtjg.Attributes.Add("onblur", "checkIsNum(this)");
            txtsl.Attributes.Add("onblur", "checkIsNum(this)");
            // The client click returns the result of add2(), so a false result stops the postback.
            Button1.Attributes["onclick"] = "return add2()";

            AjaxPro.Utility.RegisterTypeForAjax(typeof(WholesaleAdd));

            // A missing or empty ID means add mode (0), and a non-numeric ID makes Convert.ToInt32
            // throw. OpId is read on every request because Button1_Click uses it to choose between
            // Amend and Create.
            OpId = string.IsNullOrEmpty(Request.QueryString["ID"]) ? 0 : Convert.ToInt32(Request.QueryString["ID"]);
            if (!this.Page.IsPostBack)
            {
                // Ranks are first listed with no stored selection, which ticks the first rank; in
                // edit mode Bind lists them again with the saved selection.
                InitMember(CheckBoxList1, "");
                if (OpId > 0)
                {
                    if (!PowerTree.PowerPass.isPass("002004004", PowerTree.PowerPanel.PowerType.apd))
                    {
                        bp.PageError("对不起，你没有修改批发项的权限！", "../index.aspx");
                    }
                    Bind(OpId);
                }
                else
                {
                    if (!PowerTree.PowerPass.isPass("002004002", PowerTree.PowerPanel.PowerType.add))
                    {
                        bp.PageError("对不起，你没有添加批发项的权限！", "../index.aspx");
                    }

                }
            }
        }

        /// <summary>
        /// Rebuilds the list from every rank and ticks each rank whose id equals a numeric entry of
        /// membList, so "2,5" ticks ranks 2 and 5. An empty membList splits into one empty piece
        /// that fails isNumeric, so the first rank is ticked instead, which needs at least one rank
        /// to exist.
        /// </summary>
        private void InitMember(CheckBoxList cbli, string membList)
        {
            cbli.Items.Clear();
            ListItem li = null;
            List<PelneLor.Model.MemberRand> listMem = memberBll.GetAll();
            string[] strlist = membList.Split(',');
            bool f = false;

            for (int i = 0; i < listMem.Count; i++)
            {
                li = new ListItem();
                string Id = listMem[i].Rank_ID.ToString();
                li.Value = Id;
                li.Text = listMem[i].Rank_name;
                for (int j = 0; j < strlist.Length; j++)
                {
                    if (isNumeric(strlist[j]))
                    {
                        if (Id == strlist[j].Trim())
                        {
                            li.Selected = true;
                            f = true;
                        }
                    }
                }
                cbli.Items.Add(li);
                li = null;
            }
            if (!f)
            {
                cbli.Items[0].Selected = true;
            }
        }

        private void Bind(int id)
        {
            // Each record returned for the id overwrites the form, so with several records the
            // last one wins.
            foreach (PelneLor.Model.Wholesale wholesale in bll.GetById(id))
            {
                SelectProduct1.PID = wholesale.WS_ProID;
                InitMember(CheckBoxList1, wholesale.WS_UserRank);
                if (wholesale.WS_RankPriceList != string.Empty)
                {
                    // Example: "10,5.5|20,5" gives strid 2, and its first pair puts 10 in txtsl
                    // and 5.5 in txtjg. The public fields StrCountPrice and strid keep the full
                    // list and the pair count.
                    StrCountPrice = wholesale.WS_RankPriceList;
                    string[] strlist = StrCountPrice.Split('|');
                    strid = strlist.Length;
                    string[] text = strlist[0].Split(',');
                    txtsl.Text = text[0].ToString();
                    txtjg.Text = text[1].ToString();
                    string strscript = "<script language='javascript'>StrAdd1();</script>";
                    if (!this.IsClientScriptBlockRegistered("buttonclick"))
                    {
                        RegisterStartupScript("buttonclick", strscript);
                    }
                }
            }
        }

        public string StrCountPrice;
        public int strid;
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Without a chosen product only the message is set, and nothing is saved.
            if (this.SelectProduct1.PName.Trim() == string.Empty)
            {
                lbSelPro.Text = " * 请选择产品！";
            }
            //执行添加修改操作
            else
            {
                //获取数量和价格
                string wsl = this.txtsl.Text;   //购买数量
                string wjg = this.txtjg.Text;   //显示价格
                string strountPrice = string.Empty;     //保存数量和价格的字符串变量
                // The first pair always comes from the two text boxes without any check. Extra
                // pairs come from the posted txtwsl and txtwjg values, which arrive comma-joined
                // when several fields share a name.
                strountPrice = string.Format("{0},{1}|", wsl, wjg);
                string txtwsl = Request.Params["txtwsl"];
                string txtwjg = Request.Params["txtwjg"];
                //如果购买数量和显示价格都不为空，则一起提交
                if (!string.IsNullOrEmpty(txtwsl) && !string.IsNullOrEmpty(txtwjg))
                {
                    string[] intWhole = txtwsl.Split(',');      //购买数量集合
                    string[] intPriceWhole = txtwjg.Split(',');     //显示价格集合
                    // Pairs are matched by position and kept only if both parts are non-empty and
                    // numeric as typed. A value with surrounding spaces fails isNumeric and its
                    // pair is dropped, so the later Trim never changes a kept value.
                    for (int i = 0; i < intWhole.Length; i++)
                    {
                        //判断数量是否为空
                        //此功能为遍历数量集合，判断数量不为空
                        if (!string.IsNullOrEmpty(intWhole[i]))
                        {
                            //判断价格是否为空
                            if (!string.IsNullOrEmpty(intPriceWhole[i]))
                            {
                                //判断数量和价格是否均为数值型
                                if (isNumeric(intWhole[i]) && isNumeric(intPriceWhole[i]))
                                {
                                    //将数量和价格以字符串形式保存变量，数量和价格间以‘，’隔开，数量价格组间以‘|’隔开
                                    strountPrice += string.Format("{0},{1}|", intWhole[i].Trim(), intPriceWhole[i].Trim());
                                }
                            }
                        }
                    }
                }
                PelneLor.Model.Wholesale model = new PelneLor.Model.Wholesale();
                model.WS_ID =OpId;
                // Convert.ToInt32 of a bool stores 1 when the box is checked and 0 otherwise.
                model.WS_IsUse = Convert.ToInt32(CheckBox1.Checked);
                model.WS_ProID = this.SelectProduct1.PID;
                // Worked example: boxes 10 and 5.5 with posted "20,30" and "5,x" build
                // "10,5.5|20,5|", and trimming the final | stores "10,5.5|20,5".
                model.WS_RankPriceList = strountPrice.TrimEnd(new char[] { '|' });
                model.WS_UserRank = GetRankList(CheckBoxList1);


                // Only a positive result leads to the success page; a zero result leaves the form
                // on screen with no message.
                if (OpId > 0)
                {
                    if (bll.Amend(model) > 0)
                    {
                        bp.PageRight("批发商品修改成功。", "WholesaleList.aspx");
                    }
                }
                else
                {
                    if (bll.Create(model) > 0)
                    {
                        bp.PageRight("批发商品添加成功。<li><a href='WholesaleAdd.aspx'>继续添加批发商品</a></li>", "WholesaleList.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Ticked values are joined by commas, so ranks 1 and 3 give "1,3"; nothing ticked gives an
        /// empty string.
        /// </summary>
        private string GetRankList(CheckBoxList cbli)
        {
            string strList = string.Empty;
            foreach (ListItem li in cbli.Items)
            {
                if (li.Selected) strList += li.Value + ",";
            }
            return strList.TrimEnd(',');
        }
        #region 判断一个字符串是否为合法数字(指示小数点)
        /// <summary>  
        /// 判断一个字符串是否为合法数字(指示小数点)  
        /// </summary>  
        /// <param name="num">数字</param>  
        /// <returns>合法 返回true,不合法返回false</returns>  
        public bool isNumeric(string num)
        {
            // Accepts digits with an optional fractional part: "5" and "5.25" pass, while ".5",
            // "5.", "-1" and the empty string fail.
            if (num.Length == 0)
            {
                return false;
            }

            Regex reg1 = new Regex(@"^[0-9]+(\.[0-9]+)?$");
            return reg1.IsMatch(num);
        }
        #endregion

    }
}
