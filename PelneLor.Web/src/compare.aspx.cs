/*
 * Keeps a comma-separated list of compared IDs in the aass cookie, newest first, and mirrors it
 * into Session spdp; then it writes a template's content.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.TemplateAction;

namespace PelneLor.Web {
    public partial class compare : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            if (System.Web.HttpContext.Current.Request["ID"] != null && System.Web.HttpContext.Current.Request["ID"] != "") {
                // An ID already in the list leaves both the cookie and the session untouched.
                if (Request.Cookies["aass"] != null && Request.Cookies["aass"].Value != "") {
                    string sf = "";
                    try {
                        string[] qwert = Request.Cookies["aass"].Value.Split(',');
                        for (int i = 0; i < qwert.Length; i++) {
                            if (qwert[i].ToString() == System.Web.HttpContext.Current.Request["ID"].ToString()) {
                                sf = "yes";

                            }
                        }
                    }
                    catch {
                    }

                    if (sf == "") {
                        // Prepending means, for example, that ID 7 with cookie 3,5 produces 7,3,5.
                        Response.Cookies["aass"].Value = System.Web.HttpContext.Current.Request["ID"] + "," + Request.Cookies["aass"].Value;
                        Session["spdp"] = Response.Cookies["aass"].Value.ToString();
                    }
                }
                else {
                    // Without a usable cookie, the list starts with just this ID.
                    Response.Cookies["aass"].Value = System.Web.HttpContext.Current.Request["ID"];
                    Session["spdp"] = Response.Cookies["aass"].Value;
                }


            }

            // The template is written on every request, with or without an ID.
            Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(9, 13));
        }
    }
}
