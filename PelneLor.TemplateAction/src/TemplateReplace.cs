/*
 * Assembles a page from a named template stored in SQL Server by substituting its tags in a fixed
 * order. GetAllTag loads the template body for the skin flagged YX_Template_SelectedFlag=1 and
 * swaps {$Hope_User_...$} tags for code from YX_CMS. It then runs the {#...#} pass, repeats both
 * passes and applies module tags from YX_ModCms. Finally it inserts the skin's directory path for
 * {$Hope_Skin$}. TemplateID() is re-queried by GetAllTag, by each user-tag pass and by the module
 * pass, so each step reads the selected skin on its own. Most errors are caught and written to the
 * current HTTP response as text.
 */
using System;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using PelneLor.SQLServerDAL;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly.
    /// </summary>
    class TemplateReplace
    {
        /// <summary>
        /// 得到当前模板编号
        /// </summary>
        /// <returns></returns>
        public int TemplateID()
        {
            // Returns the YX_ID of the selected skin; any exception leaves the result at 0.
            string connSitInfo = "select YX_ID from YX_Skin where YX_Template_SelectedFlag=1";
            int TemplateID = 0; ;
            try
            {
                TemplateID = Convert.ToInt32(PelneLor.SQLServerDAL.SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, connSitInfo));
            }
            catch (Exception ex)
            {
            }
            return TemplateID;
        }

        /// <summary>
        /// 得到当前模板的目录下的皮肤样式所在的目录文件名称
        /// </summary>
        /// <returns></returns>
        public string SitSkinName()
        {
            string connSitInfo = "select YX_Template_Dir from YX_Skin where YX_Template_SelectedFlag=1";
            string SkinName = "";
            // The reader is opened outside the try, so an error from ExecuteReader reaches the
            // caller. Only errors while reading are swallowed, and the finally closes the reader.
            // A directory value of blue gives "Skin/blue/", and no selected row gives "".
            SqlDataReader SitInfoReader = SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.Text, connSitInfo);
            try
            {
                if (SitInfoReader.Read())
                {
                    SkinName = "Skin/" + SitInfoReader[0].ToString() + "/";
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                SitInfoReader.Close();
            }
            return SkinName;

        }

        /// <summary>
        /// 得到模版里调用模块编号分割为数组
        /// </summary>
        /// <param name="stemp"></param>
        /// <returns></returns>
        public string[] GetTagID(string stemp)
        {
            string[] bid = null; ;
            try
            {
                // Splits a comma list, so "3,7" gives {"3","7"}. An empty string returns null, and
                // a null input throws on Split inside the try and also returns null.
                if (stemp != "")
                {
                    bid = stemp.Split(',');
                }
            }
            catch { }
            return bid;

        }

        /// <summary>
        ///  动态得到模板上的所有标签
        /// </summary>
        /// <returns></returns>
        public string GetAllTag(string Content)
        {
            // Content is the template name handed to GetMob, not template text.
            string Content1 = "";

            Content1 = GetMob(Content, TemplateID());
            // Each pass collects its matches before replacing anything. A user tag inserted by the
            // first pass is therefore resolved by the second, while one inserted by the second
            // stays in the output.
            Content1 = PelneLor_GetUserDefineTag(Content1);
            Content1 = PelneLor_ReplaceDynamicTag(Content1);
            Content1 = PelneLor_GetUserDefineTag(Content1);
            Content1 = PelneLor_ReplaceDynamicTag(Content1);
            Content1 = GetStaticTag(Content1);
            // Runs last, after all inserted code is in place, so {$Hope_Skin$} inside that code
            // also gets the skin path.
            Content1 = Content1.Replace("{$Hope_Skin$}", SitSkinName());
            return Content1;
        }
        /// <summary>
        /// 得到基本模板标签
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public string GetMob(string Modelname, int ID)
        {
            StringBuilder Content = new StringBuilder();
            try
            {
                SqlParameter[] para = 	{new SqlParameter("@modename",Modelname),
			                               new SqlParameter("@TemplateID",ID)
		                                };
                // Pro_GetTemplate receives the template name and template ID. Only YX_CMSContent
                // of the first row is used, and an empty result gives "".
                DataSet ds = PelneLor.SQLServerDAL.SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.StoredProcedure, "Pro_GetTemplate", para);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    Content.Append(ds.Tables[0].Rows[0]["YX_CMSContent"]);
                }
            }
            catch (Exception ex)
            {
                // On failure the message goes to the response and the method returns "", so
                // GetAllTag continues with an empty page.
                HttpContext.Current.Response.Write("GetMob，读出基本模板标签出错！");
            }
            return Content.ToString();
        }

        /// <summary>
        /// 得到自定义标签
        /// </summary>
        /// <returns></returns>
        public string PelneLor_GetUserDefineTag(string Content1)
        {
            // The lazy (.*?) ends each match at the first "$}" after "{$Hope_User_", so several
            // tags on one line are matched separately.
            string CMS_String = "{\\$Hope_User_+(.*?)\\$}";
            string Value1 = "";
            int Templateid = TemplateID();
            // Templateid is an int, so concatenating it into the SQL yields a plain number.
            string sitinfo = "select YX_CMS_Name,YX_CMS_Code from YX_CMS where YX_TemplateType=" + Templateid + "";
            StringBuilder Content = new StringBuilder();
            Content.Append(Content1);
            MatchCollection matches = Regex.Matches(Content.ToString(), CMS_String);
            try
            {
                foreach (Match match in matches)
                {
                    Value1 = match.ToString();
                    // The full YX_CMS list for the template is queried again for each match,
                    // including repeated matches of the same tag.
                    SqlDataReader SitInfoReader = SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.Text, sitinfo);
                    StringBuilder strbul = new StringBuilder();
                    try
                    {
                        while (SitInfoReader.Read())
                        {
                            string Name = SitInfoReader["YX_CMS_Name"].ToString().Trim();
                            // YX_CMS_Name must hold the whole tag text including braces, such as
                            // {$Hope_User_Nav$}, because it is compared with the trimmed match.
                            // StringBuilder.Replace then swaps every occurrence of that tag at
                            // once.
                            if (Name == Value1.Trim())
                            { Content = Content.Replace(Value1, SitInfoReader["YX_CMS_Code"].ToString()); }
                        }
                    }
                    catch
                    {
                        HttpContext.Current.Response.Write("Article_CMS.cs/PelneLor_GetUserDefineTag，读出基本模板标签出错！");
                    }
                    finally
                    {
                        SitInfoReader.Close();
                    }
                }
            }
            catch
            {
                HttpContext.Current.Response.Write("Article_CMS.cs/PelneLor_GetUserDefineTag，读出基本模板标签出错！");
            }
            return Content.ToString();
        }

        /// <summary>
        /// 产品标签
        /// </summary>
        /// <returns></returns>
        public string PelneLor_ReplaceDynamicTag(string temp)
        {
            // The greedy (.*) makes one match span from the first {# to the last #} on a line. The
            // dot does not cross newlines, so tags on separate lines match separately.
            string CMS_String = "{#(.*)#}";
            StringBuilder Content = new StringBuilder();
            Content.Append(temp);
            string CustomLabel = "";
            string DynamicTag = "";
            string TagName = "";
            string TagValue = "";
            MatchCollection matches = Regex.Matches(Content.ToString(), CMS_String);
            foreach (Match match in matches)
            {
                DynamicTag = "";
                DynamicTag = match.ToString();
                // Taking the first #} narrows a wide match back to its first tag. For {#Pro*3,7#},
                // startindex is 2 and endindex 9, giving CustomLabel Pro*3,7, TagName Pro,
                // TagValue 3,7 and TypeID {"3","7"}.
                int startindex = DynamicTag.ToString().IndexOf("{#") + 2;
                int endindex = DynamicTag.ToString().IndexOf("#}");
                if (DynamicTag.ToString().Substring(startindex, endindex - startindex).ToString() != null)
                {
                    CustomLabel = DynamicTag.ToString().Substring(startindex, endindex - startindex);
                    string[] templist = CustomLabel.Split('*');
                    if (templist.Length > 1)
                    {
                        TagName = templist[0].ToString();
                        TagValue = templist[1].ToString();
                        string[] TypeID = GetTagID(TagValue);
                    }
                }
            }
            return Content.ToString();
        }

        /// <summary>
        /// 模块标签
        /// </summary>
        /// <param name="htmls"></param>
        /// <returns></returns>
        public string GetStaticTag(string htmls)
        {
            StringBuilder Content = new StringBuilder();
            Content.Append(htmls);
            int Templateid = TemplateID();
            string sitinfo = "select YX_ModCMSName,YX_ModCMSCode from YX_ModCms where YX_TemplateType=" + Templateid + "";

            SqlDataReader SitInfoReader = PelneLor.SQLServerDAL.SqlHelper.ExecuteReader
(Configuration.ConnectionString, CommandType.Text, sitinfo);
            string Value = "";
            string Name = "";
            try
            {
                // Each row's name is checked against known tags; only {$Hope_Top$} is replaced,
                // and rows with any other name are read and skipped.
                while (SitInfoReader.Read())
                {
                    Name = SitInfoReader["YX_ModCMSName"].ToString();
                    Value = SitInfoReader["YX_ModCMSCode"].ToString();
                    string Key = Name;
                    switch (Key)
                    {
                        case "{$Hope_Top$}":
                            Content = Content.Replace("{$Hope_Top$}", Value);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text is appended to the page output.
                HttpContext.Current.Response.Write("GetStaticTag，替换公共标签/静态标签出错/模块标签！" + ex.ToString());
            }
            finally
            {
                SitInfoReader.Close();
            }
            // {$Hope_Url$} becomes the literal text url, independent of the database.
            Content = Content.Replace("{$Hope_Url$}", "url");
            return Content.ToString();
        }
    }
}
