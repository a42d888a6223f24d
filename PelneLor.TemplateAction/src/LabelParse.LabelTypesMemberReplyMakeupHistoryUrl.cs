/*
 * Renders several storefront template labels: the member registration form and agreement, a
 * product's comment reply list, the product-list sort and view links, recently viewed products and
 * generated links. Each public method reads the label's inner template from Label_Inserted and its
 * attributes from GetParamValue, replaces "[#...]" placeholders with generated HTML or database
 * values, and returns the resulting string. The methods depend on Label_Inserted and the
 * parameters describing the label currently being parsed. Query-string values come from
 * PageRequest or the current HttpContext, and browsing history comes from cookies through
 * CookieUtil.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.BLL.CreateHtml;
using PelneLor.Model.CreateHtml;
using PelneLor.Model.SystemInfo;
using PelneLor.BLL.SystemInfo;
using PelneLor.Model.Product;
using PelneLor.BLL.Product;
using PelneLor.BLL.Accessories;
using PelneLor.BLL.Statistics;
using PelneLor.Model.Accessories;
using PelneLor.Model.Statistics;
using ChangeHope.DataBase;
using ChangeHope.WebPage;
using ChangeHope.Common;
using PelneLor.Common;
using PelneLor.BLL.Member;
using PelneLor.Model.Member;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 标签解析
    /// </summary>
    public partial class LabelParse
    {
        #region 网上商城标签功能模型
        /// <summary>
        /// 标签类型
        /// </summary>
        public enum EnumLabelType
        {
            /// <summary>
            /// Members take implicit integer values from 0 in declaration order, so inserting a
            /// member in the middle shifts the number of every later member and changes any stored
            /// or compared numeric value.
            /// </summary>
            SystemSetup,
            HeadOrBottomInfo,
            ProductClass,
            ProductBrand,
            ProductList,
            ReferChangehope,
            ProductListMakeup,
            ProductContent,
            Comment,
            CommentReplyInfo,
            OtherSetup,
            CreateURL,
            ShoppingVehicle,
            LeaveWrod,
            FreeLabel,
            Member,
            Search,
            OtherProduct,
            MemberLogin,
            FriedLink,
            ShoppingCar,
            ShoppingInfo,
            SendGroupBuyInfo,
            AricleList,
            ArticleContent,
            History,
            StoreList,
            StoreInfo,
            StoreType,
            StoreSearch,
            ScanType,
            ProductType,
            ProductFitting,
            ShoppingCarData,
        }
        #endregion

        #region 标签：会员信息处理标签
        /// <summary>
        /// 会员注册表单
        /// </summary>
        public string Member()
        {
            // YX:Option selects what is rendered: "MemberRegForm" fills the registration form
            // placeholders and "MemberAgree" fills the agreement text. Any other value, including
            // a missing one, returns the not-found message at the end.
            string strHtml = Label_Inserted;
            // def is used in this method only for its DummyPaht prefix, which is placed in front
            // of the captcha image URL.
            PelneLor.Common.SysParameter def = new PelneLor.Common.SysParameter();
            string strOption = GetParamValue("YX:Option");
            //会员注册表单
            if (strOption == "MemberRegForm")
            {
                // Each placeholder block below is independent: tags missing from the template are
                // skipped, and Replace substitutes every occurrence, so a tag written twice
                // produces two elements with the same id.
                string strAllHtml = strHtml;

                #region 会员登录
                //用户名
                if (strAllHtml.IndexOf("[#form_userid]") > -1)
                {
                    StringBuilder strUserid = new StringBuilder();
                    // The id and name become the posted field name, and onblur calls a script
                    // function by this name, so renaming either changes what the browser submits
                    // and which handler runs.
                    strUserid.Append("<input id=\"regusername\" onblur=\"onName()\" name=\"regusername\" style=\"width:150px; height:20px\" size=\"20\"  />\n");
                    // The span id lets a handler replace the hint text with a validation message
                    // next to the field.
                    strUserid.Append("<span id=\"spname\" style=\"margin-left: 20px; COLOR: #666666\">6-20位字符，可由中英文、数字及&ldquo;_&rdquo;、&ldquo;-&rdquo;组成</span>\n");
                    strAllHtml = strAllHtml.Replace("[#form_userid]", strUserid.ToString());
                }

                //密码
                if (strAllHtml.IndexOf("[#form_pwd]") > -1)
                {
                    StringBuilder strPwd = new StringBuilder();
                    strPwd.Append("<input  id=\"reguserpwd\" onblur=\"onuserpwd()\" type=\"password\" name=\"reguserpwd\" style=\"width:150px; height:20px\" size=\"20\" />\n");
                    strPwd.Append("<span id=\"sppwd\" style=\"margin-left: 20px; COLOR: #666666\">6-16位字符，可由英文、数字及\"_\"、\"-\"组成</span>\n");
                    strAllHtml = strAllHtml.Replace("[#form_pwd]", strPwd.ToString());
                }

                //确认密码
                if (strAllHtml.IndexOf("[#form_repwd]") > -1)
                {
                    StringBuilder strRePwd = new StringBuilder();
                    strRePwd.Append("<input id=\"regrepwd\" onblur=\"onRepwd()\" type=\"password\" name=\"regrepwd\" style=\"width:150px; height:20px\" size=\"20\" />\n");
                    strRePwd.Append("<span id=\"sprepwd\" style=\"margin-left: 20px; COLOR: #666666\"></span>\n");
                    strAllHtml = strAllHtml.Replace("[#form_repwd]", strRePwd.ToString());
                }

                //密码保护问题
                if (strAllHtml.IndexOf("[#form_question]") > -1)
                {
                    StringBuilder strQuestion = new StringBuilder();
                    // Each option's value is the question text itself, so the posted answer is the
                    // question wording; the first option has an empty value to mean no question
                    // was chosen.
                    strQuestion.Append("<select class=\"hw\" id=\"question\" title=\"密码保护问题\" name=\"question\"  onchange=\"getindex();\">\n");
                    strQuestion.Append("<option value=\"\" selected=\"selected\">请选择一个问题</option>\n");
                    strQuestion.Append("<option value=\"我就读的第一所学校的名称？\">我就读的第一所学校的名称？</option>\n");
                    strQuestion.Append("<option value=\"我最喜欢的休闲运动是什么？\">我最喜欢的休闲运动是什么？</option>\n");
                    strQuestion.Append("<option value=\"我最喜欢的运动员是谁？\">我最喜欢的运动员是谁？</option>\n");
                    strQuestion.Append("<option value=\"我最喜欢的物品的名称？\">我最喜欢的物品的名称？</option>\n");
                    strQuestion.Append("<option value=\"我最喜欢的歌曲？\">我最喜欢的歌曲？</option>\n");
                    strQuestion.Append("<option value=\"我最喜欢的食物？\">我最喜欢的食物？</option>\n");
                    strQuestion.Append("<option value=\"我最爱的人的名字？\">我最爱的人的名字？</option>\n");
                    strQuestion.Append("<option value=\"我最爱的电影？\">我最爱的电影？</option>\n");
                    strQuestion.Append("<option value=\"我妈妈的生日？\">我妈妈的生日？</option>\n");
                    strQuestion.Append("<option value=\"我的初恋日期？\">我的初恋日期？</option>\n");
                    strQuestion.Append("</select></label>\n");
                    // The hidden hfQuestion field is always posted with the fixed value 1,
                    // whichever question is picked.
                    strQuestion.Append("<input type=\"hidden\" value=\"1\" name=\"hfQuestion\" />\n");
                    strQuestion.Append(" <span id=\"spquestion\" style=\"margin-left: 20px; COLOR: #666666\"></span>\n");

                    strAllHtml = strAllHtml.Replace("[#form_question]", strQuestion.ToString());
                }

                //密码保护问题 答案
                if (strAllHtml.IndexOf("[#form_answer]") > -1)
                {
                    StringBuilder strAnswer = new StringBuilder();
                    strAnswer.Append("<input id=\"insolution\" onblur=\"oninsolution()\" name=\"insolution\" style=\"width:150px; height:20px\" size=\"30\"/>\n");
                    strAnswer.Append("<span id=\"spinsolution\" style=\"margin-left: 20px; COLOR: #666666\">3-30位字符，可由中英文组成</span>\n");
                    strAllHtml = strAllHtml.Replace("[#form_answer]", strAnswer.ToString());
                }

                //电子邮件
                if (strAllHtml.IndexOf("[#form_email]") > -1)
                {
                    StringBuilder strEmail = new StringBuilder();
                    strEmail.Append("<input id=\"Email\" onblur=\"onEmail()\" name=\"Email\" style=\"width:150px; height:20px\"  />\n");
                    strEmail.Append("<span id=\"spEmail\" style=\"margin-left: 20px; COLOR: #666666\"></span>\n");
                    strAllHtml = strAllHtml.Replace("[#form_email]", strEmail.ToString());
                }

                //同意协议
                if (strAllHtml.IndexOf("[#form_agree]") > -1)
                {
                    StringBuilder strAgree = new StringBuilder();
                    strAgree.Append("<input id=\"cbagreement\" type=\"checkbox\" checked=\"checked\" name=\"cbagreement\" value=\"on\" /></label>\n");
                    // UrlStr receives the page name "agreement", no parameters and the folder
                    // "membercenter/", and the resulting link opens the terms page in a new
                    // window.
                    string url = PelneLor.Common.Common.UrlStr("agreement", "", "membercenter/");
                    strAgree.Append("我已阅读并同意《<a target=\"_blank\" href=\"" + url + "\">商城服务条款</a>》\n");
                    strAgree.Append("<br /><br /><span id=\"spment\" style=\"margin-left: 20px; COLOR: #666666\"></span>\n");
                    strAllHtml = strAllHtml.Replace("[#form_agree]", strAgree.ToString());
                }

                //提交按钮
                if (strAllHtml.IndexOf("[#form_submit]") > -1)
                {
                    // Unlike the blocks above, the submit button is inserted as a literal string
                    // with no StringBuilder and no hint span.
                    strAllHtml = strAllHtml.Replace("[#form_submit]", "<label><input id=\"button\" type=\"submit\" name=\"button\" value=\" 注 册 \" /> </label>\n");
                }

                //真实姓名
                if (strAllHtml.IndexOf("[#form_realname]") > -1)
                {
                    // The optional profile fields from here on are plain inputs with no onblur
                    // handler and no hint span, so the form shows no inline message for them.
                    StringBuilder strUserid = new StringBuilder();
                    strUserid.Append("<input  id=\"txtRealName\"  name=\"txtRealName\" style=\"width:150px; height:20px\" />\n");
                    strAllHtml = strAllHtml.Replace("[#form_realname]", strUserid.ToString());
                }

                //电话号码
                if (strAllHtml.IndexOf("[#form_tel]") > -1)
                {
                    StringBuilder strUserid = new StringBuilder();
                    strUserid.Append("<input  id=\"txtTel\"  name=\"txtTel\" style=\"width:150px; height:20px\" />\n");
                    strAllHtml = strAllHtml.Replace("[#form_tel]", strUserid.ToString());
                }

                //公司地址
                if (strAllHtml.IndexOf("[#form_companyaddress]") > -1)
                {
                    StringBuilder strUserid = new StringBuilder();
                    strUserid.Append("<input id=\"txtAddress\"  name=\"txtAddress\" style=\"width:150px; height:20px\" />\n");
                    strAllHtml = strAllHtml.Replace("[#form_companyaddress]", strUserid.ToString());
                }

                //MSN
                if (strAllHtml.IndexOf("[#form_msn]") > -1)
                {
                    StringBuilder strUserid = new StringBuilder();
                    strUserid.Append("<input id=\"txtMsn\"  name=\"txtMsn\" style=\"width:150px; height:20px\" />\n");
                    strAllHtml = strAllHtml.Replace("[#form_msn]", strUserid.ToString());
                }

                //街道地址
                if (strAllHtml.IndexOf("[#form_street]") > -1)
                {
                    StringBuilder strUserid = new StringBuilder();
                    strUserid.Append("<input id=\"txtStreet\"  name=\"txtStreet\" style=\"width:150px; height:20px\" />\n");
                    strAllHtml = strAllHtml.Replace("[#form_street]", strUserid.ToString());
                }

                //传真
                if (strAllHtml.IndexOf("[#form_fax]") > -1)
                {
                    StringBuilder strUserid = new StringBuilder();
                    strUserid.Append("<input id=\"txtFax\"  name=\"txtFax\" style=\"width:150px; height:20px\"  />\n");
                    strAllHtml = strAllHtml.Replace("[#form_fax]", strUserid.ToString());
                }

                //手机号码
                if (strAllHtml.IndexOf("[#form_mobile]") > -1)
                {
                    StringBuilder strUserid = new StringBuilder();
                    strUserid.Append("<input id=\"txtMobile\"  name=\"txtMobile\" style=\"width:150px; height:20px\"  />\n");
                    strAllHtml = strAllHtml.Replace("[#form_mobile]", strUserid.ToString());
                }

                //邮编
                if (strAllHtml.IndexOf("[#form_zipcode]") > -1)
                {
                    StringBuilder strUserid = new StringBuilder();
                    strUserid.Append("<input id=\"txtZip\"  name=\"txtZip\" style=\"width:150px; height:20px\" />\n");
                    strAllHtml = strAllHtml.Replace("[#form_zipcode]", strUserid.ToString());
                }

                //公司名称
                if (strAllHtml.IndexOf("[#form_companyname]") > -1)
                {
                    StringBuilder strUserid = new StringBuilder();
                    strUserid.Append("<input id=\"txtCname\"  name=\"txtCname\" style=\"width:150px; height:20px\"  />\n");
                    strAllHtml = strAllHtml.Replace("[#form_companyname]", strUserid.ToString());
                }

                //职务
                if (strAllHtml.IndexOf("[#form_post]") > -1)
                {
                    StringBuilder strUserid = new StringBuilder();
                    strUserid.Append("<input id=\"txtPost\"  name=\"txtPost\" style=\"width:150px; height:20px\" />\n");
                    strAllHtml = strAllHtml.Replace("[#form_post]", strUserid.ToString());
                }

                //验证码
                if (strAllHtml.IndexOf("[#ValidateCode]") > -1)
                {
                    StringBuilder strAddress = new StringBuilder();
                    // The captcha image and its refresh both point to check_code.aspx under
                    // DummyPaht; the onclick adds a Math.random() value as rdm so each click
                    // requests a new URL and the browser fetches a fresh image.
                    strAddress.Append("<input type=\"text\" name=\"txtCode\" id=\"txtCode\" style=\" width:50px;height:20px \"/>&nbsp;&nbsp;<img alt=\"点击刷新验证码\" onclick=\"this.src='"
                         + def.DummyPaht + "admin/plugin/check_code.aspx?rdm='+Math.random();\" src=\""
                        + def.DummyPaht + "admin/plugin/check_code.aspx\" class=\"pointer\"/>\n");

                    strAllHtml = strAllHtml.Replace("[#ValidateCode]", strAddress.ToString());
                }
                #endregion

                // The registration branch returns here, so the agreement branch below is reached
                // only for the other option value.
                return strAllHtml;
            }
            //会员协议
            if (strOption == "MemberAgree")
            {
                string strAllHtml = strHtml;

                #region 会员协议
                //会员协议
                if (strAllHtml.IndexOf("[#form_agree]") > -1)
                {
                    // The agreement text comes from the site settings record returned by GetModel
                    // and is inserted as stored, without HTML encoding.
                    PelneLor.BLL.SystemInfo.WebSetting bll = new PelneLor.BLL.SystemInfo.WebSetting();
                    PelneLor.Model.SystemInfo.WebSetting model = null;
                    try
                    {
                        // If GetModel throws, the catch swallows the error; that case and a null
                        // model both leave "[#form_agree]" unreplaced in the returned HTML.
                        model = bll.GetModel();
                        if (model != null)
                        {
                            strAllHtml = strAllHtml.Replace("[#form_agree]", model.UsersAgreement);
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        model = null;
                    }
                }
                #endregion
                return strAllHtml;
            }
            // Reached only when YX:Option matches neither supported value.
            return "无法找到标签";
        }
        #endregion

        #region 标签：商品留言回复列表
        /// <summary>
        /// 留言评论回复列表标签
        /// </summary>
        public string CommentReplyInfo()
        {
            // Lists replies to the comment named by q_commentid, newest first, rendering the label
            // template once per reply and joining the results.
            string strHtml = Label_Inserted;
            //排列操作分类
            string strCompositorType = GetParamValue("YX:CompositorType");
            //排列操作属性
            string strCompositorField = GetParamValue("YX:CompositorField");
            //显示行数属性
            string strShowRows = GetParamValue("YX:ShowRows");
            //显示列数属性
            string strShowColumns = GetParamValue("YX:ShowColumns");
            //是否分页显示属性
            string strWhetherPagination = GetParamValue("YX:WhetherPagination");
            //模板排列属性
            string strTempletLayout = GetParamValue("YX:TempletLayout");
            //内容字符属性
            string strContentCharacter = GetParamValue("YX:ContentCharacter");
            //是否略写属性
            string strWhetherOmit = GetParamValue("YX:WhetherOmit");
            PelneLor.Common.SysParameter def = new PelneLor.Common.SysParameter();

            StringBuilder strRepliesList = new StringBuilder();

            //显示行数
            int pageIndex;
            // pageIndex holds the number of rows, not a page number; it stays 1 when YX:ShowRows
            // is empty or not numeric.
            pageIndex = 1;
            if (!string.IsNullOrEmpty(strShowRows))
            {
                if (ChangeHope.Common.ValidateHelper.IsNumber(strShowRows))
                {
                    pageIndex = Convert.ToInt32(strShowRows);
                }
            }

            //显示列数
            int pageColumns;
            // Columns default to 1 in the same way; this value also decides where a table row is
            // closed below.
            pageColumns = 1;
            if (!string.IsNullOrEmpty(strShowColumns))
            {
                if (ChangeHope.Common.ValidateHelper.IsNumber(strShowColumns))
                {
                    pageColumns = Convert.ToInt32(strShowColumns);
                }
            }

            //显示行数等于每页记录数
            int pageSize;
            // Records fetched equal rows times columns; for example, ShowRows "3" and ShowColumns
            // "2" give pageSize 6.
            pageSize = pageIndex * pageColumns;

            //内容字符属性
            int nStrNum = 8;
            if (!string.IsNullOrEmpty(strContentCharacter))
            {
                if (ChangeHope.Common.ValidateHelper.IsNumber(strContentCharacter))
                {
                    // nStrNum keeps its default of 8 unless YX:ContentCharacter is numeric.
                    nStrNum = Convert.ToInt32(strContentCharacter);
                }
            }

            //获取回复信息
            string id = PageRequest.GetQueryString("q_commentid");
            // A missing comment id ends the method early with the no-replies message and runs no
            // query.
            if (id == "")
            {
                return "暂无回复内容。";
            }
            int commentId;
            // Only the parsed integer, not the raw query value, is concatenated into the filter
            // below; a non-numeric id returns the no-replies message.
            if (!int.TryParse(id, out commentId))
            {
                return "暂无回复内容。";
            }
            string pid = PageRequest.GetQueryString("q_productid");
            PelneLor.BLL.Accessories.CommentReply replyBll = new PelneLor.BLL.Accessories.CommentReply();
            PelneLor.BLL.Member.MemberAccount accountBll = new PelneLor.BLL.Member.MemberAccount();
            PelneLor.BLL.Member.MemberRank rankBll = new PelneLor.BLL.Member.MemberRank();
            // GetList receives the sort clause, the page size and an extra condition string
            // starting with " and ", and returns a reader plus a paging toolbar.
            DataByPage dataPage = replyBll.GetList(" [order by] replytime desc", pageSize, " and commentid=" + commentId);
            if (dataPage.DataReader != null)
            {
                try
                {
                // i counts the rows read so far; it numbers the floors and decides where table
                // rows break.
                int i = 0;
                while (dataPage.DataReader.Read())
                {
                    i++;
                    string userName = string.Empty;
                    string imgUrl = string.Empty;
                    string userRank = string.Empty;

                    // Each reply triggers one account lookup and, if the account exists, one rank
                    // lookup. When the account or rank is missing, the name, rank and image stay
                    // empty.
                    PelneLor.Model.Member.MemberAccount mAccount = accountBll.GetModel(int.Parse(dataPage.DataReader["uid"].ToString()));
                    if (mAccount != null )
                    {
                        userName = mAccount.UserId;
                        PelneLor.Model.Member.MemberRank rank = rankBll.GetModel(int.Parse(mAccount.UserGroup.ToString()));
                        if (rank != null)
                        {
                            imgUrl = rank.LogoPic;
                            userRank = rank.Name;
                        }
                    }
                    //解析HTML字符
                    string strConvertHtml = strHtml.ToString();
                    //评论会员用户名
                    if (strConvertHtml.IndexOf("[#Reply_UserName]") > -1)
                    {
                        strConvertHtml = strConvertHtml.Replace("[#Reply_UserName]", (userName));
                    }
                    //评论会员等级，合并省略写法
                    if (strConvertHtml.IndexOf("[#Reply_LevelImage]") > -1)
                    {
                        if (string.IsNullOrEmpty(imgUrl))
                        {
                            // A reply whose author has no rank logo, or no account, shows the
                            // placeholder image under DummyPaht.
                            imgUrl = def.DummyPaht + "images/none_50.gif";
                        }
                        strConvertHtml = strConvertHtml.Replace("[#Reply_LevelImage]", (imgUrl));
                    }
                    //评论等级
                    if (strConvertHtml.IndexOf("[#Reply_Level]") > -1)
                    {
                        strConvertHtml = strConvertHtml.Replace("[#Reply_Level]", (userRank));
                    }
                    //评论内容
                    if (strConvertHtml.IndexOf("[#Reply_Conent]") > -1)
                    {
                        // Only the reply content is HTML-encoded, so markup typed in a reply shows
                        // as text; the user name, rank and time are inserted as read.
                        strConvertHtml = strConvertHtml.Replace("[#Reply_Conent]", System.Web.HttpUtility.HtmlEncode(dataPage.DataReader["content"].ToString()));
                    }
                    //评论时间
                    if (strConvertHtml.IndexOf("[#Reply_DateTime]") > -1)
                    {
                        // The reply time uses the reader value's default ToString, so its format
                        // follows the server's culture.
                        strConvertHtml = strConvertHtml.Replace("[#Reply_DateTime]", (dataPage.DataReader["replytime"].ToString()));
                    }
                    //楼层
                    if (strConvertHtml.IndexOf("[#Reply_Storey]") > -1)
                    {
                        // The floor number restarts at 1 for each fetched list, so the newest
                        // reply in it is "1楼".
                        strConvertHtml = strConvertHtml.Replace("[#Reply_Storey]", (i + "楼"));
                    }

                    strRepliesList.Append(strConvertHtml);

                    // With layout "1", a "</tr><tr>" is added after every pageColumns replies;
                    // with 2 columns it follows replies 2, 4 and 6. The template is expected to
                    // supply the cells.
                    if (strTempletLayout == "1")
                    {
                        if (i % pageColumns == 0)
                        {
                            strRepliesList.Append("</tr><tr>");
                        }
                    }
                }
                //分页工具条
                if (strWhetherPagination == "0")
                {
                    // The paging toolbar is appended only when YX:WhetherPagination is exactly
                    // "0".
                    strRepliesList.Append(dataPage.ReceptionToolBar);
                }
                }
                finally
                {
                    // The finally block closes the reader even if an account or rank lookup throws
                    // while rows are being read.
                    dataPage.DataReader.Close();
                    dataPage.DataReader.Dispose();
                }
            }
            else
            {
                // A null reader gives the no-replies message, but a reader with no rows returns an
                // empty list, or only the toolbar.
                return "暂无回复内容。";
            }
            return strRepliesList.ToString();
        }
        #endregion

        #region 标签：商品列表样式操作标签
        /// <summary>
        /// 构造商品列表样式操作标签
        /// </summary>
        public string ProductListMakeup()
        {
            // Fills sort and view-switch link placeholders in the label template; an empty
            // template is returned unchanged.
            string strHtml = Label_Inserted;
            string filename = GetParamValue("YX:FileName");
            PelneLor.Common.SysParameter def = new PelneLor.Common.SysParameter();
            if (!string.IsNullOrEmpty(strHtml))
            {
                string sUrl;

                //解析排列操作属性[价格]
                if (strHtml.IndexOf("[#Compositor_Price]") > -1)
                {
                    // Each sort link passes only a q_Sort value with an empty file name to URL, so
                    // the link keeps the current page and changes its sort field.
                    sUrl = "<a href=" + PelneLor.Common.Common.URL("q_Sort=Pro_ShopPrice", "") + ">价格</a>";
                    strHtml = strHtml.Replace("[#Compositor_Price]", sUrl);
                }

                //解析排列操作属性[上架时间]
                if (strHtml.IndexOf("[#Compositor_Time]") > -1)
                {
                    sUrl = "<a href=" + PelneLor.Common.Common.URL("q_Sort=Pro_AutoUp", "") + ">上架时间</a>";
                    strHtml = strHtml.Replace("[#Compositor_Time]", sUrl);
                }

                //解析排列操作属性[默认显示]
                if (strHtml.IndexOf("[#Compositor_AllShow]") > -1)
                {
                    sUrl = "<a href=" + PelneLor.Common.Common.URL("q_Sort=Pro_Id", "") + ">默认显示</a>";
                    strHtml = strHtml.Replace("[#Compositor_AllShow]", sUrl);
                }

                // The view links need YX:FileName; without it, the "[#Makeup_...]" placeholders
                // stay in the output unreplaced.
                if (!string.IsNullOrEmpty(filename))
                {

                    //解析样式操作属性[按缩略图方式查看]
                    if (strHtml.IndexOf("[#Makeup_Pic]") > -1)
                    {
                        sUrl = "<a href=" + PelneLor.Common.Common.URL("", filename) + ">按缩略图方式查看</a>";
                        strHtml = strHtml.Replace("[#Makeup_Pic]", sUrl);
                    }

                    //解析样式操作属性[按列表方式查看]
                    if (strHtml.IndexOf("[#Makeup_List]") > -1)
                    {
                        // The three views differ only by a suffix on the file name: none for
                        // thumbnails, "2" for the list and "3" for images. A file name "list"
                        // gives "list", "list2" and "list3".
                        sUrl = "<a href=" + PelneLor.Common.Common.URL("", filename + "2") + ">按列表方式查看</a>";
                        strHtml = strHtml.Replace("[#Makeup_List]", sUrl);
                    }

                    //解析样式操作属性[按图片方式查看]
                    if (strHtml.IndexOf("[#Makeup_Images_List]") > -1)
                    {
                        sUrl = "<a href=" + PelneLor.Common.Common.URL("", filename + "3") + ">按图片方式查看</a>";
                        strHtml = strHtml.Replace("[#Makeup_Images_List]", sUrl);
                    }


                    //解析样式操作属性[以缩略图方式显示图片]
                    if (strHtml.IndexOf("[#Makeup_Pic_Images]") > -1)
                    {
                        // The icon path joins DummyPaht, the site template path and a fixed image
                        // name, so each template folder must contain these three images.
                        sUrl = "<a href=" + PelneLor.Common.Common.URL("", filename) + "><img src='" + def.DummyPaht + def.WebSiteTemplatePath + "/images/Images_ListShow.gif' border='0' alt='切换到缩略图显示'></a>";
                        strHtml = strHtml.Replace("[#Makeup_Pic_Images]", sUrl);
                    }

                    //解析样式操作属性[以列表方式显示图片]
                    if (strHtml.IndexOf("[#Makeup_List_Images]") > -1)
                    {
                        sUrl = "<a href=" + PelneLor.Common.Common.URL("", filename + "2") + "><img src='" + def.DummyPaht + def.WebSiteTemplatePath + "/images/Pic_ListShow.gif' border='0' alt='切换到列表显示'></a>";
                        strHtml = strHtml.Replace("[#Makeup_List_Images]", sUrl);
                    }

                    //解析样式操作属性[以图片方式显示图片]
                    if (strHtml.IndexOf("[#Makeup_Images_Images]") > -1)
                    {
                        sUrl = "<a href=" + PelneLor.Common.Common.URL("", filename + "3") + "><img src='" + def.DummyPaht + def.WebSiteTemplatePath + "/images/images_Show.gif' border='0' alt='切换到图片显示'></a>";
                        strHtml = strHtml.Replace("[#Makeup_Images_Images]", sUrl);
                    }
                }
            }
            // strHtml holds the substituted template, or the original when it was empty.
            return strHtml;
        }
        #endregion

        #region 标签：浏览过的商品展示标签
        /// <summary>
        /// Renders the products stored in the browsing-history cookie, at most rows times columns
        /// entries, using the label template once per product.
        /// </summary>
        public string HistorySkim()
        {
            //解析标签获取      
            string strHtml = Label_Inserted;
            //模板排列属性[属性值：横向显示，纵向显示]
            string strTempletLayout = GetParamValue("YX:TempletLayout");
            //显示行数属性[横向显示-显示行数横向为1]
            string strShowRows = GetParamValue("YX:ShowRows");
            // ShowRows and ShowColumns default to "1" here, so the limit without attributes is one
            // product.
            if (string.IsNullOrEmpty(strShowRows))
            {
                strShowRows = "1";
            }
            //显示列数属性[纵向显示-显示列数纵向为1]
            string strShowColumns = GetParamValue("YX:ShowColumns");
            if (string.IsNullOrEmpty(strShowColumns))
            {
                strShowColumns = "1";
            }
            //名称字符属性
            string strNameCharacter = GetParamValue("YX:NameCharacter");
            //是否略写属性
            string strWhetherOmit = GetParamValue("YX:WhetherOmit");

            // The list holds product ids as strings; its order, as returned by the cookie helper,
            // is the display order.
            List<string> productsList = PelneLor.Common.CookieUtil.GetAllHistoryCookie();
            StringBuilder strProList = new StringBuilder();
            string strConvertHtml = string.Empty;
            PelneLor.BLL.Product.ProductInfo productInfoBll = new PelneLor.BLL.Product.ProductInfo();
            PelneLor.Model.Product.ProductInfo productInfo = null;
            PelneLor.Common.SysParameter def = new PelneLor.Common.SysParameter();
            if (productsList != null && productsList.Count > 0)
            {
                if (!string.IsNullOrEmpty(strHtml))
                {
                    for (int i = 0; i < productsList.Count; i++)
                    {
                        string id = productsList[i];
                        //解析HTML字符
                        strConvertHtml = strHtml;

                        //调用方法
                        productInfo = productInfoBll.GetModel(Convert.ToInt32(id));
                        // An id with no product record adds no HTML but still uses one of the
                        // display slots, because the limit below counts list positions, not
                        // rendered products.
                        if (productInfo != null)
                        {
                            //商品编号
                            if (strConvertHtml.IndexOf("[#Product_No]") > -1)
                            {
                                strConvertHtml = strConvertHtml.Replace("[#Product_No]", productInfo.pro_NO.ToString());
                            }
                            //商品单位
                            if (strConvertHtml.IndexOf("[#Product_Unit]") > -1)
                            {
                                strConvertHtml = strConvertHtml.Replace("[#Product_Unit]", productInfo.pro_Unit.ToString());
                            }
                            //商品名称,合并了省略写法
                            //名称字符属性
                            int nStrNum = 8;
                            if (!string.IsNullOrEmpty(strNameCharacter))
                            {
                                if (ChangeHope.Common.ValidateHelper.IsNumber(strNameCharacter))
                                {
                                    // The name length defaults to 8 characters and is recomputed
                                    // for every product, though it depends only on the label
                                    // attributes.
                                    nStrNum = Convert.ToInt32(strNameCharacter);
                                }
                            }
                            //是否略写属性
                            string appendStr = "...";
                            // Only the exact string "False" turns off the "..." suffix; any other
                            // value, including empty, keeps it.
                            if (strWhetherOmit == "False")
                            {
                                appendStr = "";
                            }
                            if (strConvertHtml.Contains("[#Product_Name]"))
                            {
                                // SubStringAndAppend cuts the name to nStrNum characters and adds
                                // appendStr; a null result is replaced by an empty string.
                                strConvertHtml = strConvertHtml.Replace("[#Product_Name]", ChangeHope.Common.StringHelper.SubStringAndAppend(productInfo.pro_Name.ToString(), nStrNum, appendStr) ?? "");
                            }
                            if (strConvertHtml.IndexOf("[#Product_Name]") > -1)
                            {
                                strConvertHtml = strConvertHtml.Replace("[#Product_Name]", productInfo.pro_Name.ToString());
                            }
                            //本店价格
                            if (strConvertHtml.IndexOf("[#Product_ShopPrice]") > -1)
                            {
                                // Prices are shown with two decimals, so 12.5 becomes "12.50".
                                strConvertHtml = strConvertHtml.Replace("[#Product_ShopPrice]", Convert.ToDouble(productInfo.pro_ShopPrice).ToString("f2"));
                            }
                            //市场价格
                            if (strConvertHtml.IndexOf("[#Product_MarketPrice]") > -1)
                            {
                                strConvertHtml = strConvertHtml.Replace("[#Product_MarketPrice]", Convert.ToDouble(productInfo.pro_MarketPrice).ToString("f2"));
                            }
                            //缩略图片
                            if (strConvertHtml.IndexOf("[#Product_Thumbnails]") > -1)
                            {
                                // A blank thumbnail path shows the default image under DummyPaht
                                // instead.
                                if (!string.IsNullOrEmpty(productInfo.pro_Thumbnail.Trim()))
                                {
                                    strConvertHtml = strConvertHtml.Replace("[#Product_Thumbnails]", def.DummyPaht + productInfo.pro_Thumbnail.Trim());
                                }
                                else
                                {
                                    strConvertHtml = strConvertHtml.Replace("[#Product_Thumbnails]", def.DummyPaht + "images/NaughtImages.gif");
                                }
                            }
                            //详细页网址
                            if (strConvertHtml.IndexOf("[#Product_Url]") > -1)
                            {
                                // The detail link passes q_productid to the "productcontent" page
                                // in the "product/" folder.
                                string OriRawUrl = PelneLor.Common.Common.UrlStr("productcontent", "q_productid=" + productInfo.pro_ID, "product/");
                                strConvertHtml = strConvertHtml.Replace("[#Product_Url]", OriRawUrl);
                            }

                            strProList.Append(strConvertHtml);
                        }
                        //显示条数达到行数乘列数时结束
                        if (Convert.ToInt32(strShowColumns) * Convert.ToInt32(strShowRows) == i + 1)
                        {
                            // The loop stops once position i + 1 equals columns times rows; with 2
                            // rows and 3 columns it ends after the sixth id. A product of 0 never
                            // matches, so every id is processed.
                            break;
                        }
                    }
                }
                else
                {
                    // History exists but the template is empty, so an empty string is returned.
                    return strProList.ToString();
                }
            }
            else
            {
                // The no-history message appears only when the cookie list is null or empty.
                strProList.Append("暂无浏览记录！");
            }

            return strProList.ToString();
        }
        #endregion

        #region 标签：创建链接标签

        /// <summary>
        /// 以COOKIES标识的标签创建网址
        /// </summary>
        /// <returns></returns>
        public string CreateURL()
        {
            // Builds a URL from YX:FileName, YX:URLParameter and YX:FilePath, then returns it bare
            // or wrapped in an anchor around the label's inner content.
            string str = string.Empty;
            string strHtml = Label_Inserted;
            string fileName = GetParamValue("YX:FileName");
            string parameterName = GetParamValue("YX:URLParameter");
            string path = GetParamValue("YX:FilePath");
            string target = GetParamValue("YX:Target");

            // This first URL is kept unless the parameter attribute has the literal value
            // "URLParameter".
            string OriRawUrl = PelneLor.Common.Common.UrlStr(fileName, parameterName, path);

            // The literal value "URLParameter" means the current request's query string is carried
            // over into the new URL.
            if (parameterName == "URLParameter")
            {
                string query = System.Web.HttpContext.Current.Request.Url.Query;
                if (!string.IsNullOrEmpty(query))
                {
                    // The query is rewritten into the semicolon form UrlStr takes: "?a=1&b=2"
                    // becomes "a=1;b=2". With no query string the parameters become empty.
                    parameterName = query.Replace("&", ";").Replace("?", "");
                }
                else
                {
                    parameterName = "";
                }
                OriRawUrl = PelneLor.Common.Common.UrlStr(fileName, parameterName, path);
            }
            // The URL is HTML-encoded once here, so both the anchor and the bare output contain
            // the encoded form, with "&" written as "&amp;".
            OriRawUrl = System.Web.HttpUtility.HtmlEncode(OriRawUrl);
            //生成标签内的内容
            if (!string.IsNullOrEmpty(strHtml))
            {
                if (!string.IsNullOrEmpty(target))
                {
                    // The anchor gets a Target attribute only when YX:Target is given, and its
                    // value is HTML-encoded as well.
                    str = "<a href='" + OriRawUrl + "'" + " Target='" + System.Web.HttpUtility.HtmlEncode(target) + "'" + ">" + strHtml + "</a>";
                }
                else
                {
                    str = "<a href=\"" + OriRawUrl + "\">" + strHtml + "</a>";
                }
            }
            else
            {
                // With an empty label body, the encoded URL alone is returned, so it can be placed
                // inside an href written in the template.
                str = OriRawUrl;
            }
            return str;
        }
        #endregion
    }
}
