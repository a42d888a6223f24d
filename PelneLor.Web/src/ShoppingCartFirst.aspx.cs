/*
 * Shopping cart page whose first-load request does one of three things: answers an Option command
 * posted by script, adds the item named by the addItem query value, or renders the cart template.
 * Commands and adds change the profile's ShoppingCart, save the profile, and reply with an HTML
 * fragment or a redirect. Each helper creates its own ProfileCommon and saves through
 * HttpContext.Current.Profile.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using System.Web.Profile;
using System.Data.SqlClient;
using PelneLor.TemplateAction;

namespace PelneLor.Web
{
    public class ShoppingCartFirst : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected PelneLor.Web.Controls.ShoppingCartControl ShoppingCartControl1;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                AjaxPro.Utility.RegisterTypeForAjax(typeof(ShoppingCartFirst));
                ProfileCommon profile = new ProfileCommon();
                string strAddItem = Request.QueryString["addItem"];
                // An Option form value turns the request into a command: the chosen helper writes
                // its reply, then Response.End stops the page, so the template below is never
                // written. An unknown Option value writes nothing at all.
                if (!string.IsNullOrEmpty(Request.Form["Option"]) && !Request.Form["Option"].Trim().Equals(""))
                {
                    string strOption = Request.Form["Option"].Trim();
                    switch (strOption)
                    {
                        case "SubmitOrders":
                            {
                                PrintTotal();
                                break;
                            }
                        case "del":
                            {
                                // PI, proID and count must be posted with their commands; a
                                // missing field makes Trim throw NullReferenceException.
                                string strPI = Request.Form["PI"].Trim();
                                DelShoppCart(strPI);
                                break;
                            }
                        case "updates":
                            {
                                string proID = Request.Form["proID"].Trim();
                                string count = Request.Form["count"].Trim();
                                ShoppCartMod(count, proID);
                                break;
                            }
                        
                    }
                    Response.End();
                    return;
                }

                if (!string.IsNullOrEmpty(strAddItem))
                {
                    profile.ShoppingCart.Add(strAddItem);
                    HttpContext.Current.Profile.Save();
                    // Redirect with endResponse set to true ends the request, so the template
                    // isn't written after an add.
                    Response.Redirect("~/ShoppingCart.aspx", true);

                }

                // Plain page requests get the result of template 4, 1 as their output.
                Response.Write(PelneLor_TemplateReplace.GetAnalysisContent(4, 1));
            }
        }

        private void DelShoppCart(string id)
        {
            ProfileCommon profile = new ProfileCommon();
            profile.ShoppingCart.Remove(id.ToString());
            HttpContext.Current.Profile.Save();
            Response.Write(ShoppCart());
        }

        protected string ShoppCart()
        {
           return SystemLable.GetSysInfoStr(PelneLor_Product.ShoppingCartControl());
        }

        private void PrintTotal()
        {
            ProfileCommon profile = new ProfileCommon();
            string strHtml="";
            // An empty cart replies with an empty string; otherwise the reply is the total
            // formatted as currency under the current culture.
            if (profile.ShoppingCart.CartItems.Count > 0)
                strHtml = profile.ShoppingCart.Total.ToString("c");

            Response.Write(strHtml);
        }

        private void ShoppCartMod(string ProCouert, string ProID)
        {
            ProfileCommon profile = new ProfileCommon();
            int strPCounert = 0;
            // The posted quantity passes through WebUtility.InputText with 10 before it is parsed.
            if (
            int.TryParse(Common.WebUtility.InputText(ProCouert, 10), out strPCounert)//购物车商品数量
            )
            {
                // A positive count sets the quantity, zero removes the item, and a negative or
                // unparsable count leaves the cart as it is; the profile is saved and the cart
                // HTML written in every case.
                if (strPCounert > 0)
                {
                    profile.ShoppingCart.SetQuantity(ProID, strPCounert);
                }
                else if (strPCounert == 0)
                {
                    profile.ShoppingCart.Remove(ProID);
                }
            }
            HttpContext.Current.Profile.Save();
            Response.Write(ShoppCart());
        }
    }
}
