/*
 * Returns, as a bare HTML fragment, a form prefilled with one saved consignee contact, but only
 * when that contact belongs to the member in the session. Page_Load reads the linkmanID query
 * value on the first request and writes the fragment straight into the response. GetLinkmanInfo
 * parses the id, loads the record through the business layer, checks ownership against
 * Session["MemberID"] and builds the table. HtmlText encodes every stored value for use inside
 * single-quoted attributes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;

namespace PelneLor.Web.Membercenter.Orders
{
    public partial class getLinkmanList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the initial request writes the fragment; a postback writes nothing.
            if (!Page.IsPostBack)            
            {
                string _LinkmanID = Request.QueryString["linkmanID"];

                // A missing or empty id leaves the response body empty.
                if (!string.IsNullOrEmpty(_LinkmanID))
                {
                    Response.Write(GetLinkmanInfo(_LinkmanID));
                }
            }
        }

        public string GetLinkmanInfo(string linkmanID)
        {
            string returnHtml = string.Empty;
            int _LinkmanID = 0;
            // A non-numeric id keeps _LinkmanID at 0, and 0 is still passed to GetModel.
            if (WebUtility.isNumeric(linkmanID)) _LinkmanID = Convert.ToInt32(linkmanID);

            // With no member in the session the method returns the empty string.
            if (Session["MemberID"] != null)
            {
                BLL.PelneLor_Linkman linkmanBll = new BLL.PelneLor_Linkman();                
                Model.PelneLor_Linkman linkmanModel = linkmanBll.GetModel(_LinkmanID);

                // Owner and session ids are compared as strings, so an int 42 matches a session
                // value "42". A missing record and someone else's record both give the same empty
                // result.
                if (linkmanModel != null && linkmanModel.uUserID.ToString() == Session["MemberID"].ToString())
                {
                    // The contact id goes into the table's value attribute so that client script
                    // can read which contact was loaded.
                    returnHtml = string.Format("<table  name='linkmanInfo' id='linkmanInfo' value='{0}'>", HtmlText(linkmanModel.cConnectId));//增加表格name的属性值，用来记录联系人ID
                    returnHtml += string.Format("<tr align='left' class='title'><th colspan='2'>收货人信息</th></tr>");
                    returnHtml += string.Format("<tr><td width='100'>姓名:</td><td width='467'><input type='text'  name='userName' id='userName' value='{0}'/></td></tr>", HtmlText(linkmanModel.cConnectName));
                    // State, city and county appear once as visible text joined by hyphens and
                    // again in the hidden addr field joined by commas, e.g. "A,B,C".
                    returnHtml += string.Format("<tr><td width='100'>省份:</td><td>{0}-{1}-{2}<input id='addr' name='addr' type='hidden' value='{0},{1},{2}'>   请到<a href='#'>个人资料</a>中修改所在省份！</td></tr>", HtmlText(linkmanModel.state), HtmlText(linkmanModel.city), HtmlText(linkmanModel.county));
                    returnHtml += string.Format("<tr><td width='100'>地址:</td><td><input type='text'  name='userAddr' id='userAddr' value='{0}'/>请保持收货人省份与收货地址一致！</td></tr>", HtmlText(linkmanModel.addr));
                    returnHtml += string.Format("<tr><td width='100'>邮政编码:</td><td><input type='text'  name='userZip' id='userZip' value='{0}'/>查看邮政号码</td></tr>", HtmlText(linkmanModel.zip));
                    returnHtml += string.Format("<tr><td width='100'>联系电话:</td><td><input type='text'  name='userPhone' id='userPhone' value='{0}'/></td></tr>", HtmlText(linkmanModel.cConnectPhone));
                    returnHtml += string.Format("<tr><td width='100'>手机短信:</td><td><input type='text'  name='userMobile' id='userMobile' value='{0}'/></td></tr>", HtmlText(linkmanModel.cMobile));
                    returnHtml += string.Format("<tr><td width='100'>传真:</td><td><input type='text'  name='userFax' id='userFax' value='{0}'/></td></tr>", HtmlText(linkmanModel.cConnectFax));
                    returnHtml += string.Format("<tr><td width='100'>电子信箱:</td><td><input type='text'  name='userEmail' id='userEmail' value='{0}'/></td></tr></table>", HtmlText(linkmanModel.cEmail));  
                }
            }
            return returnHtml;
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string. After HtmlEncode, apostrophes are also
        /// replaced with &amp;#39; because every attribute built here is single-quoted.
        /// </summary>
        private static string HtmlText(object value)
        {
            return HttpUtility.HtmlEncode(Convert.ToString(value)).Replace("'", "&#39;");
        }
    }
}
