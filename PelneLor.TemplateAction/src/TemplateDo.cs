/*
 * Manages template data in SQL Server tables and renders pages from it. The management methods
 * add, edit, copy, delete and switch defaults for template programmes (YX_TemplateProgramme),
 * per-channel template contents (YX_Templates) and dynamic pages (YX_DynamicPage). Most of them
 * swallow exceptions and report failure as -1, an empty string or an empty result. The rendering
 * methods load the active content for a channel and page type, or a shop page through
 * ShopTemplate, and run it through PelneLor_ReplaceDynamicTag and GetStringData.GetResultStr, some
 * of them more than once. PelneLor_ReplaceDynamicTag parses {#...#} tags, splits their parameters
 * with GetTagID and dispatches to DynamicTag and other helper classes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using PelneLor.Common;
using PelneLor.BLL;
using PelneLor.DBUtility;


namespace PelneLor.TemplateAction
{
	public class TemplateDo
	{
		#region 页面模板管理方法

		/// <summary>
		/// 取得模板列表
		/// </summary>
		/// <returns></returns>
		public static List<PelneLor.TemplateAction.TemplateModel> GetTemplateList()
		{
			// Returns the programmes whose TP_IsDefault is 1, highest TP_ID first. A read or parse
			// error stops the loop and returns the rows added so far, possibly none.
			List<PelneLor.TemplateAction.TemplateModel> templateList = new List<PelneLor.TemplateAction.TemplateModel>();
			try
			{
				string strCom = " select * from YX_TemplateProgramme where TP_IsDefault=1 order by TP_ID desc";
                SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, strCom, null);
				while (dr.Read())
				{
					// TP_ID and TP_IsDefault go through ToString and then int.Parse. A NULL in
					// either column yields an empty string that fails the parse and ends the list
					// early.
					PelneLor.TemplateAction.TemplateModel man = new PelneLor.TemplateAction.TemplateModel(int.Parse(dr["TP_ID"].ToString()), dr["TP_Name"].ToString(), dr["TP_Des"].ToString(), int.Parse(dr["TP_IsDefault"].ToString()));
					templateList.Add(man);
				}
				dr.Close();
			}
			catch { }
			return templateList;
		}
		/// <summary>
		/// 取得模板列表
		/// </summary>
		/// <returns></returns>
        public static List<PelneLor.TemplateAction.TemplateModel> GetTemplateList1()
		{
			// Works like GetTemplateList but without the default filter, so every programme is
			// returned.
			List<PelneLor.TemplateAction.TemplateModel> templateList = new List<PelneLor.TemplateAction.TemplateModel>();
			try
			{
				string strCom = " select * from YX_TemplateProgramme order by TP_ID desc";
                SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, strCom, null);
				while (dr.Read())
				{
					PelneLor.TemplateAction.TemplateModel man = new PelneLor.TemplateAction.TemplateModel(int.Parse(dr["TP_ID"].ToString()), dr["TP_Name"].ToString(), dr["TP_Des"].ToString(), int.Parse(dr["TP_IsDefault"].ToString()));
					templateList.Add(man);
				}
				dr.Close();
			}
			catch { }
			return templateList;
		}


		/// <summary>
		/// 获取模板，根据ID获得相应的名称
		/// </summary>
		/// <param name="_mid"></param>
		/// <returns></returns>
		public static TemplateModel GetTemplateSingleNameDes(string _mid)
		{
			// The returned model gets only the name, description and default flag, never TP_ID. An
			// empty or non-numeric _mid, or any failure, yields a freshly constructed model, and
			// if several rows matched, the last one wins.
			TemplateModel templateModel = new TemplateModel();
			if (!string.IsNullOrEmpty(_mid))
			{
				try
				{
					string str = "select TP_Name,TP_Des,TP_IsDefault from YX_TemplateProgramme where TP_ID=" + int.Parse(_mid);
                    SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, str, null);
					while (dr.Read())
					{
						templateModel.TP_Name = dr["TP_Name"].ToString();
						templateModel.TP_Des = dr["TP_Des"].ToString();
						templateModel.TP_IsDefault = int.Parse(dr["TP_IsDefault"].ToString());
					}
					dr.Close();
				}
				catch { }
			}
			return templateModel;
		}

		/// <summary>
		/// 更改模板
		/// </summary>
		/// <param name="_mid"></param>
		/// <param name="_name"></param>
		/// <param name="_des"></param>
		/// <returns></returns>
		public static int UpdateTemplateSingleNameDes(string _mid, string _name, string _des)
		{

			// _mid and _name are required, and a missing one returns -1 without touching the
			// database. Any exception, including a non-numeric _mid, also returns -1; otherwise
			// the result is SqlHelper.ExecuteNonQuery's return value.
			if (!string.IsNullOrEmpty(_mid) && !string.IsNullOrEmpty(_name))
			{
				try
				{
					string str = "update YX_TemplateProgramme set TP_Name=@TP_Name,TP_Des=@TP_Des where TP_ID=" + int.Parse(_mid);
					SqlParameter[] parameters = { 
                                                  new SqlParameter("@TP_Name",SqlDbType.VarChar,50),
                                                  new SqlParameter("@TP_Des",SqlDbType.VarChar,50)
                                                };
					parameters[0].Value = _name;
					// A null description is stored as an empty string, because SqlClient treats a
					// parameter whose Value is null as not supplied.
					parameters[1].Value = _des ?? "";
					return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, str, parameters);
				}
				catch
				{
					return -1;
				}
			}
			else
			{
				return -1;
			}

		}
		/// <summary>
		/// 添加模板
		/// </summary>
		/// <param name="templateObj"></param>
		/// <returns></returns>
		public static int AddTemplate(TemplateModel templateObj)
		{
            // Inserts a programme from the model's name, description and default flag; TP_ID is
            // not sent. Returns ExecuteNonQuery's value, or -1 on any exception. Setting the
            // default flag here does not clear other defaults; only UpdateTemplateStatus does
            // that.
            string str = "insert into YX_TemplateProgramme(TP_Name,TP_Des,TP_IsDefault) values(@TP_Name,@TP_Des,@TP_IsDefault)";
			try
			{
				SqlParameter[] parameters = { 
                                              new SqlParameter("@TP_Name",SqlDbType.VarChar,50),
                                              new SqlParameter("@TP_Des",SqlDbType.VarChar,50),
                                              new SqlParameter("@TP_IsDefault",SqlDbType.Int)
                                            };
				parameters[0].Value = templateObj.TP_Name;
				parameters[1].Value = templateObj.TP_Des;
				parameters[2].Value = templateObj.TP_IsDefault;
				return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, str, parameters);
			}
			catch { return -1; }
		}
		/// <summary>
		/// 更改模板状态是否为默认模板
		/// </summary>
		/// <param name="_status"></param>
		/// <param name="_Mo_id"></param>
		public static void UpdateTemplateStatus(int _status, int _Mo_id)
		{
			try
			{
				// The order matters: every programme and every yx_css row is first reset to 0, and
				// only then do the chosen programme and the yx_css rows whose css_tp equals it get
				// _status. With _status 1 this leaves exactly that programme as default; with
				// _status 0, none stays default. Exceptions are ignored.
				SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "update YX_TemplateProgramme set TP_IsDefault=0");
				SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "update yx_css set css_isdefault=0");
				SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "update YX_TemplateProgramme set TP_IsDefault=" + _status + " where TP_ID=" + _Mo_id + "");
				SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "update yx_css set css_isdefault=" + _status + " where css_tp=" + _Mo_id + "");
				

			}
			catch { }
		}

		/// <summary>
		/// 获取当前使用中的模板ID
		/// </summary>
		/// <returns></returns>
		public static string GetTemplateUseStatus()
		{
			try
			{
				// Returns the TP_ID of the first default programme the scalar query returns, as
				// text. Any exception, including ToString on a null scalar result, returns an
				// empty string.
				string sqlStr = "Select TP_ID from YX_TemplateProgramme where TP_IsDefault=1";
				return SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sqlStr).ToString();
			}
			catch
			{
				return "";
			}

		}
		/// <summary>
		///  根据_id删除模板
		/// </summary>
		/// <param name="_id">模板id</param>
		public static void DelTemplate(int _id)
		{
			try
			{
				// Deleting a programme also deletes every YX_Templates row whose Mo_Tp points at
				// it. The two deletes run one after the other, and errors are ignored.
				SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "delete from YX_TemplateProgramme where TP_ID=" + _id + "");
				SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "delete from YX_Templates where Mo_Tp=" + _id + "");
				

			}
			catch
			{

			}
		}
		/// <summary>
		/// 复制模板
		/// </summary>
		/// <param name="_id">模板id</param>
		public static void CopyTemplate(int _id)
		{
			try
			{
				// The copy gets the name with the suffix 副本 appended, and the CASE forces
				// TP_IsDefault to 0, so copying the default programme never makes a second
				// default. A TP_IsDefault other than 0 or 1 becomes NULL.
				string sqlStr = "INSERT INTO [YX_TemplateProgramme]( [TP_Name], [TP_Des], [TP_IsDefault]) select [TP_Name]+'副本' as TP_Name, [TP_Des], case [TP_IsDefault] when 1 then 0 when 0 then 0 end   from [YX_TemplateProgramme] where TP_ID=" + _id;
				SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sqlStr);
			}
			catch
			{

			}
		}

		#endregion

		#region 动态模板相关函数
		/// <summary>
		/// 添加自定义模板
		/// </summary>
		/// <param name="_name">自定义的名字</param>
		/// <param name="_text">内容名称</param>
		/// <param name="_content">自定义的内容</param>
		public static int AddDynamicPage(string _name, string _text, string _content)
		{
            // Stores a new dynamic page stamped with the database server's current time. Returns
            // ExecuteNonQuery's value, or -1 on failure.
            string str = "insert into YX_DynamicPage(DynamicPage_Name,DynamicPage_Text,DynamicPage_Content,DynamicPage_Date)values(@DynamicPage_Name,@DynamicPage_Text,@DynamicPage_Content,getdate())";
			try
			{

				SqlParameter[] parameters = { 
                                              new SqlParameter("@DynamicPage_Name",SqlDbType.VarChar,50),
                                              new SqlParameter("@DynamicPage_Text",SqlDbType.Text),
                                              new SqlParameter("@DynamicPage_Content",SqlDbType.Text)
                                            };
				parameters[0].Value = _name;
				parameters[1].Value = _text;
				parameters[2].Value = _content;
				return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, str, parameters);
			}
			catch { return -1; }
		}


		/// <summary>
		/// 获取自定义模板表里的信息
		/// </summary>
		/// <param name="_colNames">表的列名</param>
		/// <param name="_id">管理自定义页面列表ID</param>
		/// <returns></returns>
		public static DataSet GetDynamicPage(string _colNames, string _id)
		{
			// Returns an empty DataSet when _id is empty or anything fails, including a
			// non-numeric _id.
			DataSet ds = new DataSet();
			if (!string.IsNullOrEmpty(_id))
			{
				try
				{
					// _colNames is placed verbatim into the select list, so the caller chooses the
					// columns, e.g. "DynamicPage_Name,DynamicPage_Content".
					string str = "select " + _colNames + " from YX_DynamicPage where   DynamicPage_ID=" + int.Parse(_id);
					ds = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, str);
				}
				catch { }
			}
			return ds;
		}
		/// <summary>
		/// 删除动态模板
		/// </summary>
		/// <param name="_id">动态模板ID</param>
		public static void DelDynamicPage(string _id)
		{
			try
			{
				// A null or non-numeric _id fails int.Parse, and the delete is skipped without
				// notice.
				SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "delete from YX_DynamicPage where DynamicPage_ID=" + int.Parse(_id) + "");
			}
			catch
			{

			}
		}
		/// <summary>
		/// 更改自定义模板
		/// </summary>
		/// <param name="_id">自定义页面的管理ID</param>
		/// <param name="_name">自定义页面的管理名称</param>
		/// <param name="_text">自定义页面管理文字</param>
		/// <param name="_val">自定义页面管理信息</param>
		/// <returns></returns>
		public static int UpdateDynamicPage(string _id, string _name, string _text, string _val)
		{
			// Name, content and id are required, while the text may be null and is then stored as
			// empty. Returns -1 when a requirement fails or on any exception, otherwise
			// ExecuteNonQuery's value. DynamicPage_Date is reset to the server's current time.
			if (!string.IsNullOrEmpty(_name) && !string.IsNullOrEmpty(_val) && !string.IsNullOrEmpty(_id))
			{
				try
				{
					SqlParameter parameter = new SqlParameter("@Val", SqlDbType.Text);
					parameter.Value = _val;
					SqlParameter nameParameter = new SqlParameter("@Name", SqlDbType.VarChar, 50);
					nameParameter.Value = _name;
					SqlParameter textParameter = new SqlParameter("@Text", SqlDbType.Text);
					textParameter.Value = _text ?? "";
					string str = "update YX_DynamicPage set DynamicPage_Name=@Name,DynamicPage_Text=@Text, DynamicPage_Content=@Val,DynamicPage_Date=getdate()  where DynamicPage_ID=" + int.Parse(_id);
					return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, str, parameter, nameParameter, textParameter);
				}
				catch
				{
					return -1;
				}
			}
			else
			{
				return -1;
			}

		}
		#endregion

		#region 模板内容管理代码

		/// <summary>
		/// 添加模板
		/// </summary>
		/// <param name="_name">模板名称</param>
		/// <param name="_TP">模板类别</param>
		/// <param name="_channel">栏目类别ID</param>
		/// <param name="_type">栏目页面类别</param>
		/// <param name="_content">模板内容</param>
		/// <param name="_isDefault">是否为默认模板</param>
		public static int AddTemplate(string _name, string _TP, string _channel, string _type, string _content, string _isDefault)
		{
            // Adds a template content for a programme (_TP), a channel and a page type. The
            // integer fields arrive as strings and are converted only when the command runs, so a
            // non-numeric value fails there and the method returns -1.
            string str = "insert into YX_Templates(Mo_Name,Mo_Tp,Mo_Channel,Mo_Type,Mo_Content,Mo_IsDefault)values(@Mo_Name,@Mo_Tp,@Mo_Channel,@Mo_Type,@Mo_Content,@Mo_IsDefault)";
			try
			{

				SqlParameter[] parameters = { 
                                              new SqlParameter("@Mo_Name",SqlDbType.VarChar,50),
                                              new SqlParameter("@Mo_Tp",SqlDbType.Int),
                                              new SqlParameter("@Mo_Channel",SqlDbType.Int),
                                              new SqlParameter("@Mo_Type",SqlDbType.Int),
                                              new SqlParameter("@Mo_Content",SqlDbType.Text),
                                              new SqlParameter("@Mo_IsDefault",SqlDbType.Int)
                                            };
				parameters[0].Value = _name;
				parameters[1].Value = _TP;
				parameters[2].Value = _channel;
				parameters[3].Value = _type;
				parameters[4].Value = _content;
				parameters[5].Value = _isDefault;
				// When the new row is to be the default, the current default for the same
				// programme, channel and type is cleared first, keeping one default per
				// combination. GetAnalysisContent picks its content by Mo_IsDefault 1. The clear
				// runs as its own statement before the insert.
				if (!string.IsNullOrEmpty(_isDefault))
				{
					if (_isDefault == "1")
					{
						// The subquery is compared with =, so it expects at most one current
						// default; when there is none, no row is updated.
						string strUpdate = " update   YX_Templates   set Mo_IsDefault =0  where Mo_ID=(select Mo_ID from YX_Templates where Mo_Tp=@Mo_Tp and Mo_Channel=@Mo_Channel and Mo_Type=@Mo_Type  and  Mo_IsDefault=1)";
						SqlParameter[] updateParameters = { 
                                                            new SqlParameter("@Mo_Tp",SqlDbType.Int),
                                                            new SqlParameter("@Mo_Channel",SqlDbType.Int),
                                                            new SqlParameter("@Mo_Type",SqlDbType.Int)
                                                          };
						updateParameters[0].Value = _TP;
						updateParameters[1].Value = _channel;
						updateParameters[2].Value = _type;
						SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strUpdate, updateParameters);
					}
				}
				return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, str, parameters);
			}
			catch { return -1; }
		}
		/// <summary>
		/// 根据_id 查询所有字段的值
		/// </summary>
		/// <param name="_mid">模板ID</param>
		/// <param name="_colName">列名,所有ｊｓｏｎ格式</param>
		/// <returns>name为jsonname</returns>

		public static DataSet GetColVal(string _mid, string _colName)
		{
			// Reads Mo_StyleName plus the caller's column list from velvilix_Templates for one
			// Mo_ID. An empty argument, a non-numeric id or any failure gives an empty DataSet.
			DataSet ds = new DataSet();
			if (!string.IsNullOrEmpty(_colName) && !string.IsNullOrEmpty(_mid))
			{
				try
				{
					string str = "select Mo_StyleName," + _colName + " from velvilix_Templates where Mo_ID=" + int.Parse(_mid);
					ds = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, str);
				}
				catch { }
			}
			return ds;
		}

		/// <summary>
		/// 更改模板
		/// </summary>
		/// <param name="_id">模板唯一ＩＤ</param>
		/// <param name="_name">模板名称</param>
		/// <param name="_TP">模板类别</param>
		/// <param name="_channel">栏目类别ID</param>
		/// <param name="_type">栏目页面类别</param>
		/// <param name="_content">模板内容</param>
		/// <param name="_isDefault">是否为默认模板</param>
		public static int UpdateTemplate(string _id, string _name, string _TP, string _channel, string _type, string _content, string _isDefault)
		{
			// _id is parsed before the try, so a null or non-numeric id throws to the caller
			// instead of returning -1. Other failures return -1.
			string str = "update YX_Templates set Mo_Name=@Mo_Name,Mo_Tp=@Mo_Tp,Mo_Channel=@Mo_Channel,Mo_Type=@Mo_Type,Mo_Content=@Mo_Content,Mo_IsDefault=@Mo_IsDefault where Mo_ID=" + int.Parse(_id);
			try
			{
				SqlParameter[] parameters = { 
                                              new SqlParameter("@Mo_Name",SqlDbType.VarChar,50),
                                              new SqlParameter("@Mo_Tp",SqlDbType.Int),
                                              new SqlParameter("@Mo_Channel",SqlDbType.Int),
                                              new SqlParameter("@Mo_Type",SqlDbType.Int),
                                              new SqlParameter("@Mo_Content",SqlDbType.Text),
                                              new SqlParameter("@Mo_IsDefault",SqlDbType.Int)
                                            };
				parameters[0].Value = _name;
				parameters[1].Value = _TP;
				parameters[2].Value = _channel;
				parameters[3].Value = _type;
				parameters[4].Value = _content;
				parameters[5].Value = _isDefault;
				if (!string.IsNullOrEmpty(_isDefault))
				{
					if (_isDefault == "1")
					{
						// Mo_ID<>_id keeps the row being edited out of the clear, so re-saving the
						// current default leaves it alone. Another default in the same programme,
						// channel and type is reset first.
						string strUpdate = " update   YX_Templates   set Mo_IsDefault =0  where Mo_ID=(select Mo_ID from YX_Templates where Mo_Tp=@Mo_Tp and Mo_Channel=@Mo_Channel and Mo_Type=@Mo_Type  and  Mo_IsDefault=1 and Mo_ID<>" + int.Parse(_id) + ")";
						SqlParameter[] updateParameters = { 
                                                            new SqlParameter("@Mo_Tp",SqlDbType.Int),
                                                            new SqlParameter("@Mo_Channel",SqlDbType.Int),
                                                            new SqlParameter("@Mo_Type",SqlDbType.Int)
                                                          };
						updateParameters[0].Value = _TP;
						updateParameters[1].Value = _channel;
						updateParameters[2].Value = _type;
						SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strUpdate, updateParameters);
					}
				}
				return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, str, parameters);
			}
			catch { return -1; }
		}
		/// <summary>
		/// 复制模板
		/// </summary>
		/// <param name="_id">模板id</param>
		public static void CopyTemplateContent(int _id)
		{
			try
			{
				// Copies one content row with 副本 appended to its name and Mo_IsDefault forced to
				// 0, so the copy never takes over as the active default.
				string sqlStr = "INSERT INTO [YX_Templates]( [Mo_Name], [Mo_Tp], [Mo_Channel],[Mo_Type],[Mo_Content],[Mo_IsDefault]) select [Mo_Name]+'副本' as Mo_Name,[Mo_Tp],[Mo_Channel],[Mo_Type] ,[Mo_Content],case [Mo_IsDefault] when 1 then 0 when 0 then 0 end   from [YX_Templates] where Mo_ID=" + _id;
				SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sqlStr);
			}
			catch
			{

			}
		}
		/// <summary>
		///  根据_id删除模板
		/// </summary>
		/// <param name="_id">模板id</param>
		public static void DelTemplateContent(int _id)
		{
			try
			{
				// Deletes one content row by Mo_ID; errors are ignored.
				SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "delete from YX_Templates where Mo_ID=" + _id + "");
			}
			catch
			{

			}
		}

		#endregion

		#region 获取模板ＨＴＭＬ
		/// <summary>
		/// 获取独立分析的模板
		/// </summary>
		/// <param name="_channelId">频道名称</param>
		/// <param name="_type">模板类型</param>
		/// <returns></returns>
		public static string GetAnalysisContent(int _channelId, int _type)
		{
			// Loads the content that is marked default inside the default programme for this
			// channel and page type. Each row read gets one tag pass here, and only the last row's
			// result is kept. Empty content skips the later passes and returns an empty string.
			string returnStr = "";
			string strCom = "select Mo_Content from yx_templates mo ,YX_TemplateProgramme tp where mo.Mo_Tp=tp.TP_ID and tp.TP_IsDefault=1 and mo.Mo_Channel=" + _channelId + " and mo.Mo_Type=" + _type+" and mo.Mo_IsDefault=1";
			try
			{
                SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strCom, null);
				while (dr.Read())
				{
					returnStr = dr[0].ToString();
                
					returnStr = PelneLor_ReplaceDynamicTag(returnStr);
				}
				dr.Close();
			}
			catch { }
			// Non-empty content then goes through, in order, ShopTemplate.ShopCustomTag,
			// PelneLor_ReplaceDynamicTag, GetResultStr, PelneLor_ReplaceDynamicTag again and
			// GetResultStr again. Each tag pass sees only the tags present when it starts, so the
			// repeated passes let text produced by one stage be handled by the next.
			if (!string.IsNullOrEmpty(returnStr))
			{

				GetStringData gs = new GetStringData();
				// ShopCustomTag runs before the general pass, so its PelneLor_ProClass and
				// ShopSearch tags are filled by ShopTemplate rather than by
				// PelneLor_ReplaceDynamicTag.
				returnStr = new ShopTemplate().ShopCustomTag(returnStr);
				returnStr = PelneLor_ReplaceDynamicTag(returnStr);
				returnStr = gs.GetResultStr(returnStr);

				returnStr = PelneLor_ReplaceDynamicTag(returnStr);

				returnStr = gs.GetResultStr(returnStr);
				
				
			}
			return returnStr;
		}

        /// <summary>
        /// 所有页面通过这里动态生成
        /// </summary>
        /// <param name="TWODomainName"></param>
        /// <param name="STPageID"></param>
        /// <returns></returns>
		public static string GetShopContent(string TWODomainName, int STPageID)
		{
			// Builds a shop page: ShopTemplate.Shop_ReplaceDynamicTag loads and fills the shop's
			// template, and the text then gets two rounds of tag expansion, each followed by
			// GetResultStr. The two literal messages Shop_ReplaceDynamicTag returns for a missing
			// or non-State-1 shop are non-empty, so they go through the same rounds.
			ShopTemplate stmp = new ShopTemplate();

			string sqlstr = "";
				sqlstr = stmp.Shop_ReplaceDynamicTag(TWODomainName, STPageID);
			// An empty result, such as one from a shop whose template has no content row, is
			// returned without further passes.
			if (!string.IsNullOrEmpty(sqlstr))
			{

				GetStringData gs = new GetStringData();

				sqlstr = PelneLor_ReplaceDynamicTag(sqlstr);
				sqlstr = gs.GetResultStr(sqlstr);

				sqlstr = PelneLor_ReplaceDynamicTag(sqlstr);

				sqlstr = gs.GetResultStr(sqlstr);

				
			}


			return sqlstr;



		}

		/// <summary>
		/// 工厂直销等页面
		/// </summary>
		/// <param name="_channelId">频道名词</param>
		/// <param name="_type">模板类型</param>
		/// <returns></returns>
		public static string GetAnalysisContent(string WebConfig, int _channelId, int _type)
		{
			// Loads the same active content but runs no {#...#} expansion, only GetResultStr with
			// WebConfig. Missing or empty content returns an empty string.
			string returnStr = "";
			string strCom = "select Mo_Content from yx_templates mo ,YX_TemplateProgramme tp where mo.Mo_Tp=tp.TP_ID and tp.TP_IsDefault=1 and mo.Mo_Channel=" + _channelId + " and mo.Mo_Type=" + _type + " and mo.Mo_IsDefault=1";
			try
			{
                SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strCom, null);
				while (dr.Read())
				{
					returnStr = dr[0].ToString();

				}
				dr.Close();
			}
			catch { }

			if (!string.IsNullOrEmpty(returnStr))
			{

				GetStringData gs = new GetStringData();

				returnStr = gs.GetResultStr(WebConfig, returnStr);
			}
			return returnStr;
		}
		/// <summary>
		/// 用与工厂直销等页面
		/// </summary>
		/// <param name="_channelId">频道ＩＤ</param>
		/// <param name="_type">类型</param>
		/// <param name="dyDic">模板内的替换</param>
		/// <returns></returns>
		public static string GetAnalysisContent(int _channelId, int _type, Dictionary<string, string> dyDic)
		{
			// dyDic is handed to GetResultStr before the tag expansion. This overload has no try,
			// so database errors propagate to the caller. Empty content still goes through
			// PelneLor_ReplaceDynamicTag and comes back empty.
			string returnStr = "";
			string strCom = "select Mo_Content from yx_templates mo ,YX_TemplateProgramme tp where mo.Mo_Tp=tp.TP_ID and tp.TP_IsDefault=1 and mo.Mo_Channel=" + _channelId + " and mo.Mo_Type=" + _type + " and mo.Mo_IsDefault=1";
            SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strCom, null);
			while (dr.Read())
			{
				returnStr = dr[0].ToString();

			}
			dr.Close();
			if (!string.IsNullOrEmpty(returnStr))
			{

				GetStringData gs = new GetStringData();

				returnStr = gs.GetResultStr(returnStr, dyDic);

			}
            return PelneLor_ReplaceDynamicTag(returnStr);
		}

		/// <summary>
		/// 获取主要的模板
		/// </summary>
		/// <param name="DirName"></param>
		/// <param name="type">模板类型 首页index，列表页list，内容页detail，其它</param>
		/// <returns></returns>
		public static string getCT(string DirName, string type)
		{
			// Finds the channel whose YX_DirName equals DirName and picks its template from the
			// YX_ChannelTemplates rows with IsUse 1. The query text is chosen per channel row, so
			// when several channels share DirName, the last one read decides.
			string sqlstr = null;
			string sql = "Select YX_ID,type from YX_InforChannel where YX_DirName=@DirName ";
			try
			{
				SqlParameter dirParameter = new SqlParameter("@DirName", DirName);
				SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sql, new SqlParameter[] { dirParameter });
				while (dr.Read())
				{
					// type maps to the template type: "index" gives 4 when the channel's type
					// column is "1" and 1 otherwise, "list" gives 2, "detail" gives 3, and
					// anything else gives 1. Example: channel YX_ID 7 with type "list" queries
					// type=2 and ChannelID=7.
					switch (type)
					{
						case "index":
							if (dr["type"].ToString() == "1")
							{
								sqlstr = string.Format("Select Content from YX_ChannelTemplates where IsUse=1 and type=4 and ChannelID=" + dr["YX_ID"].ToString(),
												   DirName);
							}
							else
							{
								sqlstr = string.Format("Select Content from YX_ChannelTemplates where IsUse=1 and type=1 and ChannelID=" + dr["YX_ID"].ToString(),
												   DirName);
							}
							break;
						case "list":
							sqlstr = string.Format("Select Content from YX_ChannelTemplates where IsUse=1 and type=2 and ChannelID=" + dr["YX_ID"].ToString(),
												   DirName);
							break;
						case "detail":
							sqlstr = string.Format("Select Content from YX_ChannelTemplates where IsUse=1 and type=3 and ChannelID=" + dr["YX_ID"].ToString(),
												   DirName);
							break;
						default:
							sqlstr = string.Format("Select Content from YX_ChannelTemplates where IsUse=1 and type=1 and ChannelID=" + dr["YX_ID"].ToString(),
												   DirName);
							break;

					}
				}

				dr.Close();

				GetStringData gs = new GetStringData();
				string returnStr;
				// With no matching channel, sqlstr stays null. Any exception, including ToString
				// on a null scalar when no template row exists, ends in the catch and returns an
				// empty string.
				returnStr = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, sqlstr).ToString();
				// Entities are decoded with HtmlToString first, so tags stored with &lt; or &quot;
				// become matchable. Here GetResultStr runs before the single tag pass, the reverse
				// of the order in the other builders.
				returnStr = HtmlToString(returnStr);
				returnStr = gs.GetResultStr(returnStr);

				return PelneLor_ReplaceDynamicTag(returnStr);
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// HTML代码转换成普通字符串
		/// </summary>
		/// <param name="strHtml">HTML代码</param>
		/// <returns>已转换的字符串</returns>
		public static string HtmlToString(string strHtml)
		{
			// Reverses a small set of HTML entities by plain text replacement: the exact text "<br
			// />" becomes CRLF, and &lt;, &gt;, &quot; and &#39; become their characters, while
			// &amp; and other entities stay. Example: "&lt;b&gt;Hi&lt;/b&gt;<br />" becomes
			// "<b>Hi</b>" followed by a line break.
			string result = strHtml;
			result = result.Replace(@"<br />", "\r\n");
			result = result.Replace(@"&lt;", "<");
			result = result.Replace(@"&gt;", ">");
			result = result.Replace(@"&quot;", "\"");
			result = result.Replace(@"&#39;", "'");
			return result;
		}
		/// <summary>
		/// 替换模板方法
		/// </summary>
		/// <param name="temp">要替换的模板字符串</param>
		/// <returns></returns>
		public static string PelneLor_ReplaceDynamicTag(string temp)
		{
			// Each {#...#} match is handled once. A tag with a '*' is Name*p1,p2,... and is
			// dispatched on Name, with parameters from GetTagID; a tag without one must equal a
			// known literal such as {#ProCount#}. Unknown names and literals stay in the text, so
			// ShopCustomTag and this method can each handle their own tags in the same text.
			string sRegex = @"{#(.*?)#}";
			StringBuilder sb = new StringBuilder();
			sb.Append(temp);

			// Matches are collected from the input once, so output inserted by a handler is not
			// scanned again in this call; the builders call this method more than once for that
			// reason. StringBuilder.Replace changes every copy of a tag, so duplicates are filled
			// by the first match.
			MatchCollection mc = Regex.Matches(sb.ToString(), sRegex);
			foreach (Match ma in mc)
			{
				// A new DynamicTag and a new ShopTemplate are created for every match, even for
				// tags no case handles.
				DynamicTag dt = new DynamicTag();
                ShopTemplate st = new ShopTemplate();
				string dynamictag = "";
				dynamictag = System.Convert.ToString(ma.ToString());
				int start = dynamictag.ToString().IndexOf("{#") + 2;
				int end = dynamictag.ToString().IndexOf("#}");
				// The '*' test looks at the whole tag. The name is the text before the first '*',
				// and the parameters are the text after it, up to any second '*'.
				if (dynamictag.ToString().Substring(start, end - start).ToString() != null && dynamictag.IndexOf("*") != -1)
				{
					string temptag = dynamictag.ToString().Substring(start, (end - start));
					string[] arrtable = temptag.Split('*');
					string temppar1 = arrtable[0].ToString();
					string temppar2 = arrtable[1].ToString();
					// GetTagID returns null for an empty parameter part, so a tag like {#Name*#}
					// fails on its first parameter access inside the try and is reported rather
					// than replaced.
					string[] strarr = GetTagID(temppar2);
					try
					{
						// Each case converts its parameters by position. Too few parts, or a
						// non-numeric value where Convert.ToInt32 is used, throws and is reported
						// by the catch. Example: {#PelneLor_sameClass*a,b#} calls
						// PelneLor_sameClass("a", "b").
						switch (temppar1)
						{
							case "PelneLor_ProClass"://显示根级
								// Takes the same nine parameters, in the same order, as the case
								// in ShopTemplate.ShopCustomTag, so whichever expander meets the
								// tag first replaces it.
								sb = sb.Replace(dynamictag.Trim(), dt.PelneLor_ProClass(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToInt32(strarr[2]), Convert.ToInt32(strarr[3]), Convert.ToString(strarr[4]), Convert.ToString(strarr[5]), Convert.ToString(strarr[6]), Convert.ToInt32(strarr[7]), Convert.ToInt32(strarr[8])));
								break;
							
                            case "PelneLor_ClassForSearch":		//搜索页类别下拉菜单
                                sb = sb.Replace(dynamictag, dt.PelneLor_ClassForSearch(Convert.ToInt32(strarr[0])));
								break;

							case "PelneLor_sameClass"://同级类别
								sb = sb.Replace(dynamictag, dt.PelneLor_sameClass(Convert.ToString(strarr[0]), Convert.ToString(strarr[1])));
								break;

							case "PelneLor_sameSaleTop"://分类下销售排行榜
								sb = sb.Replace(dynamictag, dt.PelneLor_sameSaleTop(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToString(strarr[2])));
								break;

							case "PelneLor_selectProByBrand":
								sb = sb.Replace(dynamictag, dt.PelneLor_selectProByBrand(Convert.ToInt32(strarr[0])));
								break;

							case "PelneLor_searchProResult"://普通商品搜索和综合查询搜索功能
								// PelneLor_searchProResult and PelneLor_searchProResulter both
								// take ten integer parameters and differ only in the DynamicTag
								// method they call.
								sb = sb.Replace(dynamictag, dt.PelneLor_searchProResult(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToInt32(strarr[2]), Convert.ToInt32(strarr[3]), Convert.ToInt32(strarr[4]), Convert.ToInt32(strarr[5]), Convert.ToInt32(strarr[6]), Convert.ToInt32(strarr[7]), Convert.ToInt32(strarr[8]), Convert.ToInt32(strarr[9])));
								break;

							case "PelneLor_searchProResulter"://普通商品搜索和综合查询搜索功能
								sb = sb.Replace(dynamictag, dt.PelneLor_SearchProResulter(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToInt32(strarr[2]), Convert.ToInt32(strarr[3]), Convert.ToInt32(strarr[4]), Convert.ToInt32(strarr[5]), Convert.ToInt32(strarr[6]), Convert.ToInt32(strarr[7]), Convert.ToInt32(strarr[8]), Convert.ToInt32(strarr[9])));
								break;

							case "PelneLor_SiteMap"://商城导航
								sb = sb.Replace(dynamictag, dt.PelneLor_SiteMap(Convert.ToString(strarr[0]), Convert.ToString(strarr[1]), Convert.ToString(strarr[2])));
								break;

							case "PelneLor_firstClassProShow"://首页类别显示
								sb = sb.Replace(dynamictag, dt.PelneLor_firstClassProShow(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToString(strarr[2])));
								break;

							case "PelneLor_classUnderShow":	//单级类别下商品
								sb = sb.Replace(dynamictag, dt.PelneLor_classUnderShow(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToString(strarr[2]), Convert.ToString(strarr[3]), Convert.ToString(strarr[4])));
								break;

							case "PelneLor_proComapre"://商品简单对比
								sb = sb.Replace(dynamictag, dt.PelneLor_proComapre(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToInt32(strarr[2])));
								break;

							case "PelneLor_firstClassHotPro"://一级分类热销，库存，特价
								sb = sb.Replace(dynamictag, dt.PelneLor_firstClassHotPro(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToString(strarr[2]), Convert.ToString(strarr[3])));
								break;

							case "PelneLor_topCommandPro":		//推荐排行台
								sb = sb.Replace(dynamictag, dt.PelneLor_topCommandPro(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToString(strarr[2]), Convert.ToString(strarr[3])));
								break;

							case "PelneLor_allProClass":		//查看全部商品
								sb = sb.Replace(dynamictag, dt.PelneLor_allProClass(Convert.ToString(strarr[0]), Convert.ToString(strarr[1])));
								break;

							case "PelneLor_allProClasser":		//查看全部商品
								sb = sb.Replace(dynamictag, dt.PelneLor_allProClasser(Convert.ToString(strarr[0]), Convert.ToString(strarr[1]), Convert.ToInt32(strarr[2]), Convert.ToInt32(strarr[3])));
								break;
							case "PelneLor_speciaPro"://特价商品列表
								sb = sb.Replace(dynamictag, dt.PelneLor_speciaPro(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToString(strarr[2]), Convert.ToString(strarr[3])));
								break;

							case "PelneLor_brandList"://品牌列表
								sb = sb.Replace(dynamictag, dt.PelneLor_brandList(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToString(strarr[2]), Convert.ToString(strarr[3])));
								break;

							case "PelneLor_ClassMenu"://商品菜单
								sb = sb.Replace(dynamictag, dt.PelneLor_ClassMenu(Convert.ToString(strarr[0]), Convert.ToString(strarr[1])));
								break;


							case "PelneLor_proInfo"://商品详细信息
								sb = sb.Replace(dynamictag, dt.PelneLor_proInfo(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToInt32(strarr[2]), Convert.ToInt32(strarr[3]), Convert.ToInt32(strarr[4]), Convert.ToInt32(strarr[5]), Convert.ToString(strarr[6]), Convert.ToString(strarr[7]), Convert.ToString(strarr[8])));
								break;
							case "PelneLor_Product":
								sb = sb.Replace(dynamictag, dt.PelneLor_Product(Convert.ToString(strarr[0]), Convert.ToString(strarr[1]), Convert.ToString(strarr[2]), Convert.ToString(strarr[3]), Convert.ToInt32(strarr[4]), Convert.ToInt32(strarr[5]), Convert.ToInt32(strarr[6]), Convert.ToInt32(strarr[7]), Convert.ToInt32(strarr[8]), Convert.ToInt32(strarr[9])));
								break;

							case "PelneLor_proRelationInfo"://评论相关信息
								sb = sb.Replace(dynamictag, dt.PelneLor_proRelationInfo(Convert.ToInt32(strarr[0])));
								break;

							case "PelneLor_proComment"://最新评论
								sb = sb.Replace(dynamictag, dt.PelneLor_proComment(Convert.ToInt32(strarr[0])));
								break;

							case "PelneLor_Comment":
								sb = sb.Replace(dynamictag, dt.PelneLor_Comment(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1])));
								break;

							case "lwList":
								sb = sb.Replace(dynamictag, dt.lwList(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1])));
								break;
							case "PelneLor_hotCommentPro"://热评商品
								sb = sb.Replace(dynamictag, dt.PelneLor_hotCommentPro(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1])));
								break;

							case "PelneLor_hotBrand":
								sb = sb.Replace(dynamictag, dt.PelneLor_hotBrand(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1])));
								break;

							case "PelneLor_commentOrder"://评论排行,热门排行//新品排行
								sb = sb.Replace(dynamictag, dt.PelneLor_commentOrder(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToInt32(strarr[2])));
								break;

							case "PelneLor_hotTag"://热门标签
								sb = sb.Replace(dynamictag, dt.PelneLor_hotTag(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1])));
								break;

							case "PelneLor_ProductComnentOn":
								// This case takes the ID query-string value straight from the
								// request, and a missing ID reaches the helper as null.
								sb = sb.Replace(dynamictag, Info.Appraise(Convert.ToString(strarr[0]), HttpContext.Current.Request.QueryString["ID"], 1));
								break;

							case "PelneLor_ComnentOn":
								sb = sb.Replace(dynamictag, Info.Appraise(Convert.ToString(strarr[0]), "", Convert.ToInt32(strarr[1])));
								break;

							case "PelneLor_proNewComment":	//最新评论
								sb = sb.Replace(dynamictag, dt.PelneLor_proNewComment(Convert.ToInt32(strarr[0]), Convert.ToInt32(strarr[1])));
								break;

							case "ProductCommunal":
								sb = sb.Replace(dynamictag, PelneLor_Product.ProductCommunal(Convert.ToString(strarr[0]), Convert.ToString(strarr[1]), Convert.ToInt32(strarr[2]), Convert.ToString(strarr[3])));
								break;
							case "ProductList":
								sb = sb.Replace(dynamictag, PelneLor_Product.ProductList(Convert.ToString(strarr[0]), Convert.ToString(strarr[1]), Convert.ToInt32(strarr[2]), Convert.ToString(strarr[3])));
								break;

							case "ProductCategoriseCommunal":	//分类商品外部调用方式
								// ProductCategoriseCommunal and ProductCategoriseList pass the ID
								// query value as the last argument, where ProductCommunal and
								// ProductList take it from the tag's fourth parameter.
								sb = sb.Replace(dynamictag, PelneLor_Product.ProductCommunal(Convert.ToString(strarr[0]), Convert.ToString(strarr[1]), Convert.ToInt32(strarr[2]), HttpContext.Current.Request.QueryString["ID"]));
								break;

							case "ProductCategoriseList":			//分类商品内部调用方式
								sb = sb.Replace(dynamictag, PelneLor_Product.ProductList(Convert.ToString(strarr[0]), Convert.ToString(strarr[1]), Convert.ToInt32(strarr[2]), HttpContext.Current.Request.QueryString["ID"]));
								break;
							case "ProductShowMode":
								sb = sb.Replace(dynamictag, PelneLor_Product.ProductShowMode(Convert.ToString(strarr[0]), Convert.ToString(strarr[1])));
								break;
							case "ProductShowLeftPicAndReightCh":
								sb = sb.Replace(dynamictag, PelneLor_Product.ProductShowLeftPicAndrightCh(Convert.ToString(strarr[0]), Convert.ToString(strarr[1])));
								break;
							case "ProductShowLeftPicAndReightChClass":
								sb = sb.Replace(dynamictag, PelneLor_Product.ProductShowLeftPicAndrightCh(Convert.ToString(strarr[0]), HttpContext.Current.Request.QueryString["ID"]));
								break;
							case "ProCategoriseOne":
								// Convert.ToInt32 of a missing ID query value (null) gives 0, so
								// ProCategoriseOne then makes the same call as ProCategoriseOneo.
								sb = sb.Replace(dynamictag, ProCategories.ProClass(Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"])));
								break;
							case "ProCategoriseOneo":
								sb = sb.Replace(dynamictag, ProCategories.ProClass(0));
								break;
							case "ProCategorise":
								sb = sb.Replace(dynamictag, ProCategories.ProCategorise(Convert.ToString(strarr[0]), Convert.ToString(strarr[1])));
								break;
							case "ProGallerys":
								sb = sb.Replace(dynamictag, PelneLor_Product.ProAlbum(Convert.ToString(strarr[0]), HttpContext.Current.Request.QueryString["ID"], Convert.ToInt32(strarr[1])));
								break;
							case "PointCard":
								// An empty ordering parameter falls back to "O.OCW_CreateDate";
								// PointCardList applies the same default to its second parameter.
								sb = sb.Replace(dynamictag, PelneLor_Product.PointCard((Convert.ToString(strarr[0]) == string.Empty) ? "O.OCW_CreateDate" : Convert.ToString(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToString(strarr[2])));
								break;
							case "PointCardList":
								sb = sb.Replace(dynamictag, PelneLor_Product.PointCardList(Convert.ToString(strarr[0]), ((Convert.ToString(strarr[1]) == string.Empty) ? "O.OCW_CreateDate" : Convert.ToString(strarr[1])), Convert.ToInt32(strarr[2]), Convert.ToString(strarr[3])));
								break;
							case "ProAuction":
                            {
                                Product product = new Product();
								sb = sb.Replace(dynamictag, PelneLor_Product.Auction(Convert.ToString(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToString(strarr[2])));
								break;
                            }
							case "ShopProductCommunal":
								// These shop cases read Session["yhid"]. When that value is
								// absent, ToString throws and the tag is reported instead of
								// replaced.
								sb = sb.Replace(dynamictag, shop.ShopProductCommunal(Convert.ToString(strarr[0]), Convert.ToString(strarr[1]), Convert.ToInt32(strarr[2]), Convert.ToString(strarr[3]),HttpContext.Current.Session["yhid"].ToString()));
								break;
							case "Shoptjcx":
								sb = sb.Replace(dynamictag, shop.Shoptjcx(Convert.ToString(strarr[0]), Convert.ToString(strarr[1]), Convert.ToInt32(strarr[2]), Convert.ToString(strarr[3]), HttpContext.Current.Session["yhid"].ToString(), HttpContext.Current.Request.QueryString["tj"]));
								break;
							case "ShopGroupBuy":
								sb = sb.Replace(dynamictag, shop.ShopGroupBuy(Convert.ToString(strarr[0]), Convert.ToString(strarr[1]), Convert.ToInt32(strarr[2]), Convert.ToString(strarr[3]), Convert.ToString(strarr[4])));
								break;
							case "ShopAuction":
								sb = sb.Replace(dynamictag, shop.ShopAuction(Convert.ToString(strarr[0]), Convert.ToString(strarr[1]), Convert.ToInt32(strarr[2]), Convert.ToString(strarr[3])));
								break;
							case "ProBrandList":
								sb = sb.Replace(dynamictag, PelneLor_ProBrand.ProBrandList(Convert.ToString(strarr[0]), Convert.ToInt32(strarr[1]), Convert.ToString(strarr[2]), Convert.ToString(strarr[3])));
								break;
							case "PelneLor_leaveWord":
								sb = sb.Replace(dynamictag, Info.PelneLor_leaveWord(Convert.ToInt32(strarr[0])));
								break;
							case "shoplylist":
								sb = sb.Replace(dynamictag, shop.shoplylist(Convert.ToString(strarr[0]), Convert.ToString(strarr[1])));
								break;
							case "ProContents":
								sb = sb.Replace(dynamictag, PelneLor_Product.ProContents(HttpContext.Current.Request.QueryString["ID"]));
								break;
							// Unknown parameterized names fall through here and leave the tag
							// unchanged.
							default:
								break;

						}
					}
					catch (Exception err)
					{
						// The message is written straight to the current HTTP response and the tag
						// stays in the output; expansion continues with the next match.
						HttpContext.Current.Response.Write("PelneLor_ReplaceDynamicTag，可能您的" + temppar1 + "标签参数对应出现错误，导致动态替换用户书写的标签出错！" + err.Message.ToString());
					}
				}
				#region 静态替换
				else
				{
					// Parameterless tags are compared as the full text, braces included, and the
					// comparison is case-sensitive. {#PelneLor_ShopType#} is the link back to
					// ShopTemplate.GetShopTypeTOItems.
					switch (dynamictag)
					{
						case "{#PelneLor_addComment#}":
							sb = sb.Replace(dynamictag, dt.PelneLor_addComment());
							break;

						case "{#ProCount#}":
							sb = sb.Replace(dynamictag, dt.ProCount()); 
							break;

						case "{#ProMoney#}":
							sb = sb.Replace(dynamictag, dt.ProPrice()); 
							break;
						
						case "{#ConsigAddress#}":
							sb = sb.Replace(dynamictag, dt.ConAddress());
							break;

						case "{#commentCount#}":
							sb = sb.Replace(dynamictag, dt.PelneLor_commentCount());
							break;

						case "{#ExInfo1q#}"://前台留下的信息1
							sb = sb.Replace(dynamictag, dt.ExInfo1());
							break;
						case "{#ExInfo2q#}":
							sb = sb.Replace(dynamictag, dt.ExInfo2());
							break;
						case "{#ExInfo3q#}":
							sb = sb.Replace(dynamictag, dt.ExInfo3());
							break;
						case "{#ExInfo4q#}":
							sb = sb.Replace(dynamictag, dt.ExInfo4());
							break;
						case "{#ExInfo5q#}":
							sb = sb.Replace(dynamictag, dt.ExInfo5());
							break;
						case "{#ExInfo6q#}":
							sb = sb.Replace(dynamictag, dt.ExInfo6());
							break;


						case "{#ExInfofl1q#}":
							sb = sb.Replace(dynamictag, dt.ExInfofl1());
							break;
						case "{#ExInfofl2q#}":
							sb = sb.Replace(dynamictag, dt.ExInfofl2());
							break;
						case "{#ExInfofl3q#}":
							sb = sb.Replace(dynamictag, dt.ExInfofl3());
							break;
						case "{#ExInfofl4q#}":
							sb = sb.Replace(dynamictag, dt.ExInfofl4());
							break;
						case "{#ExInfofl6q#}":
							sb = sb.Replace(dynamictag, dt.ExInfofl6());
							break;
						case "{#ExInfofl7q#}":
							sb = sb.Replace(dynamictag, dt.ExInfofl7());
							break;
						case "{#ExInfofl8q#}":
							sb = sb.Replace(dynamictag, dt.ExInfofl8());
							break;



						case "{#PelneLor_ShopType#}"://商城分类标识	
							sb = sb.Replace(dynamictag, st.GetShopTypeTOItems());
							break;


						case "{#PelneLor_proCommentInfo#}"://评论第一页信息
							sb = sb.Replace(dynamictag, dt.PelneLor_proCommentInfo());
							break;

						case "{#PelneLor_feedbackList#}"://评论内容第一页
							sb = sb.Replace(dynamictag, dt.PelneLor_feedbackList());
							break;

						case "{#PelneLor_commentList#}"://评论列表，第二页，第三页...
							sb = sb.Replace(dynamictag, dt.PelneLor_commentList());
							break;

						case "{#PelneLor_tagList#}":
							sb = sb.Replace(dynamictag, dt.PelneLor_tagList());
							break;

						case "{#PelneLor_CommentOn#}":		//评论表单
							sb = sb.Replace(dynamictag, Info.PelneLor_commentForm());
							break;

						case "{#CommonID#}":		//公共页面ＩＤ识别
							// The ID query value is HTML-encoded before it is inserted.
							sb = sb.Replace(dynamictag, HttpUtility.HtmlEncode(HttpContext.Current.Request.QueryString["ID"]));
							break;
						case "{#PelneLor_myTeamShopping#}":
							sb = sb.Replace(dynamictag, dt.PelneLor_myTeamShopping());
							break;
						case "{#PelneLor_vote#}":		//投票
							sb = sb.Replace(dynamictag, dt.PelneLor_vote());
							break;
						case "{#PelneLor_voteResult#}":		//投票
							sb = sb.Replace(dynamictag, dt.PelneLor_voteResult());
							break;
						case "{#PointCardCommon#}":
							sb = sb.Replace(dynamictag, PelneLor_Product.PointCardCommend());
							break;
						case "{#MemberStateInfo#}":		//会员状态判断显示静态页面
							sb = sb.Replace(dynamictag, Info.MemberState());
							break;
						default:
							break;
					}
				}
				#endregion
			}

			// Returns the text with every recognized tag replaced; unrecognized tags and tags
			// whose handler failed remain as written.
			return sb.ToString();
		}
		/// <summary>
		/// 返回模板静态标签的数目
		/// </summary>
		/// <param name="stemp"></param>
		/// <returns></returns>
		public static string[] GetTagID(string stemp)
		{
			// Splits a tag's parameter part on commas with no escaping, so a parameter cannot
			// itself contain a comma. An empty string returns null, and a null input throws inside
			// the try and also returns null. Example: "1,2,abc" gives ["1", "2", "abc"].
			string[] tempar = null;
			try
			{
				if (stemp != "")
				{
					tempar = stemp.Split(',');
				}
			}
			catch { }
			return tempar;
		}

		private static string[] GetTageID(string[] temp)
		{
			int a = temp.Length;
			List<string> list = new List<string>();
			for (int i = 0; i < temp.Length; i++)
			{
				if (temp[i] == "[$MyCityPath$]")
				{
					Substation ss = new Substation();
					try {
						temp[i] = temp[i].Replace("[$MyCityPath$]", ss.ParentPath);
					}
					catch { }
				}
			}

			return temp;
		}

		
		#endregion

	}
}
