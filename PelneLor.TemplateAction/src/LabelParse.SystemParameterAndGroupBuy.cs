/*
 * Resolves two template labels into page text. SystemParameter reads the YX:SystemParameter value
 * of the current label and maps it to a site setting from SysParameter, putting the site's
 * DummyPaht in front of path-like values; WebHead and WebBottom instead run Template.ReplaceLabels
 * on the label's inserted body. SendGroupBuyInfo reads its options from label parameters and
 * builds a where fragment and an id ordering. It fetches up to rows times columns group-buy
 * records and repeats the inserted label once per record, filling its [#...] placeholders and
 * summing sign-up counts from a second query per record. Both methods depend on Label_Inserted and
 * GetParamValue for the label being parsed.
 */
using System;
using System.Web;
using System.Data;
using System.Text;
using ChangeHope.Common;
using ChangeHope.DataBase;
using ChangeHope.WebPage;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.BLL.Product;
using PelneLor.BLL.Content;
using PelneLor.Model.Product;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 标签解析类。
    /// </summary>
    public partial class LabelParse
    {
        #region 站点调用标签方法---public string SystemParameter()
        /// <summary>
        /// 站点参数值。
        /// </summary>
        /// <returns>返回站点参数值字符串。</returns>
        public string SystemParameter()
        {//处理参数
            // Stays empty, and is returned as such, when the parameter is missing or names none of
            // the cases below.
            string tStr = string.Empty;
            string label = Label_Inserted;
            string Param_SystemParameter = GetParamValue("YX:SystemParameter");
            // Created before the parameter is checked, so it exists even when the result is empty.
            SysParameter bllSysParameter = new SysParameter();
            if (!string.IsNullOrEmpty(Param_SystemParameter))
            {
                switch (Param_SystemParameter)
                {
                    case "WebName":
                        {
                            tStr = bllSysParameter.WebSiteName;
                            break;
                        }
                    case "WebTitle":
                        {
                            // The title always gets the fixed suffix, even when the configured
                            // site title is empty.
                            tStr = bllSysParameter.WebSiteTitle + "- Powered by PelneLor";
                            break;
                        }
                    case "WebDummyPath":
                        {
                            // DummyPaht is also the prefix for the template path, logo, banner and
                            // group-buy images below, so a change to it moves all of these.
                            tStr = bllSysParameter.DummyPaht;
                            break;
                        }
                    case "WebDescription":
                        {
                            tStr = bllSysParameter.WebSiteDescription;
                            break;
                        }
                    case "WebKeyword":
                        {
                            tStr = bllSysParameter.WebSiteKey;
                            break;
                        }
                    case "WebCopyright":
                        {
                            tStr = bllSysParameter.WebSiteCopyright;
                            break;
                        }
                    case "WebTempletPath":
                        {
                            // The replace runs on the joined string, so any "/template/" in it is
                            // rewritten; e.g. "/site/" + "template/blue/" gives
                            // "/site/template/blue/", which becomes "/site/templates/blue/".
                            tStr = (bllSysParameter.DummyPaht + bllSysParameter.WebSiteTemplatePath).Replace("/template/", "/templates/");
                            break;
                        }
                    case "WebLogo":
                        {
                            tStr = bllSysParameter.DummyPaht + bllSysParameter.WebSiteLogo;
                            break;
                        }
                    case "WebBanner":
                        {
                            tStr = bllSysParameter.DummyPaht + bllSysParameter.WebSiteBrannd;
                            break;
                        }
                    case "WebHead":
                        {
                            // WebHead reads no site setting: it returns the label's own inserted
                            // content with any nested labels replaced, exactly as WebBottom does.
                            tStr = Template.ReplaceLabels(label);
                            break;
                        }
                    case "WebBottom":
                        {
                            tStr = Template.ReplaceLabels(label);
                            break;
                        }
                    // Unlisted names are not reported; the label simply resolves to an empty
                    // string.
                    default:
                        break;
                }
            }
            return tStr;
        }
        #endregion

        #region 组团信息标签---SendGroupBuyInfo()
        /// <summary>
        /// Renders group-buy activities by filling the inserted label once per record and
        /// concatenating the results, optionally followed by a pagination toolbar.
        /// </summary>
        public string SendGroupBuyInfo()
        {
            string tStr = string.Empty;
            string label = Label_Inserted;
            string ShowType = GetParamValue("YX:ShowType");//信息类型
            string ShowMode = GetParamValue("YX:ShowMode");//调用范围
            string CompositorType = GetParamValue("YX:CompositorType");//排序方式
            string CompositorField = GetParamValue("YX:CompositorField");//排序字段
            string ShowRows = GetParamValue("YX:ShowRows");//显示行数
            string ShowColumns = GetParamValue("YX:ShowColumns");//显示列数    
            string WhetherOmit = GetParamValue("YX:WhetherOmit");//是否省略
            string NameCharacter = GetParamValue("YX:NameCharacter");//标题字符
            string WhetherPagination = GetParamValue("YX:WhetherPagination");//是否分页
            string TempletLayout = GetParamValue("YX:TempletLayout");//模板陪布局
            string BewriteCharacter = GetParamValue("YX:BewriteCharacter");//简述字符

            string tWhereStr = string.Empty;//条件
            StringBuilder StringBuilders = new StringBuilder();
            SysParameter bllSysParameter = new SysParameter();
            //显示记录行列
            int RowsColumns = 1;
            if (!string.IsNullOrEmpty(ShowRows))
            {
                if (ValidateHelper.IsNumber(ShowRows))
                {
                    RowsColumns = Convert.ToInt32(ShowRows);
                }
            }
            int ShowItemRows = 1;
            if (!string.IsNullOrEmpty(ShowColumns))
            {
                if (ValidateHelper.IsNumber(ShowColumns))
                {
                    ShowItemRows = Convert.ToInt32(ShowColumns);
                }
            }

            //动态为行列
            int iRowsColumns = RowsColumns * ShowItemRows;
            //获取长度
            int BiaoTi = 20;
            if (!string.IsNullOrEmpty(NameCharacter))
            {
                if (ValidateHelper.IsNumber(NameCharacter))
                {
                    BiaoTi = Convert.ToInt32(NameCharacter);
                }
            }
            //简述长度
            int JianShu = 40;
            if (!string.IsNullOrEmpty(BewriteCharacter))
            {
                if (ValidateHelper.IsNumber(BewriteCharacter))
                {
                    JianShu = Convert.ToInt32(BewriteCharacter);
                }
            }

            //调用范围
            if (ValidateHelper.IsNumber(ShowMode)) 
            {
                if (ShowMode == "1")
                {
                    int tProductid = PageRequest.GetQueryInt("q_productid");
                    if (tProductid > 0)
                    {
                        // GetQueryInt yields an int, so only a number is joined into this
                        // condition.
                        tWhereStr += " and productid=" + tProductid;
                    }
                }             
            }

            // ShowType "1" drops records whose state is 0; any other value adds no condition.
            if (!string.IsNullOrEmpty(ShowType))
            {
                if (ShowType == "1")//未过期
                {
                    tWhereStr += " and state<>0";
                }
            }
            

            //排序方式
            string tOrder = string.Empty;
            // Ordering is by id only and is added only when CompositorType is set; the direction
            // is read from CompositorType, and anything but "desc" sorts ascending.
            if (!string.IsNullOrEmpty(CompositorType))
            {
                if (CompositorType == "desc")
                {
                    tOrder += " [order by] id desc";
                }
                else
                {
                    tOrder += " [order by] id asc";
                }
            }
            // The match is case-sensitive: only the exact text "true" makes truncated titles and
            // synopses end with "...".
            string ornot = "";
            if (WhetherOmit == "true")
            {
                ornot = "...";
            }
            else
            {
                ornot = "";
            }
            // With no inserted content nothing is queried, and the method returns an empty string
            // without a toolbar.
            if (!string.IsNullOrEmpty(label))
            {                
                Product_SendGroupBuyInfo bllIproudct_sendgroupbuyinfo = new Product_SendGroupBuyInfo();
                GroupBuy_OnlineSignUpInfo bllIgroupbuy_onlinesignupinfo = new GroupBuy_OnlineSignUpInfo();
                // The where fragments each start with " and " and are passed joined in order;
                // tOrder is empty when no CompositorType was given.
                DataByPage datapage = bllIproudct_sendgroupbuyinfo.GetList(tOrder, iRowsColumns, tWhereStr);
                // With no reader no items are rendered, but the toolbar can still be added below.
                if (datapage.DataReader != null)
                {
                    while (datapage.DataReader.Read())
                    {
                        int signupnumber = 0;
                        //计算组团人数
                        DataTable datatable = bllIgroupbuy_onlinesignupinfo.GetActivityList(datapage.DataReader["id"].ToString());
                        if (datatable.Rows.Count > 0)
                        {
                            for (int i = 0; i < datatable.Rows.Count; i++)
                            {
                                signupnumber += Convert.ToInt32(datatable.Rows[i]["signupcount"].ToString());
                            }
                        }
                        // Each record starts from a fresh copy of the label, and each placeholder
                        // is replaced only when the template contains it.
                        string tAcitemTemplet = label;//添加调用标签模板
                        if (tAcitemTemplet.IndexOf("[#ActivityNO]") > -1)//团号 
                        {
                            tAcitemTemplet = tAcitemTemplet.Replace("[#ActivityNO]", "No." + datapage.DataReader["id"].ToString());
                        }

                        if (tAcitemTemplet.IndexOf("[#Title]") > -1)//添加标题 
                        {
                            // Titles longer than BiaoTi characters are cut and given the ornot
                            // suffix.
                            tAcitemTemplet = tAcitemTemplet.Replace("[#Title]", StringHelper.SubStringAndAppend(datapage.DataReader["title"].ToString(), BiaoTi, ornot));
                        }
                    
                        if (tAcitemTemplet.IndexOf("[#Synopsis]") > -1)//简述 
                        {
                            tAcitemTemplet = tAcitemTemplet.Replace("[#Synopsis]", StringHelper.SubStringAndAppend(datapage.DataReader["synopsis"].ToString(), JianShu, ornot));
                        }

                        if (tAcitemTemplet.IndexOf("[#Images]") > -1)//图片
                        {                          
                            string tImg = string.Empty;
                            // An empty images column falls back to the default image; either way
                            // the path is prefixed with DummyPaht.
                            if (datapage.DataReader["images"].ToString() != string.Empty && datapage.DataReader["images"].ToString() != "")
                            {
                                tImg = datapage.DataReader["images"].ToString();
                            }
                            else
                            {
                                tImg = "images/NaughtImages.gif";
                            }
                            tAcitemTemplet = tAcitemTemplet.Replace("[#Images]", bllSysParameter.DummyPaht + tImg);
                        }

                        if (tAcitemTemplet.IndexOf("[#Starte]") > -1)//状态
                        {
                            string state = string.Empty;
                            // Only state "1" has a label; every other state leaves the placeholder
                            // empty.
                            if (datapage.DataReader["state"].ToString() == "1")
                            {
                                state = "正在招集";
                            }
                            tAcitemTemplet = tAcitemTemplet.Replace("[#Starte]", state);
                        }

                        if (tAcitemTemplet.IndexOf("[#SignUpNumber]") > -1)//报名人数
                        {
                            tAcitemTemplet = tAcitemTemplet.Replace("[#SignUpNumber]", signupnumber.ToString());
                        }
                       
                        if (tAcitemTemplet.IndexOf("[#GroupBuyQQ]") > -1)//团主QQ
                        {
                            // Database values such as the QQ, address and times are inserted as
                            // stored, with no encoding.
                            tAcitemTemplet = tAcitemTemplet.Replace("[#GroupBuyQQ]", datapage.DataReader["activityqq"].ToString());
                        }

                        if (tAcitemTemplet.IndexOf("[#ActivityAddress]") > -1)//活动出发地
                        {
                            tAcitemTemplet = tAcitemTemplet.Replace("[#ActivityAddress]", datapage.DataReader["address"].ToString());
                        }

                        if (tAcitemTemplet.IndexOf("[#SignUpUrl]") > -1)//报名加入
                        {
                            string handlestate = string.Empty;
                            // The link carries both the activity id and its product id as query
                            // values for the sign-up form.
                            string preurl = Common.UrlStr("product_onlinesignup_form", "q_activityid=" + datapage.DataReader["id"].ToString() + ";q_productid=" + datapage.DataReader["productid"].ToString(),"product/") ;
                            // Once the end time has passed, the URL becomes "#", so an expired
                            // activity renders a link that goes nowhere.
                            if (Convert.ToDateTime(datapage.DataReader["activityendtime"].ToString()) < DateTime.Now)
                            {
                                handlestate = "<span color='#ccc'>报名已结束</span>";
                                preurl = "#";
                            }
                            else
                            {
                                handlestate = "报名加入";
                            }
                            tAcitemTemplet = tAcitemTemplet.Replace("[#SignUpUrl]", preurl);
                        }

                        if (tAcitemTemplet.IndexOf("[#ActivityStarteTime]") > -1)//活动开始
                        {
                            // Times are inserted in the default string form of the reader value.
                            tAcitemTemplet = tAcitemTemplet.Replace("[#ActivityStarteTime]", datapage.DataReader["activitystarttime"].ToString());
                        }

                        if (tAcitemTemplet.IndexOf("[#ActivityEndTime]") > -1)//活动结束
                        {
                            tAcitemTemplet = tAcitemTemplet.Replace("[#ActivityEndTime]", datapage.DataReader["activityendtime"].ToString());
                        }

                        if (tAcitemTemplet.IndexOf("[#AcitvityInfoURL]") > -1)//活动信息
                        {
                            // Links to the activity details page by activity id.
                            tAcitemTemplet = tAcitemTemplet.Replace("[#AcitvityInfoURL]", Common.UrlStr("acivityinfocontent", "q_activityid=" + datapage.DataReader["id"].ToString(),"product/"));
                        }                      

                        // Filled copies are appended in reader order, which follows tOrder when it
                        // is set.
                        StringBuilders.Append(tAcitemTemplet);                       
                    }


                }
                // The reader is closed after all rows are consumed and before the toolbar is read.
                if (datapage.DataReader != null)
                {
                    datapage.DataReader.Close();
                }
                // The toolbar goes after all items, only when WhetherPagination is exactly "true".
                if (WhetherPagination == "true")
                {
                    StringBuilders.Append(datapage.ReceptionToolBar);
                }
            }
            return StringBuilders.ToString();
        }
        #endregion
    }
}
