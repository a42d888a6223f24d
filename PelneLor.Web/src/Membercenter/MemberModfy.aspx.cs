/*
 * Saves a signed-in member's profile edits on the first load of the page. The session MemberID
 * selects the member, getUpModel copies submitted values onto the loaded record, and Amend writes
 * it back before a success alert is shown. Visitors without a MemberID in session are redirected
 * to the default page before any lookup. Because Request.Params is read, values may come from the
 * query string, form fields, cookies or server variables.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter {
    public partial class MemberModfy : System.Web.UI.Page {
        /// <summary>
        /// One business-layer instance per page request, used for both the lookup and the update.
        /// </summary>
        private PelneLor.BLL.MemberInfo bll = new PelneLor.BLL.MemberInfo();
        /// <summary>
        /// Stays 0 until Page_Load reads MemberID from session.
        /// </summary>
        private int userId = 0;

        protected void Page_Load(object sender, EventArgs e) {
            // Response.Redirect ends the response by default, so a missing or empty MemberID never
            // reaches the lookup below.
            if (Session["MemberID"] == null) {
                Response.Redirect("../Default.aspx");
            }
            else {
                if (string.IsNullOrEmpty(Session["MemberID"].ToString())) {
                    // Clearing the empty value makes later requests take the null branch directly.
                    Session["MemberID"] = null;
                    Response.Redirect("../Default.aspx");
                }
                else {
                    // Convert.ToInt32 throws if MemberID holds text that is not a number.
                    userId = Convert.ToInt32(Session["MemberID"]);
                }
            }
            // The update runs on every non-postback load rather than on a button click, so
            // requesting the page with the parameters is what saves them.
            if (!this.Page.IsPostBack) {
                List<PelneLor.Model.MemberInfo> model = bll.GetListByColumn("UID", userId);
                PelneLor.Model.MemberInfo mi = new PelneLor.Model.MemberInfo();
                // When no member row has this UID, nothing is saved and no message is shown.
                if (model != null && model.Count > 0) {
                    mi = getUpModel(model[0]);
                    try {
                        // Amend receives the whole loaded record, so fields the request left empty
                        // keep the values just read.
                        bll.Amend(mi);
                        alert.show("个人信息修改成功！");
                    }
                    catch (Exception ex) {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites fields of the given record in place and returns that same object. A text
        /// field keeps its stored value when its parameter is empty or only whitespace.
        /// </summary>
        private PelneLor.Model.MemberInfo getUpModel(PelneLor.Model.MemberInfo mi) {
            // If any parameter is absent, Trim on its null value throws. The empty catch below
            // then returns the record with only the fields set before that point, so every name
            // has to be sent, even when blank.
            try {

                // Each value is trimmed and passed through WebUtility.replaceStr before
                // assignment. Parameter names do not always match field names: cTitle fills
                // cPrefixal, cLittleSmart fills cPHSNumber and iJG fills pAH.
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cTrueName"].Trim())))
                    mi.cTrueName = PelneLor.Common.WebUtility.replaceStr(Request.Params["cTrueName"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cTitle"].Trim())))
                    mi.cPrefixal = PelneLor.Common.WebUtility.replaceStr(Request.Params["cTitle"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cCommAddr"].Trim())))
                    mi.cAddrInfo = PelneLor.Common.WebUtility.replaceStr(Request.Params["cCommAddr"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cOfficePhone"].Trim())))
                    mi.cOfficePhone = PelneLor.Common.WebUtility.replaceStr(Request.Params["cOfficePhone"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cHomePhoen"].Trim())))
                    mi.cHomePhone = PelneLor.Common.WebUtility.replaceStr(Request.Params["cHomePhoen"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cMobilePhone"].Trim())))
                    mi.cMobilePhone = PelneLor.Common.WebUtility.replaceStr(Request.Params["cMobilePhone"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cFaxPhone"].Trim())))
                    mi.cFaxNumber = PelneLor.Common.WebUtility.replaceStr(Request.Params["cFaxPhone"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cLittleSmart"].Trim())))
                    mi.cPHSNumber = PelneLor.Common.WebUtility.replaceStr(Request.Params["cLittleSmart"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cHomePage"].Trim())))
                    mi.cPersonIndex = PelneLor.Common.WebUtility.replaceStr(Request.Params["cHomePage"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cQQNumber"].Trim())))
                    mi.cQQNumber = PelneLor.Common.WebUtility.replaceStr(Request.Params["cQQNumber"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cMSNNumber"].Trim())))
                    mi.cMSNNumber = PelneLor.Common.WebUtility.replaceStr(Request.Params["cMSNNumber"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cICQNumber"].Trim())))
                    mi.cICQNumber = PelneLor.Common.WebUtility.replaceStr(Request.Params["cICQNumber"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["cUCNumber"].Trim())))
                    mi.cUCNumber = PelneLor.Common.WebUtility.replaceStr(Request.Params["cUCNumber"].Trim());
                // The papers type is read from a parameter named SelectedItem.
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["SelectedItem"].Trim())))
                    mi.pPapersType = PelneLor.Common.WebUtility.replaceStr(Request.Params["SelectedItem"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["iPaperNumber"].Trim())))
                    mi.pPapersNumber = PelneLor.Common.WebUtility.replaceStr(Request.Params["iPaperNumber"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["iJG"].Trim())))
                    mi.pAH = PelneLor.Common.WebUtility.replaceStr(Request.Params["iJG"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["iNation"].Trim())))
                    mi.pNation = PelneLor.Common.WebUtility.replaceStr(Request.Params["iNation"].Trim());

                // Sex and marriage are always overwritten, with 0 whenever isNumeric rejects the
                // value. Unlike the text fields, they are read untrimmed and not passed through
                // replaceStr.
                mi.pSex = PelneLor.Common.WebUtility.isNumeric(Request.Params["sex"]) ? Convert.ToInt32(Request.Params["sex"]) : 0;
                mi.pMarriage = PelneLor.Common.WebUtility.isNumeric(Request.Params["iMarr"]) ? Convert.ToInt32(Request.Params["iMarr"]) : 0;

                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["iStudy"].Trim())))
                    mi.pEB = PelneLor.Common.WebUtility.replaceStr(Request.Params["iStudy"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["iSchool"].Trim())))
                    mi.pNos = PelneLor.Common.WebUtility.replaceStr(Request.Params["iSchool"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["iLive"].Trim())))
                    mi.pLaH = PelneLor.Common.WebUtility.replaceStr(Request.Params["iLive"].Trim());

                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["iCulture"].Trim())))
                    mi.pCaH = PelneLor.Common.WebUtility.replaceStr(Request.Params["iCulture"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["iFun"].Trim())))
                    mi.pEaL = PelneLor.Common.WebUtility.replaceStr(Request.Params["iFun"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["iPhysical"].Trim())))
                    mi.pPaH = PelneLor.Common.WebUtility.replaceStr(Request.Params["iPhysical"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["iAthor"].Trim())))
                    mi.pAaH = PelneLor.Common.WebUtility.replaceStr(Request.Params["iAthor"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["pMonthlyIncome"].Trim())))
                    mi.pMonthlyIncome = PelneLor.Common.WebUtility.replaceStr(Request.Params["pMonthlyIncome"].Trim());

                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["oCompany"].Trim())))
                    mi.dIncName = PelneLor.Common.WebUtility.replaceStr(Request.Params["oCompany"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["oAddr"].Trim())))
                    mi.dIncAddr = PelneLor.Common.WebUtility.replaceStr(Request.Params["oAddr"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["oDepartment"].Trim())))
                    mi.dDepartment = PelneLor.Common.WebUtility.replaceStr(Request.Params["oDepartment"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["oPosition"].Trim())))
                    mi.dPosition = PelneLor.Common.WebUtility.replaceStr(Request.Params["oPosition"].Trim());
                if (!string.IsNullOrEmpty(Convert.ToString(Request.Params["oOperation"].Trim())))
                    mi.dOperation = PelneLor.Common.WebUtility.replaceStr(Request.Params["oOperation"].Trim());
            }
            catch { }
            // Also reached after the catch, so a partial update is still returned and saved by
            // Page_Load.
            return mi;
        }

    }
}
