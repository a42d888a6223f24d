/*
 * Backs the short-message compose page. Page_Load writes the template, then on first load fills
 * the public fields strsjr, strxxzt and strxxrl, and registers a startup call to StrAdd(). Those
 * fields come from a message named by Pro_ID that the session member owns or sent. For type=hf or
 * type=zf they come instead from the message whose id MessageLook left in Session["idxd"]. The
 * AjaxPro method fs creates one message for each comma-separated recipient that resolves to a user
 * and records the delivered and undelivered names in session. The method bc stores a single record
 * addressed to the raw recipient string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using System.Data.SqlClient;
using PelneLor.Common;
using PelneLor.TemplateAction;
using System.Collections.Generic;
using PelneLor.Model;

namespace PelneLor.Web.Membercenter
{
    public class Shortnews : System.Web.UI.Page
    {

        /// <summary>
        /// All three stay null when no pre-fill branch below applies.
        /// </summary>
        public string strsjr;
        public string strxxzt;
        public string strxxrl;
        protected HtmlHead Head1;
        protected HtmlForm form1;

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            //Ajax注册
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Shortnews));

            // The template is written before the pre-fill steps below run.
            Response.Write(TemplateDo.GetAnalysisContent(7, 11));
            if (!IsPostBack)
            {
                BLL.Shortnews gi = new BLL.Shortnews();
                if (Request["Pro_ID"] != null)
                {

                    List<PelneLor.Model.Shortnews> listif = gi.GetId(Convert.ToInt32(Request["Pro_ID"]));
                    // Pre-fill happens only when the message's member id matches the session
                    // member or its sender matches the session name.
                    if (listif.Count > 0 && (listif[0].NM_MemberID == Convert.ToInt32(Session["MemberID"]) || listif[0].NM_Addresser == Convert.ToString(Session["MemberName"])))
                    {
                        strsjr = listif[0].NM_Consignee;
                        strxxzt = listif[0].NM_Headline;
                        strxxrl = listif[0].NM_Text;
                    }

                }
                // Reply: the recipient becomes the original sender, the subject gets a prefix, and
                // the old body is quoted after a separator with its send time. A missing
                // Session["idxd"] makes ToString throw here.
                if (Request["type"] == "hf")
                {
                    List<PelneLor.Model.Shortnews> listif = gi.GetId(Convert.ToInt32(Session["idxd"].ToString()));
                    strsjr = listif[0].NM_Addresser;
                    strxxzt = "(回复)" + listif[0].NM_Headline;
                    strxxrl = "===========" + listif[0].NM_SendoutTime + "来信中写道===========" + listif[0].NM_Text;

                }


                // Forward: keeps the subject and the quoted body but leaves the recipient empty.
                if (Request["type"] == "zf")
                {
                    List<PelneLor.Model.Shortnews> listif = gi.GetId(Convert.ToInt32(Session["idxd"].ToString()));

                    strxxzt = listif[0].NM_Headline;
                    strxxrl = "===========" + listif[0].NM_SendoutTime + "来信中写道===========" + listif[0].NM_Text;

                }
                //使用RegisterStartupScript方法
                string strScript = "<script language='javascript'>StrAdd();</script>";
                // Registers the StrAdd() call under the buttonclick key.
                if (!this.IsClientScriptBlockRegistered("buttonclick"))
                {
                    this.RegisterStartupScript("buttonclick", strScript);
                }
            }



           
        }
        #endregion
        #region 发送按钮

        /// <summary>
        /// 发送按钮
        /// </summary>
        /// 

        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.ReadWrite)]
        public string fs(string strsjrh, string strxxzth, string strxxrlh)
        {
            BLL.MemberInfo bll = new BLL.MemberInfo();
            PelneLor.BLL.UserCommon pcbll = new PelneLor.BLL.UserCommon();
            List<PelneLor.Model.UserCommon> pcmodel = null;
            PelneLor.BLL.Shortnews gi = new PelneLor.BLL.Shortnews();
            PelneLor.Model.Shortnews news = new PelneLor.Model.Shortnews();
            // This starts as the sender but is overwritten with each recipient's UID inside the
            // loop before Create.
            news.NM_MemberID = Convert.ToInt32(Session["MemberID"]);
            news.NM_Addresser = Session["MemberName"].ToString();
            // Only the time-of-day string is taken, so converting it back gives today's date with
            // that time and no fractions of a second.
            news.NM_SendoutTime = Convert.ToDateTime(DateTime.Now.ToLongTimeString());
            news.NM_Read = 0;
            news.NM_Headline = strxxzth;
            news.NM_Text = strxxrlh;
            // Reset to 2 for each recipient inside the loop as well.
            news.NM_Appearance = 2;



            string[] strarry;
            // Recipients are comma-separated user names with no trimming, so "a, b" looks up "a"
            // and " b".
            strarry = strsjrh.Split(',');

            int count = strarry.Length;
            string strdm;
            string strcg;
            strdm = "";
            strcg = "";


            // The same news object is reused for every recipient, so each Create gets the field
            // values set on it at that moment.
            for (int i = 0; i < count;i++)
            {
                news.NM_Consignee="";
                news.NM_Appearance = 2;
                string strname = strarry[i].ToString();
                news.NM_Consignee = strarry[i].ToString();
                pcmodel = pcbll.GetListByColumn("UserName", strname);
                int pc = 0;
                // A name counts as delivered only when the lookup returns a row whose UID is
                // positive; 0 marks it as not found.
                if (pcmodel.Count > 0)
                {
                    pc = pcmodel[0].UID;
                }

                if (pc > 0)
                {
                    news.NM_MemberID = pc;
                    gi.Create(news);

                    string cg = strarry[i].ToString();
                    // Builds a comma-joined list of delivered names; the empty check handles a
                    // first success after earlier failures. For example, "x,bob,ann" with x
                    // unknown gives strcg "bob,ann" and strdm "x".
                    if (i == 0)
                    {
                        strcg = cg;
                    }
                    else
                    {
                        if (strcg == "")
                        {
                            strcg = cg;
                        }
                        else
                        {
                            strcg = strcg + "," + cg;
                        }

                    }
                }
                else
                {
                    // Collects undelivered names with the same joining rule.
                    string cg = strarry[i].ToString();
                    if (i == 0)
                    {
                        strdm = cg;
                    }
                    else
                    {
                        if (strdm == "")
                        {
                            strdm = cg;
                        }
                        else
                        {
                            strdm = strdm + "," + cg;
                        }
                    }
                }

                pcmodel = null;
            }
            // Results go back through session rather than the return value, which is always
            // "good"; this is why the method asks for ReadWrite session access.
            Session["strdm"] = strdm;
            Session["strcg"] = strcg;

           

            return "good";
        }
        #endregion

        #region 保存按钮

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// 
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string bc(string strsjrh, string strxxzth, string strxxrlh)
        {

            PelneLor.BLL.Shortnews gi = new PelneLor.BLL.Shortnews();
            PelneLor.Model.Shortnews news = new PelneLor.Model.Shortnews();
            news.NM_MemberID = Convert.ToInt32(Session["MemberID"]);
            news.NM_Addresser = Session["MemberName"].ToString();
            // Names are not resolved here: the whole comma string is stored as one consignee, and
            // NM_MemberID stays the sender.
            news.NM_Consignee = strsjrh;
            news.NM_SendoutTime = Convert.ToDateTime(DateTime.Now.ToLongTimeString());
            // Stored with NM_Appearance 0, where fs uses 2.
            news.NM_Appearance = 0;
            news.NM_Read = 0;
            news.NM_Headline = strxxzth;
            news.NM_Text = strxxrlh;
            gi.Create(news);


            return "good";
        }
        #endregion

    }
}
