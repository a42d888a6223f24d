/*
 * Handles a login form post and answers with plain text: the token "Suucced" on success, or a
 * message otherwise. It checks an optional verification code against Session["Cookies"], hashes
 * the password with MD5, looks up the user through UserCommon.UserLogin, and rejects users whose
 * UState is 0 or 2. When customer settings exist, it then awards login points (CP_Dljf) to an
 * integral record of class 3 and to the member's fCostIntegral, and may log into the Discuz forum.
 * A finally block then stores MemberID and MemberName in session and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;
using Discuz.Toolkit;

namespace PelneLor.Web.Membercenter
{
    public class RequestLogo : System.Web.UI.Page
    {
        /// <summary>
        /// These three values are passed to the DiscuzSession constructor for the forum login.
        /// </summary>
        protected string api = "";
        protected string secret = "";
        protected string url = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            

            if (IsPostBack == false)
            {
                // The expiry is set one second in the past and caching is turned off, so every
                // login post gets a fresh response.
                Response.Buffer = true;
                Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
                Response.Expires = 0;
                Response.CacheControl = "no-cache";

                WebPublic WP = new WebPublic();
                string uid = WP.InputText(Request.Form["Name"]);
                string options = WP.InputText(Request.Form["Option"]);
                // Valitar is optional in the form. When it is absent, valitar becomes empty, and
                // an empty value fails the code comparison whenever checking is switched on.
                string valitar = Request.Form["Valitar"] != null ? WP.InputText(Request.Form["Valitar"]) : string.Empty;
                // The MD5 hash of any string, including an empty one, is a 32-character hex
                // string. So passWrod is never empty here, and the emptiness check below turns on
                // uid and options.
                string passWrod = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(WP.InputText(Request.Form["passWrod"]), "MD5");
                // The code is checked only when LoginWhertherValidate is "1". A session without a
                // stored code is then rejected outright.
                if (SystemicParameter.LoginWhertherValidate == "1")
                {
                    if (Session["Cookies"] != null)
                    {
                        if (valitar != Session["Cookies"].ToString())
                        {
                            Response.Write("输入验证码不正确!");
                            // Response.End stops the request here, so no later step runs after a
                            // rejection.
                            Response.End();
                        }
                    }
                    else
                    {
                        Response.Write("验证码不正确！");
                        Response.End();
                    }
                }

                if (uid != string.Empty && passWrod != string.Empty && options != string.Empty)
                {
                    PelneLor.BLL.MemberInfo member = new PelneLor.BLL.MemberInfo();
                    PelneLor.BLL.UserCommon common = new PelneLor.BLL.UserCommon();
                    #region ֹķ
                    System.Text.Encoding utf8_encode = System.Text.Encoding.UTF8;//utf-8ʽ
                    System.Text.Encoding gb2312_encode = System.Text.Encoding.GetEncoding("GB2312");//GB2312ʽ
                    // The name is encoded to GB2312 and decoded again; a GB2312-to-GB2312
                    // conversion leaves the bytes as they are. Characters that GB2312 cannot
                    // represent come back as substitution characters, so n can differ from uid.
                    byte[] t = gb2312_encode.GetBytes(uid);//ֽ
                    byte[] b = System.Text.Encoding.Convert(gb2312_encode, gb2312_encode, t);
                    string n = gb2312_encode.GetString(b);
                    #endregion
                    // A null result means no user matched n and the hash.
                    PelneLor.Model.UserCommon model = common.UserLogin(n, passWrod);
                    if (model != null)
                    {
                        // UState 0 and UState 2 each end the response with their own message. Any
                        // other state continues.
                        if (model.UState.ToString() == "0")
                        {
                            Response.Write("该用户还未通过审核!");
                            Response.End();
                        }
                        if (model.UState.ToString() == "2")
                        {
                            Response.Write("该用户以被动冻结!");
                            Response.End();
                        }
                        #region ﹦ӻ
                        try
                        {
                            /*//////////////////////////////////////////// ﹦ӻ  ////////////////////////////////////////////*/
                            PelneLor.BLL.Customercsz CusBLL = new PelneLor.BLL.Customercsz();//ͻǰ̨
                            // When the settings list is empty, no points are awarded and no forum
                            // login happens. The finally block still signs the user in.
                            List<PelneLor.Model.Customercsz> cszlist = CusBLL.GetId(1);//ȡͻ
                            if (cszlist.Count > 0)
                            {
                                DataTable DT = member.GetId(model.UID.ToString());
                                //˻֧
                                #region ˻֧
                                PelneLor.BLL.Integral Bll = new PelneLor.BLL.Integral();//˻֧
                                PelneLor.Model.Integral imodel = new PelneLor.Model.Integral();

                                // The user's existing class-3 record decides between amending that
                                // record and creating a new one.
                                List<PelneLor.Model.Integral> WhetherIInfo = Bll.GetListByColumn("IntegralClass", 3, "UserID", model.UID);
                                bool IsSucced = false;//жϻǷɹ
                                if (WhetherIInfo.Count > 0)//ڽתӻ֣䲻+
                                {
                                    imodel.ID = Convert.ToInt32(WhetherIInfo[0].ID);
                                    imodel.UserId = Convert.ToInt32(WhetherIInfo[0].UserId);
                                    imodel.IntegralClass = 3;
                                    imodel.Number = string.Empty;
                                    // The new total is the stored Integrals plus CP_Dljf. For
                                    // example, 40 + 5 gives 45.
                                    imodel.Integrals = Convert.ToDecimal(WhetherIInfo[0].Integrals) + Convert.ToDecimal(cszlist[0].CP_Dljf);
                                    imodel.GainDate = System.DateTime.Now;
                                    imodel.Remark = string.Empty;
                                    imodel.NoteName = "系统";
                                    imodel.IntegralStatus = 0;

                                    //ϴ͵
                                    System.TimeSpan TimeEnd1 = new System.TimeSpan(Convert.ToDateTime(WhetherIInfo[0].GainDate).Ticks);
                                    System.TimeSpan TimeNow1 = new TimeSpan(System.DateTime.Now.Ticks);
                                    // Duration makes the gap non-negative whichever date is later,
                                    // and Days counts whole days only.
                                    System.TimeSpan Time1 = TimeEnd1.Subtract(TimeNow1).Duration();

                                    int Longtime1 = Convert.ToInt32(Time1.Days.ToString());

                                    // Points are added only after more than one whole day. A last
                                    // grant 1 day 23 hours ago gives Days 1, so nothing changes. A
                                    // 2-day gap amends the record with the new total and the
                                    // current GainDate.
                                    if (Longtime1 > 1)
                                    {
                                        Bll.Amend(imodel);//޸Ļ
                                        IsSucced = true;
                                    }
                                }
                                else//нתӻ֣䲻
                                {
                                    imodel.UserId = model.UID;
                                    imodel.IntegralClass = 3;
                                    imodel.Number = string.Empty;
                                    // A null CP_Dljf starts the new record at 0 points.
                                    imodel.Integrals = cszlist[0].CP_Dljf != null ? Convert.ToDecimal(cszlist[0].CP_Dljf) : 0;
                                    imodel.GainDate = System.DateTime.Now;
                                    imodel.Remark = string.Empty;
                                    imodel.NoteName = "系统";
                                    imodel.IntegralStatus = 0;
                                    Bll.Create(imodel);
                                    IsSucced = true;
                                }
                                #endregion

                                //ϼ
                                if (IsSucced)//ɹ
                                {
                                    // fCostIntegral is raised only when a record was amended or
                                    // created. It reads the current value from the first row of
                                    // member.GetId.
                                    member.Amend(model.UID, "fCostIntegral", (Convert.ToDecimal(DT.Rows[0]["fCostIntegral"]) + Convert.ToDecimal(cszlist[0].CP_Dljf)));
                                }

                                #region ̳½ط
                                SystemicParameter.SystemicParameters();//ȡϵͳ(عر̳ϵ)
                                // Only the value 0 of WhetherCloseBSS runs the forum login.
                                if (SystemicParameter.WhetherCloseBSS == 0)//0̳1ǹر
                                {
                                    Discuz.Toolkit.DiscuzSession ds = new Discuz.Toolkit.DiscuzSession(api, secret, url);
                                    // The forum user is found by the same name n. Login receives
                                    // the submitted password after InputText, not the MD5 hash.
                                    int uid1 = ds.GetUserID(n);
                                    ds.Login(uid1, WP.InputText(Request.Form["passWrod"]), false, 10, "");
                                }
                                #endregion
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the points or forum steps is rethrown, and the
                            // finally block below still runs.
                            throw ex;
                        }
                        finally
                        {
                            #region ûԱ
                            System.Web.Profile.ProfileBase profile = System.Web.Profile.ProfileBase.Create(model.UserName);
                            #endregion

                            #region session

                            // These session keys are set for every matched user who passed the
                            // state checks, whether or not points were awarded.
                            Session["MemberID"] = model.UID.ToString();
                            Session["MemberName"] = model.UserName;
                            #endregion

                            // A caller checking for success must compare against this exact text,
                            // "Suucced".
                            Response.Write("Suucced");
                            Response.End();
                        }
                        #endregion
                    }
                    else
                    {
                        // No user matched the name and password hash.
                        Response.Write("输入的用户名或密码有误，请确认后再提交！");
                        Response.End();
                    }
                }
                else
                {
                    // The name or option was empty after InputText.
                    Response.Write("输入错误！");
                    Response.End();
                }
            }
        }
    }
}
