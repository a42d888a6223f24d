/* 
 * 文 件 名:  Add_Article.aspx.cs
 * 文件描述:  添加文章
 */
using System;
using System.Data;
using PelneLor.DBUtility;
using PelneLor.Common;
using PelneLor.BLL;
using Shop.Web.UI;
using PowerTree;

namespace PelneLor.Web.Admin.Article
{
    public partial class Add_Article : System.Web.UI.Page
    {
        public string _channelID = "1";
        BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Calls BasePage.PageError with the message and the admin index page when the user
            // lacks the Add right on the article node. The rest of Page_Load has no branch around
            // this check.
            if (!PowerPass.isPass("012001002", PowerTree.PowerPanel.PowerType.Add))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有添加文章的权限！", "../index.aspx");
            }
            // Request["channelID"] looks in every request collection, but the value is read from
            // the query string. When neither holds a value, _channelID stays "1", so channel 1 is
            // preselected and its classes are loaded.
            if (!string.IsNullOrEmpty(Request["channelID"]))
            {
                _channelID = Request.QueryString["channelID"];
            }
            // Runs only on the first request. On postback the text boxes keep what the user
            // posted, which these defaults would otherwise overwrite.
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
                // Changing the channel passes the chosen channel value to the page script's load
                // function. The server binds the class list only once, for the starting channel.
                channelId_droplist.Attributes.Add("onchange", "load(this.options[this.selectedIndex].value)");
                hits_text.Attributes.Add("onblur", "isNumber(this.value)");
                // Returning the result of checkVal() from onclick cancels the postback in the
                // browser when the script returns false.
                addArtBtn.Attributes.Add("onclick", "return checkVal();");
                createDate_text.Attributes.Add("onblur", "checkDateTime(this)");
                modiDate_text.Attributes.Add("onblur", "checkDateTime(this)");
                BindDropDownList_Channel(_channelID);
                VelvilixChannelClass classBll = new VelvilixChannelClass();
                classBll.BindDropDownList_Class(_channelID, classId_droplist, classBll.SelectChannelClass_Reader(_channelID));   //栏目列表：页面脚本按频道取自本页（添加权限即可），不取自要查看权限的 Channel_Class_Add.aspx
                // Defaults for a new article: zero hits, and today's date without time as the
                // creation date.
                hits_text.Text = "0";
                createDate_text.Text = DateTime.Now.ToShortDateString();
                modiDate_text.Text = DateTime.Now.ToString();   //带时间：列表按更新时间倒序，新文章排在同日文章之前
            }
        }

        #region 绑定频道下拉列表
        /// <summary>
        /// 绑定频道下拉列表
        /// </summary>
        /// <param name="_channelId">频道ID</param>
        public void BindDropDownList_Channel(string _channelId)
        {
            // Lists only channels with Putout=1, showing YX_Name and using YX_ID as the value. If
            // _channelId is not among them, setting SelectedValue throws and the empty catch
            // swallows it, so the list stays bound with its first item selected.
            try
            {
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

        #region 执行添加文章
        /// <summary>
        /// 执行添加文章
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void addArtBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The alert only warns. The condition below also requires content, so an empty
                // editor saves nothing.
                if (FCKeditor1.Value == "")
                {
                    alert.show("请输入文章内容！");
                }
                // Required fields are channel, class, description, keyword and content. Title is
                // not checked here. The class comes from the hidden classId_droplistVal field, not
                // from classId_droplist.
                if (channelId_droplist.SelectedValue != "" && classId_droplistVal.Value != "" && artDes_text.Text != "" && artKeyword_text.Text != "" && FCKeditor1.Value != "")
                {
                    // With a thumbnail, a newly chosen file is uploaded under the article size
                    // limit. A result without "error" is the saved path and goes into picPath.
                    // With no file chosen, whatever path is already in picPath is used.
                    if (isPic_text.Checked)  //判断是否有缩略图
                    {
                        if (!String.IsNullOrEmpty(FileUpload1.FileName.ToString()))
                        {
                            string IsSaveOK_pic = UploadFile.UploadPicFile(FileUpload1, "ArtUploadPic", "Art", Convert.ToInt32(UploadFile.ArticleMaxSize));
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
                            if (string.IsNullOrEmpty(picPath.Text.ToString()))
                            {
                                alert.show("你设置该文章为：包含缩略图片，但你当前尚未选择所要上传的图片或直接在 [缩略图片路径]中输入指定图片路径，请检查！");
                            }
                        }
                    }

                    // AddArticle takes its arguments by position. Each text goes through InputText
                    // with its own length as the limit. Check boxes become "1" or "0". The editor
                    // HTML is passed without InputText, and ClassID is passed only when it is
                    // non-empty, otherwise "".
                    VelvilixArticle artBll = new VelvilixArticle();
                    int resulted = artBll.AddArticle(
                        WebUtility.InputText(channelId_droplist.SelectedValue.ToString(), channelId_droplist.SelectedValue.ToString().Length), WebUtility.InputText(classId_droplistVal.Value.ToString(), classId_droplistVal.Value.ToString().Length),
                        WebUtility.InputText(title_text.Text.ToString(), title_text.Text.ToString().Length), WebUtility.InputText(subtitle_text.Text.ToString(), subtitle_text.Text.ToString().Length),
                        WebUtility.InputText(author_text.Text.ToString(), author_text.Text.ToString().Length), WebUtility.InputText(artFrom_text.Text.ToString(), artFrom_text.Text.ToString().Length),
                        WebUtility.InputText(artUrl_text.Text.ToString(), artUrl_text.Text.ToString().Length), WebUtility.InputText(inputerl_text.Text.ToString(), inputerl_text.Text.ToString().Length),
                        WebUtility.InputText(inputerl_text.Text.ToString(), inputerl_text.Text.ToString().Length),
                        WebUtility.InputText(artKeyword_text.Text.ToString(), artKeyword_text.Text.ToString().Length), WebUtility.InputText(hits_text.Text.ToString(), hits_text.Text.ToString().Length),
                        WebUtility.InputText(artDes_text.Text.ToString(), artDes_text.Text.ToString().Length), WebUtility.InputText(createDate_text.Text.ToString(), createDate_text.Text.ToString().Length),
                        WebUtility.InputText(modiDate_text.Text.ToString(), modiDate_text.Text.ToString().Length), isTop_cbox.Checked ? "1" : "0", isTj_cbox.Checked ? "1" : "0", FCKeditor1.Value.ToString(), isPic_text.Checked ? "1" : "0", "0", "0",
                        stateNow_lable.Checked ? "1" : "0", WebUtility.InputText(picPath.Text.ToString(), picPath.Text.ToString().Length), ClassID.Value != "" ? WebUtility.InputText(ClassID.Value.ToString(), ClassID.Value.ToString().Length) : "");
                    if (resulted > 0)   //返回新文章的ID
                    {
                        // On success the browser goes to the article list of the channel that was
                        // just used.
                        alert.showAndGo("添加文章成功！", "Article_Manage.aspx?channelID=" + channelId_droplist.SelectedValue);
                    }
                    else
                    {
                        alert.show("出现异常！添加文章失败！");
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
