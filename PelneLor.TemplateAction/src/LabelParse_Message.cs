/*
 * Renders the message-board label for a template page in one of two modes, chosen by the label's
 * YX:Option parameter. "LeaveWrodInfo" reads a page of audited messages through the Leaveword
 * business class and fills the label's inner template once per record. "LeaveWrodForm" swaps form
 * placeholders for fixed input markup. Both modes read label parameters through GetParamValue and
 * start from the inner template in Label_Inserted, which belong to the rest of the partial
 * LabelParse class. The StoreId request value either narrows the listed messages to one store or
 * is carried into the form as a hidden field.
 */
using System;
using System.Text;
using PelneLor.BLL.Accessories;
using PelneLor.Model.Accessories;
using ChangeHope.DataBase;
using ChangeHope.Common;
using ChangeHope.WebPage;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 留言板标签
    /// </summary>
    public partial class LabelParse
    {
        protected int Param_Loop;
        protected bool WhetherLoop;
        protected EnumLabelType Param_LabelType;

        /// <summary>
        /// 留言板标签
        /// </summary>
        /// <returns></returns>
        public string LeaveWrod()
        {
            // Inner template text between the label's tags; every record and the form branch start
            // from this unchanged string, so edits to it never carry across rows.
            string label = Label_Inserted;


            // Each parameter comes back as a string and is compared to literals such as "0" and
            // "1", so an absent parameter simply matches none of the branches below.
            string templetLayout = GetParamValue("YX:TempletLayout");       //模板布局
            string whetherPagination = GetParamValue("YX:WhetherPagination");   //是否分页
            string showRows =  GetParamValue("YX:ShowRows");              //每页行数
            string showColumns = GetParamValue("YX:ShowColumns");                 //每行列数
            string option = GetParamValue("YX:Option");          //留言板类型
            string isStoreLeaveWord = GetParamValue("YX:IsStoreLeaveWord");    //是否是商家留言
            // Any option other than the two handled values falls through to the fixed message
            // returned at the end.
            if (option == "LeaveWrodInfo")
            {
                // Rows default to 1 when the parameter is missing or fails the numeric check, so a
                // bad value still yields a usable page size.
                int row = 1;
                if (!string.IsNullOrEmpty(showRows))
                {
                    if (ValidateHelper.IsNumber(showRows))
                        row = Convert.ToInt32(showRows);
                }
                // Columns follow the same default-to-1 rule as rows; the value also sets where
                // table-row breaks fall in the grid layout.
                int column = 1;
                if (!string.IsNullOrEmpty(showColumns))
                {
                    if (ValidateHelper.IsNumber(showColumns))
                        column = Convert.ToInt32(showColumns);
                }

                // Records per page are rows times columns, e.g. ShowRows 5 and ShowColumns 2 give
                // a page of 10 messages.
                int pagesize = row * column;

                // Only audited messages are listed; every further condition is appended with a
                // leading " and ".
                string where = " and isauditing=1";
                // "1" narrows to the StoreId from the request, added only when it passes the
                // numeric check, otherwise no store filter applies; "0" restricts to messages with
                // storeid 0; any other value lists all stores.
                if (isStoreLeaveWord == "1")
                {
                    string storeId = PageRequest.GetString("StoreId");
                    if (ValidateHelper.IsNumber(storeId))
                    {
                        where = where + " and storeid=" + storeId;
                    }
                }
                else if (isStoreLeaveWord == "0")
                {
                    where += " and storeid=0";
                }

                // Newest messages first by descending id; the bracketed prefix is passed as-is for
                // GetList to interpret.
                string sortorder = "[order by] id desc";
                Leaveword bllLeaveWord = new Leaveword();
                // The returned DataByPage supplies both the record reader walked below and the
                // pager markup in ReceptionToolBar used after the loop.
                DataByPage dataByPage = bllLeaveWord.GetList(sortorder, pagesize, where);

                System.Text.StringBuilder sbLeaveHtml = new System.Text.StringBuilder();
                // One-based item counter used only by the grid layout to decide when a row is
                // full.
                int i = 1;
                // With no reader nothing is rendered, but the pagination step below still runs.
                if (dataByPage.DataReader!=null)
                {
                    while (dataByPage.DataReader.Read())
                    {
                        // Fresh copy of the template for this record so its placeholders can be
                        // replaced again.
                        string labelInfo = label;
                        if (labelInfo.IndexOf("[#Leave_Name]") > -1)
                        {
                            // Each placeholder is handled only if the template contains it; an
                            // empty field removes the placeholder instead of leaving its token in
                            // the page.
                            if (dataByPage.DataReader["username"].ToString() != string.Empty && dataByPage.DataReader["username"].ToString() != null)
                            {
                                // User-supplied text such as the name is HTML-encoded so markup
                                // typed into a message appears as text.
                                labelInfo = labelInfo.Replace("[#Leave_Name]", System.Web.HttpUtility.HtmlEncode(dataByPage.DataReader["username"].ToString()));
                            }
                            else
                            {
                                labelInfo = labelInfo.Replace("[#Leave_Name]", "");
                            }
                        }

                        if (labelInfo.IndexOf("[#Leave_Time]") > -1)
                        {
                            if (dataByPage.DataReader["adddate"].ToString() != string.Empty && dataByPage.DataReader["adddate"].ToString() != null)
                            {
                                // Dates are inserted as the reader's default string form of the
                                // column.
                                labelInfo = labelInfo.Replace("[#Leave_Time]", dataByPage.DataReader["adddate"].ToString());
                            }
                            else
                            {
                                labelInfo = labelInfo.Replace("[#Leave_Time]", "");
                            }
                        }

                        if (labelInfo.IndexOf("[#Leave_Title]") > -1)
                        {
                            if (dataByPage.DataReader["title"].ToString() != string.Empty && dataByPage.DataReader["title"].ToString() != null)
                            {
                                labelInfo = labelInfo.Replace("[#Leave_Title]", System.Web.HttpUtility.HtmlEncode(dataByPage.DataReader["title"].ToString()));
                            }
                            else
                            {
                                labelInfo = labelInfo.Replace("[#Leave_Title]", "");
                            }
                        }
                        if (labelInfo.IndexOf("[#Leave_Content]") > -1)
                        {
                            if (dataByPage.DataReader["content"].ToString() != string.Empty && dataByPage.DataReader["content"].ToString() != null)
                            {
                                // Newlines are stripped before encoding, so the message body
                                // renders as one run of text.
                                labelInfo = labelInfo.Replace("[#Leave_Content]", System.Web.HttpUtility.HtmlEncode(dataByPage.DataReader["content"].ToString().Replace("\n", "")));
                            }
                            else
                            {
                                labelInfo = labelInfo.Replace("[#Leave_Content]", "");
                            }
                        }
                        if (labelInfo.IndexOf("[#Leave_IP]") > -1)
                        {
                            if (dataByPage.DataReader["ip"].ToString() != string.Empty && dataByPage.DataReader["ip"].ToString() != null)
                            {
                                labelInfo = labelInfo.Replace("[#Leave_IP]", System.Web.HttpUtility.HtmlEncode(dataByPage.DataReader["ip"].ToString()));
                            }
                            else
                            {
                                labelInfo = labelInfo.Replace("[#Leave_IP]", "");
                            }
                        }
                        if (labelInfo.IndexOf("[#Leave_Email]") > -1)
                        {
                            if (dataByPage.DataReader["email"].ToString() != string.Empty && dataByPage.DataReader["email"].ToString() != null)
                            {
                                labelInfo = labelInfo.Replace("[#Leave_Email]", System.Web.HttpUtility.HtmlEncode(dataByPage.DataReader["email"].ToString()));
                            }
                            else
                            {
                                labelInfo = labelInfo.Replace("[#Leave_Email]", "");
                            }
                        }
                        if (labelInfo.IndexOf("[#Leave_QQ]") > -1)
                        {
                            if (dataByPage.DataReader["qq"].ToString() != string.Empty && dataByPage.DataReader["qq"].ToString() != null)
                            {
                                labelInfo = labelInfo.Replace("[#Leave_QQ]", System.Web.HttpUtility.HtmlEncode(dataByPage.DataReader["qq"].ToString()));
                            }
                            else
                            {
                                labelInfo = labelInfo.Replace("[#Leave_QQ]", "");
                            }
                        }
                        if (labelInfo.IndexOf("[#Leave_RevertContent]") > -1)
                        {
                            if (dataByPage.DataReader["replycontent"].ToString() != string.Empty && dataByPage.DataReader["replycontent"].ToString() != null)
                            {
                                // The reply text has its newlines stripped and is inserted without
                                // HTML encoding.
                                labelInfo = labelInfo.Replace("[#Leave_RevertContent]", dataByPage.DataReader["replycontent"].ToString().Replace("\n", ""));
                            }
                            else
                            {
                                labelInfo = labelInfo.Replace("[#Leave_RevertContent]", "");
                            }
                        }
                        if (labelInfo.IndexOf("[#Leave_Address]") > -1)
                        {
                            if (dataByPage.DataReader["address"].ToString() != string.Empty && dataByPage.DataReader["address"].ToString() != null)
                            {
                                labelInfo = labelInfo.Replace("[#Leave_Address]", System.Web.HttpUtility.HtmlEncode(dataByPage.DataReader["address"].ToString().Replace("\n", "")));
                            }
                            else
                            {
                                labelInfo = labelInfo.Replace("[#Leave_Address]", "");
                            }
                        }
                        if (labelInfo.IndexOf("[#Leave_RevertTime]") > -1)
                        {
                            if (dataByPage.DataReader["replydate"].ToString() != string.Empty && dataByPage.DataReader["replydate"].ToString() != null)
                            {
                                labelInfo = labelInfo.Replace("[#Leave_RevertTime]", dataByPage.DataReader["replydate"].ToString());
                            }
                            else
                            {
                                labelInfo = labelInfo.Replace("[#Leave_RevertTime]", "");
                            }
                        }
                        if (labelInfo.IndexOf("[#Leave_RevertTime]") > -1)
                        {
                            if (dataByPage.DataReader["replydate"].ToString() != string.Empty && dataByPage.DataReader["replydate"].ToString() != null)
                            {
                                labelInfo = labelInfo.Replace("[#Leave_RevertTime]", dataByPage.DataReader["replydate"].ToString());
                            }
                            else
                            {
                                labelInfo = labelInfo.Replace("[#Leave_RevertTime]", "");
                            }
                        }

                        // Layout "0" concatenates records back to back; any other value treats
                        // each record as a cell and closes the row after every column-th record.
                        if (templetLayout == "0")
                        {
                            sbLeaveHtml.Append(labelInfo);
                        }
                        else
                        {
                            sbLeaveHtml.Append(labelInfo);
                            // With 3 columns, the row break is written after items 3, 6, 9 and so
                            // on.
                            if (i % column == 0)
                                sbLeaveHtml.Append("</tr><tr>");
                            i = i + 1;
                        }
                    }
                    // The reader is closed once every record has been read.
                    dataByPage.DataReader.Close();
                }
                // "0" appends the pager toolbar after the records; "1" wraps the records in a
                // full-width table with no toolbar; other values return the records alone.
                if (whetherPagination == "0")
                {
                    sbLeaveHtml.Append(dataByPage.ReceptionToolBar);
                }
                else if(whetherPagination  == "1")
                {
                    return "<table width='100%'>" + sbLeaveHtml.ToString() + "</table>";
                }

                return sbLeaveHtml.ToString();
            }
            else if(option == "LeaveWrodForm")
            {
                // In form mode each placeholder is replaced once with fixed markup; the input
                // names written here are the field names a form post will carry.
                string labelInfo = label;
                if (labelInfo.IndexOf("[#form_type]") > -1)
                {
                    // Message-type dropdown with values 1 to 5; its change event calls a getindex
                    // page script, and the hidden hfType field starts at 1 to match the first
                    // option.
                    System.Text.StringBuilder sbLeaveType = new System.Text.StringBuilder();
                    sbLeaveType.Append("<select id=\"selLW_Type\" onchange=\"getindex();\">\n");
                    sbLeaveType.Append("<option value=\"1\">普通留言</option>\n");
                    sbLeaveType.Append("<option value=\"2\">购物投诉</option>\n");
                    sbLeaveType.Append("<option value=\"3\">询问求购</option>\n");
                    sbLeaveType.Append("<option value=\"4\">售后咨询</option>\n");
                    sbLeaveType.Append("<option value=\"5\">加盟合作</option>\n");
                    sbLeaveType.Append("</select><input type=\"hidden\" value=\"1\" name=\"hfType\" />\n");
                    labelInfo = labelInfo.Replace("[#form_type]", sbLeaveType.ToString());
                }
                if (labelInfo.IndexOf("[#form_name]") > -1)
                {
                    // Name input is paired with an empty span with an id of its own, where page
                    // script can show a hint beside the field.
                    labelInfo = labelInfo.Replace("[#form_name]", "<input id=\"txtLW_UserName\"  name=\"txtLW_UserName\" /><span id=\"spname\" style=\"margin-left: 20px; COLOR: #666666\"></span> \n");
                }
                if (labelInfo.IndexOf("[#form_tel]") > -1)
                {
                    labelInfo = labelInfo.Replace("[#form_tel]", "<input name=\"txtLW_Telephone\" id=\"txtLW_Telephone\" type=\"text\"/>\n");
                }
                if (labelInfo.IndexOf("[#form_qq]") > -1)
                {
                    labelInfo = labelInfo.Replace("[#form_qq]", "<input name=\"txtLW_QQ\" id=\"txtLW_QQ\" type=\"text\"/>\n");
                }
                if (labelInfo.IndexOf("[#form_address]") > -1)
                {
                    labelInfo = labelInfo.Replace("[#form_address]", "<input name=\"txtLW_Address\" id=\"txtLW_Address\" type=\"text\"/>\n");
                }
                if (labelInfo.IndexOf("[#form_msn]") > -1)
                {
                    labelInfo = labelInfo.Replace("[#form_msn]", "<input name=\"txtLW_MSN\" id=\"txtLW_MSN\" type=\"text\"/>\n");
                }
                if (labelInfo.IndexOf("[#form_email]") > -1)
                {
                    labelInfo = labelInfo.Replace("[#form_email]", "<input name=\"txtLW_Email\" id=\"txtLW_Email\" type=\"text\"/>\n");
                }
                if (labelInfo.IndexOf("[#form_title]") > -1)
                {
                    // An empty StoreId becomes "0", so the hidden field always holds a value; it
                    // is HTML-encoded because it comes straight from the request.
                    string storeId = PageRequest.GetString("StoreId");
                    if (storeId == "")
                    {
                        storeId = "0";
                    }
                   
                    // The title placeholder also writes the hidden isStoreLeaveWord field, so a
                    // template without [#form_title] posts no store value.
                    labelInfo = labelInfo.Replace("[#form_title]", "<input id=\"txtLW_Title\" name=\"txtLW_Title\"  type=\"text\" /><input type=\"hidden\" value=\"" + System.Web.HttpUtility.HtmlEncode(storeId) + "\" name=\"isStoreLeaveWord\" /><span id=\"sptitle\" style=\"margin-left: 20px; COLOR: #666666\"></span>\n");
                }
                if (labelInfo.IndexOf("[#form_content]") > -1)
                {
                    // Content uses a 5-row, 60-column textarea with its own hint span, like the
                    // name and title fields.
                    labelInfo = labelInfo.Replace("[#form_content]", "<textarea id=\"txtLW_Content\" name=\"txtLW_Content\" rows=\"5\" cols=\"60\"></textarea><span id=\"spcontent\" style=\"margin-left: 20px; COLOR: #666666\"></span> \n");
                }
                if (labelInfo.IndexOf("[#form_submit]") > -1)
                {
                    // Submit and reset buttons keep the txtLW_ naming used by the other inputs.
                    labelInfo = labelInfo.Replace("[#form_submit]", "<input id=\"txtLW_submit\" name=\"txtLW_submit\" type=\"submit\" value=\"提交留言\" />\n");
                }
                if (labelInfo.IndexOf("[#form_cancel]") > -1)
                {
                    labelInfo = labelInfo.Replace("[#form_cancel]", "<input id=\"txtLW_cancel\" name=\"txtLW_cancel\" type=\"reset\" value=\"重新填写\" />\n");
                }
                return labelInfo;
            }
            else
            {
                // Returned in place of markup when YX:Option is missing or unrecognised, so the
                // problem shows on the rendered page.
                return "无法找到标签";
            }
        }
    }
}
