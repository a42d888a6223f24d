/* 
 * 文 件 名:  Article_Modify.aspx.cs
 * 文件描述:  修改文章
 * 完成日期:  2013年3月15日
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelneLor.DBUtility;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.Model;
using Shop.Web.UI;
using PowerTree;
using System.Data.SqlClient;

namespace PelneLor.Web.Admin.Article
{
    /// <summary>
    /// Admin form that loads one article through VelvilixArticle into its controls on the first
    /// request. On each button click it writes every control back through UpdateArticle. The
    /// article, channel and class ids are read from the request on every request and kept in the
    /// public fields, which both steps use.
    /// </summary>
    public class Article_Modify : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HiddenField ClassID;
        protected DropDownList channelId_droplist;
        protected DropDownList classId_droplist;
        protected TextBox tbArea;
        protected HtmlInputHidden classId_droplistVal;
        protected TextBox title_text;
        protected TextBox subtitle_text;
        protected TextBox author_text;
        protected TextBox inputerl_text;
        protected TextBox artFrom_text;
        protected TextBox artUrl_text;
        protected TextBox artDes_text;
        protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected TextBox artKeyword_text;
        protected TextBox hits_text;
        protected TextBox createDate_text;
        protected TextBox modiDate_text;
        protected CheckBox isPic_text;
        protected TextBox picPath;
        protected FileUpload FileUpload1;
        protected CheckBox isTop_cbox;
        protected CheckBox isTj_cbox;
        protected CheckBox stateNow_lable;
        protected Button modiArtBtn;
        /// <summary>
        /// These defaults apply only when the request supplies no value. _channelID and _classID
        /// end up in the link back to the manage page after a successful save.
        /// </summary>
        public string articleID_Temp = "";
        public string _channelID = "1";
        public string _classID = "0";
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!PowerPass.isPass("012001004", PowerTree.PowerPanel.PowerType.Update))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有修改文章的权限！", "../index.aspx");
            }
            // The branch is chosen by channelID, but the value taken is articleId. Request returns
            // null for an absent key, and null is not equal to the empty string, so articleId is
            // read whenever channelID is not exactly empty. An absent articleId leaves
            // articleID_Temp null.
            if (Request["channelID"] != "")
            {
                articleID_Temp = Request["articleId"];
            }
            else
            {
                alert.show("参数传递错误！该文章不存在！");
            }
            if (Request["channelID"] != "")
            {
                // The test uses the combined Request collection, while the value comes from
                // QueryString alone. A missing key passes the test and sets the field to null.
                _channelID = Request.QueryString["channelID"];
            }
            if (Request["Class_ID"] != "")
            {
                _classID = Request.QueryString["Class_ID"];
            }
            // Client handlers are attached and data is bound only on the first request. On
            // postback the controls keep their posted values, which modiArtBtn_Click reads.
            if (!this.Page.IsPostBack)
            {

                WebUtility.WebControlOnblur(title_text);
                WebUtility.WebControlOnblur(subtitle_text);
                WebUtility.WebControlOnblur(author_text);
                WebUtility.WebControlOnblur(artFrom_text);
                WebUtility.WebControlOnblur(artUrl_text);
                WebUtility.WebControlOnblur(artKeyword_text);
                WebUtility.WebControlOnblur(hits_text);
                WebUtility.WebControlOnblur(createDate_text);
                WebUtility.WebControlOnblur(modiDate_text);
                WebUtility.WebControlOnblur(inputerl_text);
                classId_droplist.Attributes.Add("onchange", "onChangeVal()");
                channelId_droplist.Attributes.Add("onchange", "load(this.options[this.selectedIndex].value)");
                hits_text.Attributes.Add("onblur", "isNumber(this.value)");
                // Because the handler returns the result of checkVal, a false result cancels the
                // postback in the browser.
                modiArtBtn.Attributes.Add("onclick", "return checkVal();");
                createDate_text.Attributes.Add("onblur", "checkDateTime(this)");
                modiDate_text.Attributes.Add("onblur", "checkDateTime(this)");
                BindData(articleID_Temp);
            }
        }

        #region 绑定数据
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected void BindData(string articleId)
        {
            // Any exception is swallowed, for example a null model property or a failed area
            // lookup. Controls are filled in order, so the first failure leaves every later
            // control at its markup default.
            try
            {
                VelvilixArticle artBll = new VelvilixArticle();
                Velvilix_Article artModel = new Velvilix_Article();
                artModel = artBll.GetSingleArticleInfo(articleId);
                // The channel list is bound before the text fields so its selection can be set to
                // the article's channel.
                BindDropDownList_Channel(artModel.channelID.ToString());
                title_text.Text = artModel.title.ToString();
                subtitle_text.Text = artModel.subTitle.ToString();
                author_text.Text = artModel.author.ToString();
                inputerl_text.Text = artModel.inputer.ToString();
                artFrom_text.Text = artModel.copyFrom.ToString();
                artUrl_text.Text = artModel.linkUrl.ToString();
                artDes_text.Text = artModel.articleInstr.ToString();
                FCKeditor1.Value = artModel.content.ToString();
                artKeyword_text.Text = artModel.keyWord.ToString();
                hits_text.Text = artModel.hits.ToString();
                // Only the date part is shown, formatted by the server's current culture. The
                // update then sends a date with no time.
                createDate_text.Text = artModel.createTime.ToShortDateString();
                /*独有的地区文本框赋值*/
                var pBll = new PelneLor.BLL.Provinces();
                string areaStr = "";
                if (!string.IsNullOrEmpty(artModel.AreaStr))
                {
                    // AreaStr holds comma-separated province ids. Each id is looked up and its
                    // Province_city name appended in the same order, and ids with no record are
                    // skipped. Example: "3,7" with both found shows two names in tbArea, while
                    // ClassID keeps "3,7". An empty piece such as the one in "3," makes
                    // Convert.ToInt32 throw, and the outer catch then ends the whole binding.
                    string[] str = artModel.AreaStr.Split(',');
                    for (int i = 0; i < str.Length; i++)
                    {
                        var pmode = pBll.GetListByColumn("ID", Convert.ToInt32(str[i]));
                        if (pmode.Count > 0)
                        {
                            if (string.IsNullOrEmpty(areaStr))
                            {
                                areaStr = pmode[0].Province_city;
                            }
                            else
                            {
                                areaStr += "," + pmode[0].Province_city;
                            }
                              
                        }
                       
                      
                    }

                }
                tbArea.Text = areaStr;
                // The hidden field keeps the raw id list, so the update sends ids rather than
                // names. A null AreaStr becomes an empty string.
                ClassID.Value = artModel.AreaStr ?? "";
                modiDate_text.Text = artModel.updateTime.ToShortDateString();
                if (artModel.isPic)
                {
                    isPic_text.Checked = true;
                }
                else
                {
                    isPic_text.Checked = false;
                }
                picPath.Text = artModel.picTitle.ToString();

                if (artModel.onTop)
                {
                    isTop_cbox.Checked = true;
                }
                else
                {
                    isTop_cbox.Checked = false;
                }
                if (artModel.elite)
                {
                    isTj_cbox.Checked = true;
                }
                else
                {
                    isTj_cbox.Checked = false;
                }
                // Only a stateNow of exactly 1 checks the box. Every other value leaves it
                // unchecked.
                if (artModel.stateNow == 1)
                {
                    stateNow_lable.Checked = true;
                }
                else
                {
                    stateNow_lable.Checked = false;
                }
            }
            catch
            {

            }
        }
        #endregion

        #region 绑定频道下拉列表
        /// <summary>
        /// 绑定频道下拉列表
        /// </summary>
        /// <param name="_channelId">频道ID</param>

        public void BindDropDownList_Channel(string _channelId)
        {
            try
            {
                // Only channels with Putout = 1 are listed. Setting SelectedValue to a value that
                // is not in the list throws, and the empty catch then leaves the list bound with
                // its default selection.
                channelId_droplist.DataSource = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "SELECT * FROM YX_InforChannel where Putout=1", null);
                channelId_droplist.DataTextField = "YX_Name";
                channelId_droplist.DataValueField = "YX_ID";
                channelId_droplist.DataBind();
                channelId_droplist.SelectedValue = _channelId;
            }
            catch
            {
            }
        }
        #endregion

        #region 执行修改文章
        /// <summary>
        /// 执行修改文章
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void modiArtBtn_Click(object sender, EventArgs e)
        {
            // Exceptions from the upload or the update are swallowed here without any message.
            try
            {
                // An empty editor is reported here and also fails the combined test below, so no
                // update is attempted.
                if (FCKeditor1.Value == "")
                {
                    alert.show("请输入文章内容！");
                }
                // Channel, hidden class value, description, keywords and content must all be
                // non-empty. Title and the other text fields are not tested here.
                if (channelId_droplist.SelectedValue != "" && classId_droplistVal.Value != "" && artDes_text.Text != "" && artKeyword_text.Text != "" && FCKeditor1.Value != "")
                {
                    if (isPic_text.Checked)  //判断是否有缩人图
                    {

                        if (!String.IsNullOrEmpty(FileUpload1.FileName.ToString()))
                        {
                            string IsSaveOK_pic = UploadFile.UploadPicFile(FileUpload1, "ArtUploadPic", "Art", Convert.ToInt32(UploadFile.ArticleMaxSize)) ;//转移 
                            // The upload result is treated as a path unless it contains "error".
                            // On success it replaces picPath.Text and is sent with the update. On
                            // failure the previous path is kept.
                            if (IsSaveOK_pic.IndexOf("error") == -1)
                            {
                                picPath.Text = IsSaveOK_pic;
                            }
                            else
                            {
                                alert.show("上传失败！" + IsSaveOK_pic);
                            }

                        }
                        else
                        {
                            // A checked thumbnail box with neither an upload nor a typed path only
                            // raises an alert. The update below still runs.
                            if (string.IsNullOrEmpty(picPath.Text.ToString()))
                            {
                                alert.show("你设置该文章为：包含缩略图片，但你当前尚未选择所要上传的图片或直接在 [缩略图片路径]中输入指定图片路径，请检查！");
                            }
                        }
                    }

                    VelvilixArticle artBll = new VelvilixArticle();
                    // Each text goes through WebUtility.InputText, with its own length as the
                    // limit. The inputer text fills two positions, and the literals "0" and "0"
                    // fill two others. Check boxes become "1" or "0", the editor HTML is passed
                    // unchanged, and an empty ClassID sends an empty string.
                    int resulted = artBll.UpdateArticle(articleID_Temp,
                        WebUtility.InputText(channelId_droplist.SelectedValue.ToString(), channelId_droplist.SelectedValue.ToString().Length), WebUtility.InputText(classId_droplistVal.Value.ToString(), classId_droplistVal.Value.ToString().Length),
                        WebUtility.InputText(title_text.Text.ToString(), title_text.Text.ToString().Length), WebUtility.InputText(subtitle_text.Text.ToString(), subtitle_text.Text.ToString().Length),
                        WebUtility.InputText(author_text.Text.ToString(), author_text.Text.ToString().Length), WebUtility.InputText(artFrom_text.Text.ToString(), artFrom_text.Text.ToString().Length),
                        WebUtility.InputText(artUrl_text.Text.ToString(), artUrl_text.Text.ToString().Length), WebUtility.InputText(inputerl_text.Text.ToString(), inputerl_text.Text.ToString().Length),
                        WebUtility.InputText(inputerl_text.Text.ToString(), inputerl_text.Text.ToString().Length),
                        WebUtility.InputText(artKeyword_text.Text.ToString(), artKeyword_text.Text.ToString().Length), WebUtility.InputText(hits_text.Text.ToString(), hits_text.Text.ToString().Length),
                        WebUtility.InputText(artDes_text.Text.ToString(), artDes_text.Text.ToString().Length), WebUtility.InputText(createDate_text.Text.ToString(), createDate_text.Text.ToString().Length),
                        WebUtility.InputText(modiDate_text.Text.ToString(), modiDate_text.Text.ToString().Length), isTop_cbox.Checked ? "1" : "0", isTj_cbox.Checked ? "1" : "0", FCKeditor1.Value.ToString(), isPic_text.Checked ? "1" : "0", "0", "0",
                        stateNow_lable.Checked ? "1" : "0", WebUtility.InputText(picPath.Text.ToString(), picPath.Text.ToString().Length), ClassID.Value != ""?WebUtility.InputText(ClassID.Value.ToString(), ClassID.Value.ToString().Length):"");
                    // Only a result of exactly 1 counts as success. The user is then sent back to
                    // the manage list for the class and channel taken from the request.
                    if (resulted == 1)
                    {
                        alert.showAndGo("修改文章成功！", "Article_Manage.aspx?Class_ID=" + _classID + "&channelID=" + _channelID);
                    }
                    else
                    {
                        alert.show("出现异常！修改文章失败！");
                    }
                }
            }
            catch
            {
            }
        }
        #endregion


    }
}
