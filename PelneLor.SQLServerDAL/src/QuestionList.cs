/*
 * Reads and writes rows of the PelneLor_QuestionList table and renders the active questionnaire as
 * voting HTML. The CRUD methods build SQL text from the shared SelectSequel and UpdateWhereSequel
 * fragments and bind values through ValueParas or UpdateParas, whose parameter names must match
 * the placeholders in that text. Paged reads go through DbHelper.ExecutePage and are turned into
 * models by LoadListFromDataTable. The voting methods first find the questionnaire, then its
 * questions for an area, and either emit form items, bump vote counts or emit a results table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelneLor.DALProfile;
using PelneLor.DBUtility;
using PelneLor.IDAL;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// Summary description for QuestionList.
	/// </summary>

	[Serializable]
	public class QuestionList : DbBase, IQuestionList
	{
		/// <summary>
		/// Cache for the select text; an empty string means "not built yet", so SelectSequel
		/// rebuilds the default whenever this is empty.
		/// </summary>
		private string selectSequel = string.Empty;

		public int Create(PelneLor.Model.QuestionList uc)
		{
			string sql="Insert into [PelneLor_QuestionList](";
				sql+="[QuestionID], [QuestionContent], [QuestionType],[QuestionDiscription],[Necessarily],[Result],[InvestigateStateDate],[InvestigateEndDate],[QuestionArea])";
				sql+="Values(";
				sql+="@QuestionID, @QuestionContent, @QuestionType,@QuestionDiscription,@Necessarily,@Result,@InvestigateStateDate,@InvestigateEndDate,@QuestionArea) Select scope_IDENTITY() ";

			SqlParameter[] prams = (SqlParameter[])ValueParas(uc);
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, prams));
		}

		public int Delete(int id)
		{
			string sql=string.Empty;
			sql="Delete From [PelneLor_QuestionList]" + UpdateWhereSequel;
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])UpdateParas(id)));
		}

		/// <summary>
		/// Overwrites every editable column of the row whose ID is uc.ID; values that ValueParas
		/// maps to DBNull clear the column.
		/// </summary>
		public int Amend(PelneLor.Model.QuestionList uc)
		{
			string sql="Update [PelneLor_QuestionList] set  ";
				sql+="[QuestionID] =@QuestionID,[QuestionContent] =@QuestionContent ,[QuestionType] =@QuestionType ,[QuestionDiscription]=@QuestionDiscription ,[Necessarily] =@Necessarily ,[Result] =@Result ,[InvestigateStateDate] =@InvestigateStateDate,[InvestigateEndDate] =@InvestigateEndDate,[QuestionArea]=@QuestionArea";
				sql+=UpdateWhereSequel;
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, (SqlParameter[])ValueParas(uc)));
		}

		/// <summary>
		/// Updates a single named column on one row. The column name cannot be a parameter, so it
		/// is spliced in through QuoteColumn, while the new value and the ID stay bound.
		/// </summary>
		public int Amend(int uID, String columnName, object value)
		{
			PelneLor.Model.QuestionList uc=new PelneLor.Model.QuestionList();
			uc.ID=uID;
			string sql="Update [PelneLor_QuestionList] set ";
				sql+="[" + QuoteColumn(columnName) + "] =@value ";
				sql+=UpdateWhereSequel;
			SqlParameter[] prams=
				{
					new SqlParameter("@Value",value),
					new SqlParameter("@ID",uID)};
			return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql, prams));
		}

		/// <summary>
		/// Fetches one row by ID. When nothing matches, the caller still gets a model whose only
		/// set field is the requested ID, never null.
		/// </summary>
		public PelneLor.Model.QuestionList GetId(int uID)
		{
			PelneLor.Model.QuestionList uc=new PelneLor.Model.QuestionList();
			uc.ID=uID;
			string sql=SelectSequel + UpdateWhereSequel;
			SqlParameter[] prams=
				{
					new SqlParameter("@ID",uID)};
			DataSet ds=SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sql, prams);
			if (ds.Tables[0].Rows.Count==0) 
			{
				return uc;
			}
			else
			{
				uc.LoadFromRow(ds.Tables[0].Rows[0]);
				return uc;
			}
		}

		/// <summary>
		/// Pages the whole table newest first (ID descending); RecordCount and PageCount come back
		/// from ExecutePage. The constant "1 PersistStatus" column is added to every row.
		/// </summary>
		public List<PelneLor.Model.QuestionList> GetAll(int PageIndex, int PageSize, out int RecordCount, out int PageCount)
		{
			string strGetFields = "[ID],[QuestionID], [QuestionContent], [QuestionType],[QuestionDiscription],[Necessarily],[Result],[InvestigateStateDate],[InvestigateEndDate],[QuestionArea], 1 PersistStatus";
			string tablename = "PelneLor_QuestionList ";
			string key = "ID";
			string orderby = "order by ID Desc";
			DataTable dt = DbHelper.ExecutePage(strGetFields, tablename, key, orderby, PageIndex, PageSize, out RecordCount, out PageCount);
			return LoadListFromDataTable(dt.DefaultView);
		}

		public List<PelneLor.Model.QuestionList> GetListByColumn(String columnName, object value, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
		{
			string strGetFields = "[ID],[QuestionID], [QuestionContent], [QuestionType],[QuestionDiscription],[Necessarily],[Result],[InvestigateStateDate],[InvestigateEndDate],[QuestionArea], 1 PersistStatus";
			string tablename = "PelneLor_QuestionList where [" + QuoteColumn(columnName) + "] =@Value";
			string key = "ID";
			string orderby = "order by ID Desc";
			SqlParameter[] prams=
				{
					new SqlParameter("@Value", value)
				};
			DataTable dt = DbHelper.ExecutePage(strGetFields, tablename, key, orderby, PageIndex, PageSize, out RecordCount, out PageCount, prams);
			return LoadListFromDataTable(dt.DefaultView);
		}

		/// <summary>
		/// Builds one model per row in the view's order; an empty view yields an empty list.
		/// </summary>
		protected List<PelneLor.Model.QuestionList> LoadListFromDataTable(DataView dv)
		{
			List<PelneLor.Model.QuestionList> ucl=new List<PelneLor.Model.QuestionList>();
			for (int i=0; i<=dv.Count-1; i++)
			{
				ucl.Add(new PelneLor.Model.QuestionList(dv[i].Row));
			}
			return ucl;
		}

		/// <summary>
		/// Doubles every "]" so the name stays inside the surrounding [ ] quoting, e.g. "a]b"
		/// becomes "a]]b". Null yields an empty name.
		/// </summary>
		private static string QuoteColumn(string columnName)
		{
			return columnName == null ? string.Empty : columnName.Replace("]", "]]");
		}

		#region 投票统计
		/// <summary>
		/// Emits list items for the first questionnaire that is shown (QA_Appearance=1) and whose
		/// end time is after today's date. For each one it writes the title and description, with
		/// newlines turned into &lt;br /&gt;, then queries that questionnaire's questions.
		/// </summary>
		public string PelneLor_vote(string Area)
		{
			string sqlq = "select top 1 QA_ID,QA_Name,QA_Describe,QA_IPHand,QA_Vote from PelneLor_Questionnaire where QA_Appearance=1 and @Today<QA_Endtime";
			StringBuilder sb = new StringBuilder();
			SqlParameter[] pramsq =
				{
					new SqlParameter("@Today", DateTime.Now.Date)
				};
			SqlDataReader sqldrr = SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.Text, sqlq, pramsq);
			while (sqldrr.Read())
			{
				sb.Append("<li class=\"voteTitle\">" + sqldrr["QA_Name"] + "</li>");
				sb.Append("<li class=\"voteTitle\">" + Convert.ToString(sqldrr["QA_Describe"]).Replace("\n", "<br />") + "</li>");

				//获得复选题的信息
				string strs = "select ID,QuestionContent,QuestionType from  PelneLor_QuestionList where QuestionID=@QuestionID and (QuestionArea=@Area  or QuestionArea is null)";
				SqlParameter[] prams =
					{
						new SqlParameter("@QuestionID", Convert.ToString(sqldrr["QA_ID"])),
						new SqlParameter("@Area", Area ?? string.Empty)
					};
				SqlDataReader sqldrs = SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.Text, strs, prams);
				while (sqldrs.Read())
				{
					// QuestionType "3" renders as a single-choice radio button, anything else as a
					// checkbox. All items share the name voteItem, so their ID values are posted
					// together.
					if (Convert.ToString(sqldrs["QuestionType"]) == "3")
					{
						sb.Append("<li><input type=\"radio\" name=\"voteItem\" value=\"" + sqldrs["ID"] + "\"><span class=\"voteItemTitle\">" + sqldrs["QuestionContent"] + "</span></li>");
					}
					else
					{
						sb.Append("<li><input type=\"checkbox\" name=\"voteItem\" value=\"" + sqldrs["ID"] + "\"><span class=\"voteItemTitle\">" + sqldrs["QuestionContent"] + "</span></li>");
					}
				}
			}
			return sb.ToString();
		}
		//投票成功执行,传递投票ID参数进来
		public int PelneLor_operateVote(string IDList)
		{
			// Turns a comma list such as "5, 7" into parameters @ID0='5' and @ID1='7', giving "ID
			// in (@ID0,@ID1)". Blank entries are dropped and each ID is trimmed.
			string[] ids = (IDList ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			SqlParameter[] prams = new SqlParameter[ids.Length];
			string[] names = new string[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				names[i] = "@ID" + i;
				prams[i] = new SqlParameter(names[i], ids[i].Trim());
			}
			string sqlu = "update PelneLor_QuestionList set QuestionVoteNum=QuestionVoteNum+1 where ID in (" + string.Join(",", names) + ")";
			// Returns 1 when the update runs and 0 on any exception. A null or empty list leaves
			// the IN list empty, which SQL Server rejects, so that case also returns 0.
			try
			{
				SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, sqlu, prams);
				return 1;
			}
			catch
			{
				return 0;
			}
		}
		//投票成功后返回信息，下面是函数
		public string PelneLor_voteResult(string Area)
		{
			StringBuilder sb = new StringBuilder();
			//输出前台的信息
			sb.Append("<table>");

			string sql = "select top 1 QA_ID,QA_Name,QA_Describe,QA_IPHand,QA_Vote from PelneLor_Questionnaire where QA_Appearance=1 and @Today<QA_Endtime";
			SqlParameter[] pramsq =
				{
					new SqlParameter("@Today", DateTime.Now.Date)
				};
			//先读取文章投票表
			SqlDataReader sqldr = SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.Text, sql, pramsq);
			// j numbers the option rows across all questionnaires; it stays at 1 only if no option
			// row was written.
			int j = 1;//计数
			while (sqldr.Read())
			{
				
				//从投票题目表读取题目信息
				string strs = "select ID,QuestionContent,QuestionType,QuestionVoteNum from  PelneLor_QuestionList where QuestionID=@QuestionID and (QuestionArea=@Area  or QuestionArea is null)";
				// The total is summed with isnull(...,0), so a questionnaire with no votes gives 0
				// instead of NULL.
				string count="select isnull(sum(QuestionVoteNum),0) from  PelneLor_QuestionList where QuestionID=@QuestionID and (QuestionArea=@Area  or QuestionArea is null)";
				SqlParameter[] pramsCount =
					{
						new SqlParameter("@QuestionID", Convert.ToString(sqldr["QA_ID"])),
						new SqlParameter("@Area", Area ?? string.Empty)
					};
				int votenums = Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, count, pramsCount));
				sb.Append("<tr><td colspan=\"2\" algin=\"center\"><span class=\"showVoteTitleC\">调查项目：</span><span class=\"showVoteTitle\">" + sqldr["QA_Name"] + "</span>&nbsp;&nbsp;&nbsp;&nbsp;<span class=\"showVoteCountC\">投票总数：</span><span class=\"showVoteCount\">"+votenums+"</span></td></tr>");
				SqlParameter[] prams =
					{
						new SqlParameter("@QuestionID", Convert.ToString(sqldr["QA_ID"])),
						new SqlParameter("@Area", Area ?? string.Empty)
					};
					SqlDataReader sqldrs = SqlHelper.ExecuteReader(Configuration.ConnectionString, CommandType.Text, strs, prams);
					while (sqldrs.Read())
					{
						int voteNum = Convert.ToInt32(sqldrs["QuestionVoteNum"].ToString());
						// Integer percentage, truncated, with a guard against dividing by zero: 3
						// votes out of 8 gives 300 / 8 = 37.
						int percent = votenums == 0 ? 0 : voteNum * 100 / votenums;
						sb.Append("<tr><td align=left width=\"30%\">" + j + ".&nbsp;&nbsp;" + sqldrs["QuestionContent"].ToString() + "：(" + percent + "%)" + sqldrs["QuestionVoteNum"].ToString() + "</font>票》</td><td bgcolor=#f5f7f7><table bgcolor=red align=left><tr>");
						// Bar width is 10 px per percent, so 37% draws a 370 px red bar and 100%
						// draws 1000 px.
						sb.Append("<td width=" + percent * 10 + "px ></td></tr></table></td></tr><tr><td height=20px></td></tr>");
						j += 1;
					}
			}
			// No option rows were written, so a single placeholder row is shown instead.
			if (j == 1)
			{
				sb.Append("<tr><td colspan=\"2\">暂无投票</td></tr>");
			}
				sb.Append("</table>");
				return sb.ToString();
			
		}
		#endregion
		/// <summary>
		/// Default select text listing the same columns as GetAll's field list. A subclass can
		/// replace it through the setter; setting it to an empty string restores the default on the
		/// next read.
		/// </summary>
		protected string SelectSequel
		{
			get
			{
				if(selectSequel==string.Empty)
					selectSequel="Select\t[ID], [QuestionID], [QuestionContent], [QuestionType],[QuestionDiscription],[Necessarily],[Result],[InvestigateStateDate],[InvestigateEndDate],[QuestionArea], 1 PersistStatus  From [PelneLor_QuestionList] ";
				return selectSequel;
			}
			set{selectSequel=value;}
		}

		protected string UpdateWhereSequel
		{
			get
			{
				return " Where [ID] = @ID";
			}
		}

		#region 参数
		/// <summary>
		/// Maps the model to parameters in a fixed order that the DbType assignments below address
		/// by index 0 to 9, so inserting or reordering a parameter means shifting those indexes.
		/// Empty strings, and dates that are null or DateTime.MinValue, are stored as DBNull.
		/// </summary>
		public IDbDataParameter[] ValueParas(PelneLor.Model.QuestionList uc)
		{
			SqlParameter[] prams=
				{
					new SqlParameter("@ID",uc.ID),
					new SqlParameter("@QuestionID",uc.QuestionID==string.Empty?System.DBNull.Value:(Object)uc.QuestionID),
					new SqlParameter("@QuestionContent",uc.QuestionContent==string.Empty?System.DBNull.Value:(Object)uc.QuestionContent),
					new SqlParameter("@QuestionType",uc.QuestionType==null?System.DBNull.Value:(Object)uc.QuestionType),
					new SqlParameter("@QuestionDiscription",uc.QuestionDiscription==string.Empty?System.DBNull.Value:(Object)uc.QuestionDiscription),
					new SqlParameter("@Necessarily",uc.Necessarily==null?System.DBNull.Value:(Object)uc.Necessarily),
					new SqlParameter("@Result",uc.Result==string.Empty?System.DBNull.Value:(Object)uc.Result),
					new SqlParameter("@InvestigateStateDate",(uc.InvestigateStateDate == null || uc.InvestigateStateDate == System.DateTime.MinValue)?System.DBNull.Value:(Object)uc.InvestigateStateDate),
					new SqlParameter("@InvestigateEndDate",(uc.InvestigateEndDate == null || uc.InvestigateEndDate == System.DateTime.MinValue)?System.DBNull.Value:(Object)uc.InvestigateEndDate),
					new SqlParameter("@QuestionArea",uc.QuestionArea==string.Empty?System.DBNull.Value:(Object)uc.QuestionArea),
					};

			// Setting DbType explicitly fixes the SQL type even when the value is DBNull, which
			// gives no type to infer from.
			prams[0].DbType=DbType.Int32;
			prams[1].DbType=DbType.String;
			prams[2].DbType=DbType.String;
			prams[3].DbType=DbType.Int32;
			prams[4].DbType=DbType.String;
			prams[5].DbType=DbType.Int32;
			prams[6].DbType=DbType.String;
			prams[7].DbType=DbType.DateTime;
			prams[8].DbType=DbType.DateTime;
			prams[9].DbType=DbType.String;
			return prams;
		}

		public IDbDataParameter[] UpdateParas(int id)
		{
			SqlParameter[] prams=
				{
					new SqlParameter("@ID",id)
				};

			prams[0].DbType = DbType.Int32;
			return prams;
		}

		#endregion
	}
}
