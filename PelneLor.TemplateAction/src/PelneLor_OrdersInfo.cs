/*
 * Builds HTML fragments for a checkout page from the member session, the query string, the profile
 * shopping cart and business-layer lists, and writes LineItem rows for products paid with Integral
 * or DummyMoney. ConsigneeInfo fills the consignee form and embeds three region selects from
 * Provinces, Provinces_City and Provinces_Borough, which walk one self-referencing Provinces table
 * through its Fid column. BackAccount, online, InvoiceType and DeliverMode render option radios.
 * StateBalance creates an order number and totals the Integral and DummyMoney the cart needs. The
 * balance lists, reIntegral and reDummyMoney show matching items, and PaymentDummyMoney and
 * PaymentIntegral record lines under that order number, which the balance lists then leave out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.Web;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// Holds only static methods; each call builds its own BLL objects and StringBuilder, so
    /// nothing is shared between calls except the HttpContext session, the query string and the
    /// profile cart they read.
    /// </summary>
    public class PelneLor_OrdersInfo
    {

        /// <summary>
        /// Returns the consignee form markup. With a member session, a non-empty UsersID is parsed
        /// as a PelneLor_Linkman key and that contact prefills the form; an empty UsersID loads the
        /// session member's MemberInfo and UserCommon rows instead. Without a session, UsersID is
        /// ignored and a blank form is returned.
        /// </summary>
        public static string ConsigneeInfo(string UsersID)
        {
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.MemberInfo bll_MemberInfo = new PelneLor.BLL.MemberInfo();
            PelneLor.BLL.UserCommon bll_user = new PelneLor.BLL.UserCommon();
            string ID = UsersID;
            string trueName = "";
            string addrInfo = "";
            string cnttel = "";
            string fax = "";
            string post = "";
            string phone = "";
            string email = "";
            // Province starts at "0" while City and Borough start empty; these values remain when
            // the member lookup finds no rows, and they are then passed unchanged to the three
            // region builders.
            string Province = "0";
            string City = "";
            string Borough = "";

            // The session only chooses between the member form and the blank form; inside the
            // member branch, UsersID chooses the data source.
            if (HttpContext.Current.Session["MemberID"] != null)
            {
                if (UsersID != string.Empty)
                {
                    ID = UsersID;
                    PelneLor.BLL.PelneLor_Linkman bll_Linkman = new PelneLor.BLL.PelneLor_Linkman();
                    // Convert.ToInt32 throws FormatException for a non-numeric UsersID. Every
                    // field below is read through ToString, so a null model or a null column
                    // throws NullReferenceException before any markup is built.
                    PelneLor.Model.PelneLor_Linkman Li_model = bll_Linkman.GetModel(Convert.ToInt32(ID));
                    trueName = Li_model.cConnectName.ToString();
                    addrInfo = Li_model.addr.ToString();
                    cnttel = Li_model.cConnectPhone.ToString();
                    fax = Li_model.cConnectFax.ToString();
                    post = Li_model.zip.ToString();
                    phone = Li_model.cMobile.ToString();
                    email = Li_model.cEmail.ToString();
                    // state, city and county are later passed as the IDs to mark selected, and the
                    // selects compare them against ID.ToString(), so they must be in the same
                    // string form.
                    Province = Li_model.state.ToString();
                    City = Li_model.city.ToString();
                    Borough = Li_model.county.ToString();

                }
                else
                {
                    ID = HttpContext.Current.Session["MemberID"].ToString();
                    // Both lookups key on the session ID in column UID. The prefill runs only when
                    // each list has a row, because email comes from UserCommon and every other
                    // field from MemberInfo; only the first row of each list is used.
                    List<PelneLor.Model.MemberInfo> members = bll_MemberInfo.GetListByColumn("UID", ID);
                    List<PelneLor.Model.UserCommon> users = bll_user.GetListByColumn("UID", ID);
                    if (members.Count > 0 && users.Count > 0)
                    {
                        // A null column passes through the ternary as null; HtmlEncode then
                        // returns null and the concatenation renders it as empty text.
                        trueName = members[0].cTrueName != string.Empty ? members[0].cTrueName : "";
                        addrInfo = members[0].cAddrInfo != string.Empty ? members[0].cAddrInfo : "";
                        cnttel = members[0].cHomePhone != string.Empty ? members[0].cHomePhone : "";
                        fax = members[0].cFaxNumber != string.Empty ? members[0].cFaxNumber : "";
                        post = members[0].post != string.Empty ? members[0].post : "";
                        phone = members[0].cMobilePhone != string.Empty ? members[0].cMobilePhone : "";
                        email = users[0].UEmail != string.Empty ? users[0].UEmail : "";
                        Province = members[0].Province != string.Empty ? members[0].Province : "";
                        City = members[0].City != string.Empty ? members[0].City : "";
                        Borough = members[0].Borough != string.Empty ? members[0].Borough : "";
                    }
                }
                  // Each prefilled value is HtmlEncoded before it goes into a single-quoted value
                  // attribute. Each onblur names a client validator and the id of the span in the
                  // next item that receives the error text. The last argument is true for the
                  // fields marked with a red asterisk and false for fax and mobile.
                  sb.Append("<ul class=\"tliy_1_2\">");
                  sb.Append("<li>收货人姓名：<input type='text'  name='userName' id='userName' value='" + HttpUtility.HtmlEncode(trueName) + "' onblur=\"checkInputIsNull('userName','* 收货人姓名不能为空!','ConsigneeName')\" /><span style=\"color:#FF0000; margin:0 0 0 5px;\">*</span></li>");
                  sb.Append("<li class=\"tis\"><span id='ConsigneeName' style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                  sb.Append("<li>收货人地址：<input type='text'  name='userAddr' id='userAddr' value='" + HttpUtility.HtmlEncode(addrInfo) + "' onblur=\"checkInputIsNull('userAddr','* 收货地址不能为空!','ConsigneeAddress')\"/><span style=\"color:#FF0000; margin:0 0 0 5px;\">*</span></li>");
                  sb.Append("<li class=\"tis\"><span id='ConsigneeAddress' style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                  sb.Append("<li>收货人电话：<input type='text'  name='userPhone' id='userPhone' value='" + HttpUtility.HtmlEncode(cnttel) + "' onblur=\"checkInputData('userPhone','* 电话格式不正确！','ConsigneeTel',true)\" /><span style=\"color:#FF0000; margin:0 0 0 5px;\">*</span></li>");
                  sb.Append("<li class=\"tis\"><span id='ConsigneeTel' style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                  sb.Append("<li>收货人传真：<input type='text'  name='userFax' id='userFax' value='" + HttpUtility.HtmlEncode(fax) + "' onblur=\"checkInputData(/^(\\d{3,4}-)?[1-9]\\d{6,7}$/,'userFax','* 传真格式不正确(如：028-12345678)！','fax',false)\"/></li>");
                  sb.Append("<li class=\"tis\"><span id=\"fax\" name=\"fax\" style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                  sb.Append("</ul>");
                  sb.Append("<ul class=\"tliy_1_3\">");
                  // The zip pattern needs exactly six digits: "610041" passes, "61004" fails.
                  sb.Append("<li>收货人邮编：&nbsp;&nbsp;<input type='text'  name='userZip' id='userZip' value='" + HttpUtility.HtmlEncode(post) + "'onblur=\"checkInputData(/^[0-9]\\d{5}$/,'userZip','* 邮政编码格式不正确!','zip',true)\"/><span style=\"color:#FF0000; margin:0 0 0 5px;\">*</span></li>");
                  sb.Append("<li class=\"tis\"><span id='zip' name=\"zip\" style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                  sb.Append("<li>收货人手机：&nbsp;&nbsp;<input type='text'  name='userMobile' id='userMobile' value='" + HttpUtility.HtmlEncode(phone) + "' onblur=\"checkInputData('userMobile','* 手机格式不正确(如：13888888888)！','mobile',false)\"/></li>");
                  sb.Append("<li class=\"tis\"><span id=\"mobile\" name=\"mobile\" style=\"color:#FF0000; margin:0 0 0 5px;\">&nbsp;</span></li>");
                  sb.Append("<li>收货人E-mail：<input type='text'  name='userEmail' id='userEmail' value='" + HttpUtility.HtmlEncode(email) + "' onblur=\"checkInputData(/^\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*$/,'userEmail','* 电子邮件格式不正确(如：demo@shop.example)！','ConsigneeEMail',true)\"/><span style=\"color:#FF0000; margin:0 0 0 5px;\">*</span></li> ");
                  sb.Append("<li class=\"tis\"><span id='ConsigneeEMail' style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                  sb.Append("</ul>");
                  sb.Append("<ul class=\"tliy_1_nav1\">");
                  // The three selects nest by parent ID. Example: with Province "3", City "45" and
                  // Borough "460", the province select marks 3, the city select lists the children
                  // of 3 with 45 marked, and the borough select lists the children of 45 with 460
                  // marked.
                  sb.Append("<li>收货人省份: &nbsp;&nbsp;" + Provinces(Province) + "</li><li id=\"City\">" + Provinces_City(City, Province) + "</li><li id=\"City2\">" + Provinces_Borough(Borough, City) + "</li> ");
                  sb.Append("</ul>");

            }
            else
            {

                // Visitor form. The field names and error-span ids are the same as in the member
                // form, but every value is empty and no region beyond the province select is
                // filled.
                sb.Append("<ul class=\"tliy_1_2\">");
                sb.Append("<li>收货人姓名：<input type='text'  name='userName' id='userName' value='' onblur=\"checkInputIsNull('userName','* 收货人姓名不能为空!','ConsigneeName')\" /><span style=\"color:#FF0000; margin:0 0 0 5px;\">*</span></li>");
                sb.Append("<li class=\"tis\"><span id='ConsigneeName' style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                sb.Append("<li>收货人地址：<input type='text'  name='userAddr' id='userAddr' value='' onblur=\"checkInputIsNull('userAddr','* 收货地址不能为空!','ConsigneeAddress')\"/><span style=\"color:#FF0000; margin:0 0 0 5px;\">*</span></li>");
                sb.Append("<li class=\"tis\"><span id='ConsigneeAddress' style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                // The phone pattern allows an optional 3–4 digit area code with a hyphen, then 7–8
                // digits starting with a non-zero digit: "028-12345678" passes, "012345678" fails.
                sb.Append("<li>收货人电话：<input type='text'  name='userPhone' id='userPhone' value='' onblur=\"checkInputData(/^(\\d{3,4}-)?[1-9]\\d{6,7}$/,'userPhone','* 电话格式不正确！','ConsigneeTel',true)\" /><span style=\"color:#FF0000; margin:0 0 0 5px;\">*</span></li>");
                sb.Append("<li class=\"tis\"><span id='ConsigneeTel' style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                sb.Append("<li>收货人传真：<input type='text'  name='userFax' id='userFax' value='' onblur=\"checkInputData(/^(\\d{3,4}-)?[1-9]\\d{6,7}$/,'userFax','* 传真格式不正确(如：028-12345678)！','fax',false)\"/></li>");
                sb.Append("<li class=\"tis\"><span id=\"fax\" name=\"fax\" style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                sb.Append("</ul>");
                sb.Append("<ul class=\"tliy_1_3\" style=' width:400px'>");
                sb.Append("<li>收货人邮编：&nbsp;&nbsp;<input type='text'  name='userZip' id='userZip' value=''onblur=\"checkInputData(/^[0-9]\\d{5}$/,'userZip','* 邮政编码格式不正确!','zip',true)\"/><span style=\"color:#FF0000; margin:0 0 0 5px;\">*</span></li>");
                sb.Append("<li class=\"tis\"><span id='zip' name=\"zip\" style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                // The mobile pattern needs 13x or 159 followed by eight digits after an optional
                // area prefix: "13888888888" passes, "15888888888" fails because 158 is not
                // listed.
                sb.Append("<li>收货人手机：&nbsp;&nbsp;<input type='text'  name='userMobile' id='userMobile' value='' onblur=\"checkInputData(/^(\\d{3,4}-)?(13\\d|159)\\d{8}$/,'userMobile','* 手机格式不正确(如：13888888888)！','mobile',false)\"/></li>");
                sb.Append("<li class=\"tis\"><span id=\"mobile\" name=\"mobile\" style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                sb.Append("<li>收货人E-mail：<input type='text'  name='userEmail' id='userEmail' value='' onblur=\"checkInputData(/^\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*$/,'userEmail','* 电子邮件格式不正确(如：demo@shop.example)！','ConsigneeEMail',true)\"/><span style=\"color:#FF0000; margin:0 0 0 5px;\">*</span></li> ");
                sb.Append("<li class=\"tis\"><span id='ConsigneeEMail' style=\"color:#FF0000; margin:0 0 0 5px;\"></span></li>");
                sb.Append("</ul>");
                sb.Append("<ul class=\"tliy_1_nav1\" style='width:600px'>");
                // Passing "" matches no province ID, so only the placeholder is selected, and the
                // City and City2 containers stay empty.
                sb.Append("<li>收货人省份: &nbsp;&nbsp;" + Provinces("") + "</li><li id=\"City\"></li><li id=\"City2\"></li> ");
                sb.Append("</ul>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 省份地市查询
        /// </summary>
        /// <param name="AddressID"></param>
        /// <returns></returns>
        public static string Provinces(string AddressID)
        {
            // Builds the top-level select from rows whose Fid is 0, with a blank placeholder
            // first; a change calls the client function Province with the chosen ID. When there
            // are no top-level rows it returns "", so no select element is rendered at all.
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces bll_P = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> Plist = bll_P.GetListByColumn("Fid", 0);
            if (Plist.Count > 0)
            {
                sb.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this.value)\">");
                sb.Append("<option value='' selected>--请选择--</option>");
                foreach (PelneLor.Model.Provinces Pmodel in Plist)
                {
                    // Matching compares strings: AddressID "7" marks ID 7, but "07" or "" marks
                    // nothing. When a row matches, both it and the placeholder carry selected, and
                    // the browser shows the later one, the matched row.
                    if (Pmodel.ID.ToString() == AddressID)
                    {
                        sb.Append("<option value=" + Pmodel.ID + "  selected=\"selected\">" + Pmodel.Province_city + "</option> ");
                    }
                    else
                    {
                        sb.Append("<option value=" + Pmodel.ID + ">" + Pmodel.Province_city + "</option> ");
                    }
                }
                sb.Append("</select>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 地市查询
        /// </summary>
        /// <param name="AddressID"></param>
        /// <returns></returns>
        public static string Provinces_City(string AddressID, string idstr)
        {
            // Lists rows whose Fid equals idstr, the parent province ID, as the City select; a
            // change calls Citys. Unlike Provinces, an empty result still renders the select with
            // only its placeholder, so both branches emit an element with id City.
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces bll_P = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> Plist = bll_P.GetListByColumn("Fid", idstr);
            if (Plist.Count > 0)
            {
                sb.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this.value)\">");
                sb.Append("<option value='' selected>--请选择--</option> ");
                foreach (PelneLor.Model.Provinces Pmodel in Plist)
                {
                    // Same string comparison as in Provinces; City "" never matches, so the
                    // placeholder stays selected.
                    if (Pmodel.ID.ToString() == AddressID)
                    {
                        sb.Append("<option value=" + Pmodel.ID + "  selected=\"selected\">" + Pmodel.Province_city + "</option> ");
                    }
                    else
                    {
                        sb.Append("<option value=" + Pmodel.ID + " >" + Pmodel.Province_city + "</option> ");
                    }
                }
                sb.Append("</select>");
            }
            else
            {
                sb.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this.value)\">");
                sb.Append("<option value='' selected>--请选择--</option> ");
                sb.Append("</select>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 城市地市查询
        /// </summary>
        /// <param name="AddressID"></param>
        /// <returns></returns>
        public static string Provinces_Borough(string AddressID, string idstr)
        {
            // Lists the children of idstr, the city ID, as the borough select. It has no
            // placeholder, so when no ID matches AddressID the browser shows the first borough. An
            // empty result yields an empty select that still has the name borough.
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Provinces bll_P = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> Blist = bll_P.GetListByColumn("Fid", idstr);
            if (Blist.Count > 0)
            {
                sb.Append("<select id=\"borough\" name=\"borough\">");
                foreach (PelneLor.Model.Provinces Bmodel in Blist)
                {
                    if (Bmodel.ID.ToString() == AddressID)
                    {
                        sb.Append("<option value=" + Bmodel.ID + "  selected=\"selected\">" + Bmodel.Province_city + "</option> ");
                    }
                    else
                    {
                        sb.Append("<option value=" + Bmodel.ID + ">" + Bmodel.Province_city + "</option> ");
                    }
                }
                sb.Append("</select>");
            }
            else
            {
                sb.Append("<select id=\"borough\" name=\"borough\">");
                sb.Append("</select>");
            }

            return sb.ToString();
        }

        /// <summary>
        /// 返回支付方式
        /// </summary>
        /// <returns></returns>
        public static string BackAccount()
        {
            // Lists bank accounts as payment radios, chosen by GeldMode and the query string, with
            // a fallback list when the chosen filter returns nothing.
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.BankAccount bll_BA = new PelneLor.BLL.BankAccount();
            #region  支付方式


            List<PelneLor.Model.BankAccount> BAModel = null;
            int recordCount = 0;
            int pageCount = 0;
            // SystemicParameters() is called just before GeldMode is read here; online reads
            // GeldMode without making that call.
            SystemicParameter.SystemicParameters();
            // GeldMode 1 always lists accounts with BC_PutoutTypeID 0. Any other mode reads MeTyId
            // and MeId: MeTyId "0" gives the same type-0 list, and any other value, including a
            // missing one, filters on BC_PutoutID equal to MeId.
            switch (SystemicParameter.GeldMode)
            {
                case 1:
                    BAModel = bll_BA.GetListByColumn("BC_PutoutTypeID", 0, 1, 100, out recordCount, out pageCount);

                    break;
                default:

                    string PutoutTyID = HttpContext.Current.Request.QueryString["MeTyId"];
                    string PutoutID = HttpContext.Current.Request.QueryString["MeId"];
                    if (PutoutTyID == "0")
                    {
                        BAModel = bll_BA.GetListByColumn("BC_PutoutTypeID", 0, 1, 100, out recordCount, out pageCount);

                    }
                    else
                    {

                        BAModel = bll_BA.GetListByColumn("BC_PutoutID", PutoutID, 1, 100, out recordCount, out pageCount);

                    }

                    break;
            }
            // If the chosen filter returns nothing, the type-0 list is used, so an unknown MeId
            // still shows those accounts.
            if (BAModel.Count == 0)
            {
                BAModel = bll_BA.GetListByColumn("BC_PutoutTypeID", 0, 1, 100, out recordCount, out pageCount);
            }

            for (int i = 0; i < BAModel.Count; i++)
            {
                sb.Append("<ul class=\"tliy_2_2\">");
                // The radio name paymentMethod is shared with the radios from online, so a page
                // that shows both lets only one be chosen across the two lists. The value is
                // BC_Id, and a click calls changePM.
                sb.Append("<li><input type=\"radio\" name=\"paymentMethod\" value=\"" + BAModel[i].BC_Id + "\" onclick=\"changePM(this)\" /></li>"); 
                // The src attribute is unquoted and starts with two bracketed tokens before
                // BC_Icon; this method emits those tokens as literal text.
                sb.Append("<li><img src=[$WebUrl$][$DummyList$]" + BAModel[i].BC_Icon + " width='180' height='40'></li>   ");
                sb.Append("<li class='text'>开户行：" + BAModel[i].BC_Bankac + "</li>");
                sb.Append("<li class='text'>户名：" + BAModel[i].BC_Name + "</li>");
                sb.Append("<li class='text'>帐号：" + BAModel[i].BC_Number + "</li>");
                sb.Append("</ul>");
            }
            #endregion
            return sb.ToString();
        }

        /// <summary>
        /// 第三方支付方式
        /// </summary>
        /// <returns></returns>
        public static string online()
        {
            StringBuilder sb = new StringBuilder();
            #region 支付方式（Online）

            // Applies the same selection as BackAccount to TerraceManage rows, using
            // TM_PutoutTypeID and TM_PutoutID, with the same type-0 fallback when the result is
            // empty.
            PelneLor.BLL.TerraceManage bll_online = new PelneLor.BLL.TerraceManage();
            string PutoutTyID = HttpContext.Current.Request.QueryString["MeTyId"];
            string PutoutID = HttpContext.Current.Request.QueryString["MeId"];
            List<PelneLor.Model.TerraceManage> TeModel = null;
            int recordCount = 0;
            int pageCount = 0;

            // GeldMode is read here as SystemicParameter currently holds it; this method does not
            // call SystemicParameters() itself.
            switch (SystemicParameter.GeldMode)
            {
                case 1:
                    TeModel = bll_online.GetListByColumn("TM_PutoutTypeID", 0, 1, 100, out recordCount, out pageCount);

                    break;
                default:
                    if (PutoutTyID == "0")
                    {
                        TeModel = bll_online.GetListByColumn("TM_PutoutTypeID", 0, 1, 100, out recordCount, out pageCount);

                    }
                    else
                    {

                        TeModel = bll_online.GetListByColumn("TM_PutoutID", PutoutID, 1, 100, out recordCount, out pageCount);

                    }

                    break;


            }
            if (TeModel.Count == 0)
            {
                TeModel = bll_online.GetListByColumn("TM_PutoutTypeID", 0, 1, 100, out recordCount, out pageCount);
            }


            for (int i = 0; i < TeModel.Count; i++)
            {
                sb.Append("<ul class=\"tliy_2_2\">");
                // The value is TM_ID under the shared paymentMethod name. The three &nbsp; items
                // give each row the same five-item shape as the bank-account rows.
                sb.Append("<li><input type=\"radio\" name=\"paymentMethod\" value=\"" + TeModel[i].TM_ID + "\" onclick=\"changePM(this)\" /></li>"); 
                sb.Append("<li>" + TeModel[i].TM_name + "</li>");
                sb.Append("<li>&nbsp;</li>");
                sb.Append("<li>&nbsp;</li>");
                sb.Append("<li>&nbsp;</li>");
                sb.Append("</ul>");
            }
            #endregion
            return sb.ToString();
        }

        /// <summary>
        /// 发票类型
        /// </summary>
        /// <returns></returns>
        public static string InvoiceType()
        {
            StringBuilder sb = new StringBuilder();

            PelneLor.BLL.InvoiceManage bll_In = new PelneLor.BLL.InvoiceManage();
            // Every InvoiceManage row becomes a radio, and a click calls changeIncrement with the
            // element ids invS, invI and invSInc. With no rows, the method returns "" and omits
            // the heading too.
            List<PelneLor.Model.InvoiceManage> InAll = bll_In.GetAll();
            if (InAll.Count > 0)
            {
                sb.Append("<ul class=\"tliy_3_2\">");
                sb.Append("<li style=\"font-weight:bold;\">发票类型:</li>");
                foreach (PelneLor.Model.InvoiceManage InType in InAll)
                {
                    sb.Append("<li> <input type=\"radio\" name=\"InvoiceType\" id=\"InvoiceType\" value=\"" + InType.IM_ID + "\" onclick=\"changeIncrement(this,'invS','invI','invSInc')\" />" + InType.IM_Type + "</li>"); 
                }
                sb.Append("</ul>");




            }

            return sb.ToString();
        }

        /// <summary>
        /// 配送方式
        /// </summary>
        /// <returns></returns>
        public static string DeliverMode()
        {
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.PelneLor_Deliver bll_Li = new PelneLor.BLL.PelneLor_Deliver();
            // GetList takes a literal where-condition, so only methods with D_IsUsed = 1 are
            // listed. With none, the method returns "" and no header row is rendered.
            List<PelneLor.Model.PelneLor_Deliver> list_Li = bll_Li.GetList(" D_IsUsed=1");
            if (list_Li.Count > 0)
            {
                sb.Append("<ul class=\"tliy_4_2_1\">");
                sb.Append("<li class='text'>配送方式</li>");
                sb.Append("<li class='text'>运费</li>");
                sb.Append("<li class='text'>注备</li>");
                sb.Append("</ul>");
                foreach (PelneLor.Model.PelneLor_Deliver model_Li in list_Li)
                {
                    sb.Append("<ul class=\"tliy_4_2_1\">"); 
                    // Each row shows the name with a radio valued D_ID that calls chooseDeil, then
                    // D_InceptPrice under the freight heading, then D_Description.
                    sb.Append("<li><input type=\"radio\" id=\"deilver\" name=\"deilver\" value=\"" + model_Li.D_ID + "\" onclick=\"chooseDeil(this)\" />" + model_Li.D_Name + "</li>");
                    sb.Append("<li>" + model_Li.D_InceptPrice + "</li>");
                    sb.Append("<li>" + model_Li.D_Description + "</li>");
                    sb.Append("</ul>");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 结算信息
        /// </summary>
        /// <param name="TyID"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static string StateBalance(string TyID, string ID)
        {

            // Each call creates a new OrderNumber and puts its OrderID in the hidden OrderID
            // input. The balance lists and the payment methods take that value as OrderID or
            // Orders to group and look up LineItem rows.
            OrderNumber order = new OrderNumber();
            string OrderID = order.OrderID;
            ProfileCommon p = new ProfileCommon();
            StringBuilder sb = new StringBuilder();
            // An empty cart leaves both totals at 0, so only the instruction line and the hidden
            // order number are rendered.
            ICollection<CartItemInfo> items = p.ShoppingCart.CartItems;//目前购物车中的商品
            decimal Integral = new decimal(0);//计算需要的积分
            decimal DummyMoney = new decimal(0);//计算需要的点券
            foreach (CartItemInfo item in items)
            {
                // With TyID "0", items whose PutoutTyID is 0 are counted. Any item not counted
                // that way is still counted when its PutoutID string equals ID. Example:
                // NeedIntegral 5 and Quantity 3 add 15 to Integral.
                if (TyID.ToString() == "0" && item.PutoutTyID == 0)
                {
                    Integral += item.NeedIntegral * item.Quantity;
                    DummyMoney += item.NeedDummyMoney * item.Quantity;

                }
                else if (item.PutoutID.ToString() == ID)
                {
                    Integral += item.NeedIntegral * item.Quantity;
                    DummyMoney += item.NeedDummyMoney * item.Quantity;

                }
            }
            sb.Append("<ul class=\"tli01\">");
            sb.Append("<li class='text'>你购买的商品中有积分支付的，请选择使用积分购买部分商品；有点券支付的，请选择使用点券购买部分商品，没有请直接点击提交货单。<input name=\"OrderID\" id=\"OrderID\" type=\"hidden\" value=\"" + OrderID + "\" /></li><li></li>");

            // Each block appears only when its total is non-zero. The format "####.##" drops zeros
            // at both ends: 15 prints "15", 12.50 prints "12.5" and 0.5 prints ".5". The empty
            // Integral and DummyMoney divs come after the client links.
            if (Integral != new decimal(0))
            {
                sb.Append("<li id='text'><a href='javascript:disIntegarlPro();'>使用积分购买部分商品</a></li>");
                sb.Append("<li id='text'>所需总积分：" + Integral.ToString("####.##") + "分</li>");
                sb.Append("<li><ul><div id='Integral'></div></ul></li>");
            }
            if (DummyMoney != new decimal(0))
            {
                sb.Append("<li id='text'><a href='javascript:disDummyMoneyPro();'>使用点券购买部分商品</a></li>");
                sb.Append("<li id='text'>所需总点券：" + DummyMoney.ToString("####.##") + "点</li>");
                sb.Append("<li><ul><div id='DummyMoney'></div></ul></li>");
            }



            sb.Append("</ul>");
            return sb.ToString();

        }

        /// <summary>
        /// 点券计算
        /// </summary>
        /// <param name="TyID"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static string DummyMoneyBalance(string TyID, string ID, string OrderID)
        {
            // Lists cart items that are still payable with DummyMoney for this order, then a
            // button that calls the client PaymentDummyMoney. Each item is checked against
            // LineItem rows with the same OrderId and ProductID, so products already recorded by
            // either payment method drop out.
            ProfileCommon p = new ProfileCommon();
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.LineItem bll_Li = new PelneLor.BLL.LineItem();

            sb.Append("<ul id='text02' style='width:900px'><li id='text01'style='width:8%'>选择</li><li id='text01'style='width:12%'>数量</li><li id='text01' style='width:50%'>商品名称</li><li id='text01'>所需点券</li></ul>");
            ICollection<CartItemInfo> items = p.ShoppingCart.CartItems;//目前购物车中的商品
            foreach (CartItemInfo item in items)
            {
                // This runs one lookup per cart item. A row exists once PaymentDummyMoney or
                // PaymentIntegral has created a line for this product under the same OrderID.
                List<PelneLor.Model.LineItem> LineItem = bll_Li.GetListByColumn("OrderId", OrderID, "ProductID", item.ProductId);

                if (LineItem.Count == 0)
                {
                    // TyID "0" keeps items with non-zero NeedDummyMoney and PutoutTyID 0. Any
                    // other TyID requires PutoutTyID and PutoutID, as strings, to equal TyID and
                    // ID. The amount shown is per unit and is not multiplied by Quantity.
                    switch (TyID.ToString())
                    {


                        case "0":
                            if (item.NeedDummyMoney != new decimal(0) && item.PutoutTyID == 0)
                            {
                                sb.Append("<ul id='text02' style='width:900px'><li id='text01' style='width:8%'><input type='checkbox' id='DummyMoneyPro' name='DummyMoneyPro' value='" + item.ProductId + "' checked='checked'></li><li id='text01'style='width:12%'>" + item.Quantity + "</li><li id='text01'style='width:50%'>" + item.ProductName + "</li><li id='text01'>" + item.NeedDummyMoney + "</li></ul>");
                            }
                            break;
                        default:
                            if (item.NeedDummyMoney != new decimal(0) && item.PutoutTyID.ToString() == TyID && item.PutoutID.ToString() == ID)
                            {
                                sb.Append("<li><input type='checkbox' id='DummyMoneyPro' name='DummyMoneyPro' value='" + item.ProductId + "' checked='checked'></li><li>" + item.Quantity + "</li><li>" + item.ProductName + "</li><li>" + item.NeedDummyMoney + "</li>");
                            }
                            break;

                    }
                }

            }
            sb.Append("<li><input type='button' onclick='javascript:PaymentDummyMoney()' value='确定支付'><li>");
            return sb.ToString();
        }

        /// <summary>
        /// 积分计算
        /// </summary>
        /// <param name="TyID"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static string IntegralBalance(string TyID, string ID, string OrderID)
        {
            // Works like DummyMoneyBalance for NeedIntegral: it skips products already recorded
            // under OrderID, uses the same TyID and ID filters, and renders IntegralPro checkboxes
            // and a button that calls the client PaymentIntegral.
            ProfileCommon p = new ProfileCommon();
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.LineItem bll_Li = new PelneLor.BLL.LineItem();
            sb.Append("<ul id='text01'style='width:900px'><li id='text01'style='width:8%'>选择</li><li id='text01'style='width:12%'>数量</li><li id='text01'style='width:50%'>商品名称</li><li id='text01'style='width:8%'>所需积分</li></ul>");
            ICollection<CartItemInfo> items = p.ShoppingCart.CartItems;//目前购物车中的商品
            foreach (CartItemInfo item in items)
            {
                List<PelneLor.Model.LineItem> LineItem = bll_Li.GetListByColumn("OrderId", OrderID, "ProductID", item.ProductId);

                if (LineItem.Count == 0)
                {
                    switch (TyID.ToString())
                    {


                        // Unlike the totals in StateBalance, the "0" case here does not fall back
                        // to a PutoutID match, so an item of another type never appears under TyID
                        // "0".
                        case "0":
                            if (item.NeedIntegral != new decimal(0) && item.PutoutTyID == 0)
                            {
                                sb.Append("<ul id='text01'style='width:900px'><li id='text01'style='width:8%'><input type='checkbox' id='IntegralPro' name='IntegralPro' value='" + item.ProductId + "' checked='checked'></li><li id='text01'style='width:12%'>" + item.Quantity + "</li><li id='text01'style='width:50%'>" + item.ProductName + "</li><li id='text01'style='width:8%'>" + item.NeedIntegral + "</li></ul>");
                            }
                            break;
                        default:
                            if (item.NeedIntegral != new decimal(0) && item.PutoutTyID.ToString() == TyID && item.PutoutID.ToString() == ID)
                            {
                                sb.Append("<ul id='text01'style='width:900px'><li id='text01'style='width:8%'><li><input  type='checkbox' id='IntegralPro' name='IntegralPro' value='" + item.ProductId + "' checked='checked'> </li><li id='text01'style='width:12%'>" + item.Quantity + "</li><li id='text01'style='width:50%'>" + item.ProductName + "</li><li id='text01'style='width:8%'>" + item.NeedIntegral + "</li></ul>");
                            }
                            break;

                    }
                }
            }
            sb.Append("<li><input type='button' onclick='javascript:PaymentIntegral()' value='确定支付'><li>");
            return sb.ToString();
        }

        /// <summary>
        /// 用积分支付商品
        /// </summary>
        /// <param name="StrID"></param>
        public static string reIntegral(string StrID)
        {
            StringBuilder sb = new StringBuilder();
            // StrID is a comma-separated list of product IDs, matched as exact strings, so " 9"
            // with a leading space matches nothing. An ID listed twice renders its row twice and
            // counts its amount twice.
            string[] reid = StrID.Split(',');
            decimal Integral = new decimal(0);
            ProfileCommon p = new ProfileCommon();
            ICollection<CartItemInfo> items = p.ShoppingCart.CartItems;
            sb.Append("<li id='text01'style='width:8%'>选择</li><li id='text01'style='width:12%'>数量</li><li id='text01'style='width:50%'>商品名称</li><li>所需积分</li>");
            foreach (CartItemInfo item in items)
            {
                for (int i = 0; i < reid.Length; i++)
                {
                    if (item.ProductId.ToString() == reid[i])
                    {
                        sb.Append("<li><input onclick=\"javascript:cbPayment('IntegralPro','Integral')\" type='checkbox' id='IntegralPro' name='IntegralPro' value='" + item.ProductId + "' checked='checked'></li><li>" + item.Quantity + "</li><li>" + item.ProductName + "</li><li>" + item.NeedIntegral + "</li>");
                        // Example: StrID "4,9" with product 4 (NeedIntegral 10, Quantity 2) and
                        // product 9 (NeedIntegral 30, Quantity 1) gives 10×2 + 30×1 = 50.
                        Integral = Integral + item.NeedIntegral * item.Quantity;
                    }
                }
            }
            // The total uses the decimal's default formatting, which keeps its scale, so 10.00
            // times 2 prints "20.00" rather than the "####.##" form used in StateBalance.
            sb.Append("<li>总需<div style='color:red;font-weight:bold;' id='Intergarl'>" + Integral + "</div>分积分</li><li><input type='button' onclick='javascript:PaymentIntegral()' value='确定支付'><li>");

            return sb.ToString();
        }

        /// <summary>
        /// 用点券支付商品
        /// </summary>
        /// <param name="StrID"></param>
        public static string reDummyMoney(string StrID)
        {
            StringBuilder sb = new StringBuilder();
            // Works like reIntegral over NeedDummyMoney and DummyMoneyPro checkboxes; the variable
            // Integral here holds the DummyMoney total that is written into the div with id
            // DummyMoney.
            string[] reid = StrID.Split(',');
            decimal Integral = new decimal(0);
            ProfileCommon p = new ProfileCommon();
            ICollection<CartItemInfo> items = p.ShoppingCart.CartItems;
            sb.Append("<lili id='text01'style='width:8%'>选择</li><li id='text01'style='width:12%'>数量</li><li id='text01'style='width:50%'>商品名称</li><li>所需积分</li>");
            foreach (CartItemInfo item in items)
            {
                for (int i = 0; i < reid.Length; i++)
                {

                    if (item.ProductId.ToString() == reid[i])
                    {
                        sb.Append("<li><input onclick=\"javascript:cbPayment('DummyMoneyPro','DummyMoney')\" type='checkbox' id='DummyMoneyPro' name='DummyMoneyPro' value='" + item.ProductId + "' checked='checked'></li><li>" + item.Quantity + "</li><li>" + item.ProductName + "</li><li>" + item.NeedDummyMoney + "</li>");
                        Integral = Integral + item.NeedDummyMoney * item.Quantity;
                    }
                }
            }
            sb.Append("<li>总需<div style='color:red;font-weight:bold;' id='DummyMoney'>" + Integral + "</div>点点券</li><li><input type='button' onclick='javascript:PaymentDummyMoney()' value='确定支付'><li>");

            return sb.ToString();
        }

        /// <summary>
        /// 点券支付
        /// </summary>
        /// <param name="Orders"></param>
        /// <param name="PaymentProID"></param>
        public static string PaymentDummyMoney(string Orders, string PaymentProID)
        {
            // PaymentProID is a comma-separated list of product IDs and Orders is the order
            // number. The method first totals NeedDummyMoney times Quantity over the matching cart
            // items. If the member's fUsableStamps is lower, it returns the refusal text before
            // any row is written; otherwise it creates one LineItem per match under Orders.
            string[] arr = PaymentProID.Split(',');
            ProfileCommon p = new ProfileCommon();
            ICollection<CartItemInfo> items = p.ShoppingCart.CartItems;
            PelneLor.BLL.LineItem bll_line = new PelneLor.BLL.LineItem();
            // One LineItem object is reused: every field is reassigned for each matching product
            // before Create is called.
            PelneLor.Model.LineItem ML_info = new PelneLor.Model.LineItem();

            PelneLor.BLL.MemberInfo bll_member = new PelneLor.BLL.MemberInfo();
            //先判断下用户所帐是否大于总所需点券
            List<PelneLor.Model.MemberInfo> list_member = bll_member.GetListByColumn("UID", System.Web.HttpContext.Current.Session["MemberID"]);

            decimal Dummy = new decimal(0);
            decimal allDummy = new decimal(0);
            foreach (CartItemInfo item in items)
            {
                CartItemInfo iteminfo = item;
                for (int i = 0; i < arr.Length; i++)
                {
                    if (iteminfo.ProductId.ToString() == arr[i])
                    {
                        // Example: two selected items needing 20 with Quantity 2 and 10 with
                        // Quantity 1 give allDummy 50.
                        allDummy = allDummy + iteminfo.NeedDummyMoney * iteminfo.Quantity;
                    }
                }
            }
            if (list_member.Count > 0)
            {
                // The check is strictly less-than, so a balance of 50 against a total of 50
                // proceeds to create the rows.
                if (Convert.ToDecimal(list_member[0].fUsableStamps) < allDummy)
                {
                    return "您的点券点数不足以支付本次购买商品所需的点数.";
                }


                foreach (CartItemInfo item in items)
                {
                    CartItemInfo iteminfo = item;
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (iteminfo.ProductId.ToString() == arr[i])
                        {
                            try
                            {
                                ML_info.OrderId = Orders;
                                ML_info.ProductID = iteminfo.ProductId;
                                ML_info.ProductName = iteminfo.ProductName;
                                ML_info.ProIntegral = iteminfo.Integral;
                                ML_info.Quantity = iteminfo.Quantity;
                                // The row stores the cart's NeedDummyMoney and zeroes ShopPrice
                                // and NeedIntegral; PaymentIntegral stores NeedIntegral and zeroes
                                // NeedDummyMoney, so the non-zero field shows which method created
                                // the row.
                                ML_info.ShopPrice = 0;
                                ML_info.UnitPrice = iteminfo.Price;
                                ML_info.NeedIntegral = 0;
                                ML_info.NeedDummyMoney = iteminfo.NeedDummyMoney;
                                ML_info.MarketPrice = iteminfo.MarckerPricr;
                                if (bll_line.Create(ML_info) > 0)
                                {
                                    // Only amounts whose Create returned a positive value are
                                    // added to Dummy.
                                    Dummy = Dummy + iteminfo.NeedDummyMoney * iteminfo.Quantity;
                                }

                            }
                            catch (Exception exp)
                            {
                                // A failure is rethrown as a plain Exception that carries only the
                                // original message; rows created earlier in the loop remain.
                                throw new Exception(exp.Message);

                            }

                        }
                    }
                }


            }
            return "点券支付成功，结算完成后请点击提交订单。";
        }

        /// <summary>
        /// 积分支付
        /// </summary>
        /// <param name="Orders"></param>
        /// <param name="PaymentProID"></param>
        public static string PaymentIntegral(string Orders, string PaymentProID)
        {
            // Follows the same flow as PaymentDummyMoney, using NeedIntegral and the member's
            // fIntegral. Every matching product is passed to Create without checking its return
            // value.
            string[] arr = PaymentProID.Split(',');
            ProfileCommon p = new ProfileCommon();
            ICollection<CartItemInfo> items = p.ShoppingCart.CartItems;
            PelneLor.BLL.LineItem bll_line = new PelneLor.BLL.LineItem();
            PelneLor.Model.LineItem ML_info = new PelneLor.Model.LineItem();

            PelneLor.BLL.MemberInfo bll_member = new PelneLor.BLL.MemberInfo();
            //先判断下用户所帐是否大于总所需积分
            List<PelneLor.Model.MemberInfo> list_member = bll_member.GetListByColumn("UID", System.Web.HttpContext.Current.Session["MemberID"]);
            decimal allIntegral = new decimal(0);
            foreach (CartItemInfo item in items)
            {
                CartItemInfo iteminfo = item;
                for (int i = 0; i < arr.Length; i++)
                {
                    if (iteminfo.ProductId.ToString() == arr[i])
                    {
                        allIntegral = allIntegral + iteminfo.NeedIntegral * iteminfo.Quantity;
                    }
                }
            }
            if (list_member.Count > 0)
            {

                // Example: fIntegral 40 against selected items needing 15×3 = 45 returns the
                // refusal text, and no LineItem is written.
                if (Convert.ToDecimal(list_member[0].fIntegral) < allIntegral)
                {
                    return "您的积分不足以支付本次购买商品所需的积分.";
                }


                foreach (CartItemInfo item in items)
                {
                    CartItemInfo iteminfo = item;
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (iteminfo.ProductId.ToString() == arr[i])
                        {
                            try
                            {
                                ML_info.OrderId = Orders;
                                ML_info.ProductID = iteminfo.ProductId;
                                ML_info.ProductName = iteminfo.ProductName;
                                ML_info.ProIntegral = iteminfo.Integral;
                                ML_info.Quantity = iteminfo.Quantity;
                                ML_info.ShopPrice = 0;
                                ML_info.UnitPrice = iteminfo.Price;
                                // NeedDummyMoney is zeroed here, the reverse of PaymentDummyMoney.
                                ML_info.NeedIntegral = iteminfo.NeedIntegral;
                                ML_info.NeedDummyMoney = 0;
                                ML_info.MarketPrice = iteminfo.MarckerPricr;
                                bll_line.Create(ML_info);
                            }
                            catch (Exception exp)
                            {
                                // As in PaymentDummyMoney, only the message survives the rethrow,
                                // and rows already created stay in place.
                                throw new Exception(exp.Message);

                            }

                        }
                    }
                }
            }
            return "积分支付成功，结算完成后请点击提交订单。";
        }


        /// <summary>
        /// 购买点卡信息显示
        /// </summary>
        /// <param name="dkid"></param>
        /// <returns></returns>
        public static string gmdk(int dkid)
        {
            // Renders the purchase block for product dkid: the name and market price from the
            // first Product row, the unit price from the first OrderCard row with Pro_ID dkid,
            // then an empty quantity input dksl and a note textarea dkbz.
            StringBuilder sb = new StringBuilder();
            PelneLor.BLL.Product bll_Pro = new PelneLor.BLL.Product();
            List<PelneLor.Model.Product> list_pro = bll_Pro.GetId(dkid);
            PelneLor.BLL.OrderCard bll_dk = new PelneLor.BLL.OrderCard();
            List<PelneLor.Model.OrderCard> lists = bll_dk.GetListByColumn("Pro_ID", dkid);

            sb.Append(" <div style='width:100%'>");
            sb.Append("<ul class=\"tliy_2_2\">");
            // Both lists must hold at least one row, or indexing [0] throws
            // ArgumentOutOfRangeException before any markup is returned.
            sb.Append("<li>点卡名称： " + list_pro[0].Pro_Name + "</li>");
            sb.Append("<li>单价：￥" + lists[0].OCW_Price + "</li>");
            sb.Append("<li>原价：￥" + list_pro[0].Pro_MarketPrice + "</li>");
            sb.Append("</ul></div>");
            sb.Append(" <div style='width:100%'>");
            sb.Append("<ul class=\"tliy_2_2\">");
            sb.Append("<li>数量：<input type='text' id='dksl' name='dksl' ></li>");
            sb.Append("</ul></div>");
            sb.Append(" <div style='width:100%'>");
            sb.Append("<ul class=\"tliy_2_2\">");
            sb.Append("<li>备注：<textarea id='dkbz' name='dkbz' style= 'width:380px' ></textarea></li>");
            sb.Append("</ul></div>");
            return sb.ToString();
        }
    }
}
