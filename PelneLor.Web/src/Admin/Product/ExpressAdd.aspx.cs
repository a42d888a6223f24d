/*
 * Adds or edits a courier record. The first GET decides the mode from a numeric ID in the query,
 * checks the matching permission and, when editing, loads the record into the form. The mode is
 * kept in ViewState through OpId, so the save button on postback knows whether to insert or
 * update. A generated number is placed in Label1 for new records and replaced by the stored one
 * when editing. CreateModel then copies the trimmed form values and that label into a new model.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using AjaxPro;
using PowerTree;
using System.Text.RegularExpressions;

namespace PelneLor.Web.Admin.Product
{
    public class ExpressAdd : System.Web.UI.Page
    {
        protected TextBox exName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox exFullName;
        protected TextBox exAddr;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox exPhon;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox exPers;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected Label Label1;
        protected Button Button1;
        public PageSet ps;

        PelneLor.BLL.Express bll = new PelneLor.BLL.Express();
        global::Shop.Web.UI.BasePage bp = new global::Shop.Web.UI.BasePage();
        /// <summary>
        /// Reads 0 when nothing has been stored yet, so a fresh page or an ID that failed
        /// validation means add mode.
        /// </summary>
        int OpId//0-添加，大于0-编辑
        {
            get { return ViewState["OpId"] == null ? 0 : (int)ViewState["OpId"]; }
            set { ViewState["OpId"] = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(ExpressAdd));
            if (!Page.IsPostBack)
            {
                setOrderNum(Label1);//设置订单号
                // isNumeric accepts only digits, so "0" also means add mode. A digit string too
                // large for Int32 makes Convert.ToInt32 throw.
                OpId = isNumeric(Request.QueryString["ID"]) ? Convert.ToInt32(Request.QueryString["ID"]) : 0;
                if (OpId > 0)
                {
                    ///设置权限
                    if (!PowerPass.isPass("005002004", PowerTree.PowerPanel.PowerType.添加权限))
                    {
                        bp.PageError("对不起，你没有编辑此项的权限！", "../index.aspx");
                    }
                    Bind(OpId);//编辑
                }
                else
                {
                    if (!PowerPass.isPass("005002002", PowerTree.PowerPanel.PowerType.添加权限))
                    {
                        bp = new global::Shop.Web.UI.BasePage();
                        bp.PageError("对不起，你没有添加此项的权限！", "../index.aspx");
                    }
                }
            }
        }
        //设置编辑数据的绑定
        private void Bind(int id)
        {
            // If no record is found, the form keeps its empty fields and the generated number
            // stays in Label1.
            PelneLor.Model.Express ex = bll.GetModel(id);
            if (ex != null)
            {
                exName.Text = ex.EX_Name;
                exFullName.Text = ex.EX_FullName;
                exAddr.Text = ex.EX_Address;
                exPers.Text = ex.EX_Person;
                exPhon.Text = ex.EX_Phone;
                Label1.Text = ex.EX_NumStr;
            }
           
        }
        /// <summary>
        /// 判断是否是正整数
        /// </summary>
        /// <param name="num">需要判断的字符串</param>
        /// <returns></returns>
        public bool isNumeric(string num)
        {
            if (string.IsNullOrEmpty(num))
                return false;
            // The pattern needs at least one digit and nothing else, so signs, spaces and decimals
            // are rejected. Null and empty input is refused before the regex runs.
            Regex re = new Regex(@"^[0-9]+$");
            return re.IsMatch(num);
        }
            //添加或编辑数据
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (OpId > 0)
            {
                bll.Update(CreateModel(OpId));
                bp.PageRight("快递公司修改成功!<li><a href=\"ExpressAdd.aspx\" class=\"list_link\"><b><font color=\"red\">继续添加</font></b></a>&nbsp;</li>", "ExpressList.aspx");
            }
            else
            {
                bll.Add(CreateModel(OpId));
                bp.PageRight("快递公司添加成功!<li><a href=\"ExpressAdd.aspx\" class=\"list_link\"><b><font color=\"red\">继续添加</font></b></a>&nbsp;</li>", "ExpressList.aspx");
               
            }
        }

        //创建需要操作的模型
        private PelneLor.Model.Express CreateModel(int id)
        {
            PelneLor.Model.Express ex = new PelneLor.Model.Express();
            // On add this is 0; on edit it is the ID held in ViewState.
            ex.EX_Id = id;
            ex.EX_Name = exName.Text.Trim();
            ex.EX_FullName = exFullName.Text.Trim();
            ex.EX_Address = exAddr.Text.Trim();
            ex.EX_Person = exPers.Text.Trim();
            ex.EX_Phone = exPhon.Text.Trim();
            ex.EX_NumStr = Label1.Text.Trim();

            return ex;

        }
        //设置订单绑定
        private void setOrderNum(Label lab)
        {
            // ToFileTime gives the current time as a count of 100-nanosecond intervals, so the
            // number grows with time. Random.Next excludes its upper bound, so the suffix runs
            // from 10000 to 99998, giving text such as YX<ticks>Ram48213.
            string j = System.DateTime.Now.ToFileTime().ToString();

            Random i = new Random();

            lab.Text = string.Format("YX{0}Ram{1}", j, (i.Next(10000, 99999)));
        }
    }
}
