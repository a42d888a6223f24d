/*
 * Stores and reads visitor comments in the PelneLor_Comment table using inline SQL text rather
 * than stored procedures. Create, Amend and Delete bind typed parameters, while operateComment and
 * operateCom build their statements by appending integers to the text. Writes return 1 on success,
 * but failures are either rethrown or turned into 0 depending on the method. List reads select a
 * fixed column list plus a constant PersistStatus column and hand the rows to
 * LoadListFromDataTable, which builds each model from its DataRow. GetModel instead fills a single
 * model field by field, and GetAll leaves paging to DbHelper.ExecutePage.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.Common;
using PelneLor.IDAL;
using PelneLor.DALProfile;
using System.Collections.Generic;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:留言板
    /// </summary>
    public class PelneLor_Comment : DbBase, IYXShop_Comment
    {
        public PelneLor_Comment()
        { }


        /// <summary>
        /// 增加一条留言
        /// </summary>
        public int Create(PelneLor.Model.PelneLor_Comment model)
        {
            // The column list and the values list must stay in the same order, and the parameter
            // array below follows that order index by index.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PelneLor_Comment(");
            strSql.Append("Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_CommentedID,Cmt_AuditingState,Cmt_IP,Cmt_Title)");
            strSql.Append(" values (");
            strSql.Append("@Cmt_Type,@Cmt_UserName,@Cmt_IsRegUser,@Cmt_Email,@Cmt_ContentUserQQ,@Cmt_ContentUserMSN,@Cmt_Score,@Cmt_Content,@Cmt_Tag,@Cmt_ContentList,@Cmt_CommentedID,@Cmt_AuditingState,@Cmt_IP,@Cmt_Title)");
            SqlParameter[] parameters = {
					new SqlParameter("@Cmt_Type", SqlDbType.Int,4),
					new SqlParameter("@Cmt_UserName", SqlDbType.NVarChar,50),
					new SqlParameter("@Cmt_IsRegUser", SqlDbType.Int,4),
					new SqlParameter("@Cmt_Email", SqlDbType.NVarChar,50),
					new SqlParameter("@Cmt_ContentUserQQ", SqlDbType.NVarChar,20),
					new SqlParameter("@Cmt_ContentUserMSN", SqlDbType.NVarChar,50),
					new SqlParameter("@Cmt_Score", SqlDbType.Int,4),
					new SqlParameter("@Cmt_Content", SqlDbType.NVarChar,3000),
					new SqlParameter("@Cmt_Tag", SqlDbType.NVarChar,3000),
					new SqlParameter("@Cmt_ContentList", SqlDbType.Text),
					new SqlParameter("@Cmt_CommentedID", SqlDbType.Int,4),
					new SqlParameter("@Cmt_AuditingState", SqlDbType.Int,4),
					new SqlParameter("@Cmt_IP", SqlDbType.NVarChar,20),
					new SqlParameter("@Cmt_Title", SqlDbType.NVarChar,1000)};
            parameters[0].Value = model.Cmt_Type;
            parameters[1].Value = model.Cmt_UserName;
            parameters[2].Value = model.Cmt_IsRegUser;
            parameters[3].Value = model.Cmt_Email;
            parameters[4].Value = model.Cmt_ContentUserQQ;
            parameters[5].Value = model.Cmt_ContentUserMSN;
            parameters[6].Value = model.Cmt_Score;
            parameters[7].Value = model.Cmt_Content;
            parameters[8].Value = model.Cmt_Tag;
            parameters[9].Value = model.Cmt_ContentList;
            parameters[10].Value = model.Cmt_CommentedID;
            parameters[11].Value = model.Cmt_AuditingState;
            parameters[12].Value = model.Cmt_IP;
            parameters[13].Value = model.Cmt_Title;
            // Both values are converted to plain ints before the insert so the follow-up update
            // can append Cmt_CommentedID as a number. Convert.ToInt32 turns a null into 0.
            int Cmt_Type = Convert.ToInt32(model.Cmt_Type);
            int Cmt_CommentedID = Convert.ToInt32(model.Cmt_CommentedID);

            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
                // When Cmt_Type is 4, the row whose Cmt_ID equals Cmt_CommentedID has Cmt_Response
                // raised by one. For example, inserting type 4 with CommentedID 12 bumps comment
                // 12. This runs as a separate command after the insert, so an exception here
                // surfaces after the new row is already written.
                if (Cmt_Type == 4)
                {
                    SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, "update PelneLor_comment set Cmt_Response=Cmt_Response+1 where Cmt_ID=" + Cmt_CommentedID);
                }
                // The method returns 1 on success. Failures never produce a return value and
                // propagate as exceptions instead.
                return 1;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 修改一条留言
        /// </summary>
        public int Amend(PelneLor.Model.PelneLor_Comment model)
        {
            // Only the reply text, reply name, reply time and audit state are overwritten; the
            // visitor's own content columns stay unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PelneLor_Comment set ");
            strSql.Append("Cmt_Revert=@Cmt_Revert,");
            strSql.Append("Cmt_RevertName=@Cmt_RevertName,");
            strSql.Append("Cmt_RevertTime=@Cmt_RevertTime,");
            strSql.Append("Cmt_AuditingState=@Cmt_AuditingState");
            strSql.Append(" where Cmt_ID=@Cmt_ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@Cmt_ID", SqlDbType.Int,4),
					new SqlParameter("@Cmt_Revert", SqlDbType.NVarChar,3000),
					new SqlParameter("@Cmt_RevertName", SqlDbType.NVarChar,50),
					new SqlParameter("@Cmt_RevertTime", SqlDbType.DateTime,8),
					new SqlParameter("@Cmt_AuditingState", SqlDbType.Int,4)};
            parameters[0].Value = model.Cmt_ID;
            parameters[1].Value = model.Cmt_Revert;
            parameters[2].Value = model.Cmt_RevertName;
            parameters[3].Value = model.Cmt_RevertTime;
            parameters[4].Value = model.Cmt_AuditingState;

            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
                return 1;
            }
            catch
            {
                // Any exception is swallowed and reported as 0, so callers learn of a failed
                // update only through the return value.
                return 0;
            }
        }

        /// <summary>
        /// 操作留言
        /// </summary>
        public int operateComment(string act, int cmt_ID)
        {
            string SQL = "update PelneLor_comment set ";
            // act picks which counter column is incremented. An unrecognised or null act falls to
            // the default branch and increments Cmt_StandNum, the same as "stand".
            switch (act)
            {
                case "stand":
                    SQL += "Cmt_StandNum=Cmt_StandNum+1";
                    break;
                case "oppose":
                    SQL += "Cmt_OpposeNum=Cmt_OpposeNum+1";
                    break;
                case "flower":
                    SQL += "Cmt_flower=Cmt_flower+1";
                    break;
                case "egg":
                    SQL += "Cmt_egg=Cmt_egg+1";
                    break;
                default:
                    SQL += "Cmt_StandNum=Cmt_StandNum+1";
                    break;
            }
            // cmt_ID is an int, so only a plain number is appended. An id with no matching row
            // updates nothing and the method still returns 1.
            SQL += " where Cmt_ID=" + cmt_ID;
            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, SQL);
                return 1;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 操作留言
        /// </summary>
        public int operateCom(string act, string cmtIDList)
        {
            string SQL = "";
            // "del" removes rows outright and "yes" sets Cmt_AuditingState to 1. "no", and any
            // other act, sets it to 0.
            switch (act)
            {
                case "del":
                    SQL = "delete from PelneLor_comment";
                    break;
                case "no":
                    SQL = "update PelneLor_comment set Cmt_AuditingState=0";
                    break;
                case "yes":
                    SQL = "update PelneLor_comment set Cmt_AuditingState=1";
                    break;
                default:
                    SQL = "update PelneLor_comment set Cmt_AuditingState=0";
                    break;
            }
            StringBuilder ids = new StringBuilder();
            // Only parts that parse as integers are kept, rejoined with commas. For example, " 3,
            // x,7" becomes "3,7", giving "where Cmt_ID in (3,7)". A null list is treated as empty,
            // and if no part parses, the clause ends as "in ()".
            foreach (string part in (cmtIDList ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    if (ids.Length > 0)
                    {
                        ids.Append(",");
                    }
                    ids.Append(id);
                }
            }
            SQL += " where Cmt_ID in (" + ids.ToString() + ")";
            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, SQL);
                return 1;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 删除一条留言
        /// </summary>
        public int Delete(int Cmt_ID)
        {

            // This deletes the same row that operateCom's "del" would for one id, but the id is
            // bound as a parameter and a failure returns 0 instead of being rethrown.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete PelneLor_Comment ");
            strSql.Append(" where Cmt_ID=@Cmt_ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@Cmt_ID", SqlDbType.Int,4)			};
            parameters[0].Value = Cmt_ID;

            try
            {
                SqlHelper.ExecuteNonQuery(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
                return 1;
            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PelneLor.Model.PelneLor_Comment GetModel(int Cmt_Type, int Cmt_CommentedID)
        {
            // The filter on type and commented id can match several rows. There is no ORDER BY,
            // and only the first row returned is read.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Response,Cmt_Title from PelneLor_Comment ");
            strSql.Append(" where Cmt_Type=@Cmt_Type and  Cmt_CommentedID=@Cmt_CommentedID ");
            SqlParameter[] parameters = {
					new SqlParameter("@Cmt_Type", SqlDbType.Int,4),
					new SqlParameter("@Cmt_CommentedID", SqlDbType.Int,4)			};
            parameters[0].Value = Cmt_Type;
            parameters[1].Value = Cmt_CommentedID;

            PelneLor.Model.PelneLor_Comment model = new PelneLor.Model.PelneLor_Comment();
            DataSet ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A database null converts to an empty string. Numeric and date fields are
                // therefore parsed only when their text is non-empty, and otherwise keep the
                // model's default. Most string fields take the text as it is, empty or not.
                if (ds.Tables[0].Rows[0]["Cmt_ID"].ToString() != "")
                {
                    model.Cmt_ID = int.Parse(ds.Tables[0].Rows[0]["Cmt_ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Cmt_Type"].ToString() != "")
                {
                    model.Cmt_Type = int.Parse(ds.Tables[0].Rows[0]["Cmt_Type"].ToString());
                }
                model.Cmt_UserName = ds.Tables[0].Rows[0]["Cmt_UserName"].ToString();
                if (ds.Tables[0].Rows[0]["Cmt_IsRegUser"].ToString() != "")
                {
                    model.Cmt_IsRegUser = int.Parse(ds.Tables[0].Rows[0]["Cmt_IsRegUser"].ToString());
                }
                model.Cmt_Email = ds.Tables[0].Rows[0]["Cmt_Email"].ToString();
                model.Cmt_ContentUserQQ = ds.Tables[0].Rows[0]["Cmt_ContentUserQQ"].ToString();
                model.Cmt_ContentUserMSN = ds.Tables[0].Rows[0]["Cmt_ContentUserMSN"].ToString();
                if (ds.Tables[0].Rows[0]["Cmt_Score"].ToString() != "")
                {
                    model.Cmt_Score = int.Parse(ds.Tables[0].Rows[0]["Cmt_Score"].ToString());
                }
                model.Cmt_Content = ds.Tables[0].Rows[0]["Cmt_Content"].ToString();
                model.Cmt_Tag = ds.Tables[0].Rows[0]["Cmt_Tag"].ToString();
                model.Cmt_ContentList = ds.Tables[0].Rows[0]["Cmt_ContentList"].ToString();
                if (ds.Tables[0].Rows[0]["Cmt_ContentTime"].ToString() != "")
                {
                    model.Cmt_ContentTime = DateTime.Parse(ds.Tables[0].Rows[0]["Cmt_ContentTime"].ToString());
                }
                model.Cmt_Revert = ds.Tables[0].Rows[0]["Cmt_Revert"].ToString();
                if (ds.Tables[0].Rows[0]["Cmt_CommentedID"].ToString() != "")
                {
                    model.Cmt_CommentedID = int.Parse(ds.Tables[0].Rows[0]["Cmt_CommentedID"].ToString());
                }
                model.Cmt_RevertName = ds.Tables[0].Rows[0]["Cmt_RevertName"].ToString();
                if (ds.Tables[0].Rows[0]["Cmt_RevertTime"].ToString() != "")
                {
                    model.Cmt_RevertTime = DateTime.Parse(ds.Tables[0].Rows[0]["Cmt_RevertTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Cmt_StandNum"].ToString() != "")
                {
                    model.Cmt_StandNum = int.Parse(ds.Tables[0].Rows[0]["Cmt_StandNum"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Cmt_OpposeNum"].ToString() != "")
                {
                    model.Cmt_OpposeNum = int.Parse(ds.Tables[0].Rows[0]["Cmt_OpposeNum"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Cmt_flower"].ToString() != "")
                {
                    model.Cmt_flower = int.Parse(ds.Tables[0].Rows[0]["Cmt_flower"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Cmt_egg"].ToString() != "")
                {
                    model.Cmt_egg = int.Parse(ds.Tables[0].Rows[0]["Cmt_egg"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Cmt_AuditingState"].ToString() != "")
                {
                    model.Cmt_AuditingState = int.Parse(ds.Tables[0].Rows[0]["Cmt_AuditingState"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Cmt_IP"].ToString() != "")
                {
                    model.Cmt_IP = ds.Tables[0].Rows[0]["Cmt_IP"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Cmt_Response"].ToString() != "")
                {
                    model.Cmt_Response = Convert.ToInt32(ds.Tables[0].Rows[0]["Cmt_Response"]);
                }
                if (ds.Tables[0].Rows[0]["Cmt_Title"].ToString() != "")
                {
                    model.Cmt_Title = ds.Tables[0].Rows[0]["Cmt_Title"].ToString();
                }
                return model;
            }
            else
            {
                // No matching row gives null, while any match gives a model even if every column
                // in it is null.
                return null;
            }
        }

        /// <summary>
        /// 根据商品的ID获得留言
        /// </summary>
        public List<PelneLor.Model.PelneLor_Comment> GetListByProID(int Cmt_CommentedID)
        {
            // Only rows with Cmt_AuditingState 1 are returned. Cmt_CommentedID is an int, so only
            // a number is appended. The constant "1 PersistStatus" column is added to every row,
            // as in the other list queries.
            string SQL = "select Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response, 1 PersistStatus from PelneLor_Comment where Cmt_AuditingState=1 and Cmt_CommentedID=" + Cmt_CommentedID;
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, SQL).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        /// <summary>
        /// 按条件获取留言列表
        /// </summary>
        public List<PelneLor.Model.PelneLor_Comment> GetListByWhere(string where)
        {
            // where is placed as it stands after the WHERE keyword, so callers pass only the
            // condition, for example "Cmt_Type=1". A blank value leaves a bare WHERE in the
            // statement.
            string SQL = "select Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response, 1 PersistStatus from PelneLor_Comment where " + where;
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, SQL).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        /// <summary>
        /// 得到所有对象实体
        /// </summary>
        public List<PelneLor.Model.PelneLor_Comment> GetAll(string strWhere, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            string fldName = @"Cmt_ID,Cmt_Type,Cmt_UserName,Cmt_IsRegUser,Cmt_Email,Cmt_ContentUserQQ,Cmt_ContentUserMSN,Cmt_Score,Cmt_Content,Cmt_Tag,Cmt_ContentList,Cmt_ContentTime,Cmt_Revert,Cmt_CommentedID,Cmt_RevertName,Cmt_RevertTime,Cmt_StandNum,Cmt_OpposeNum,Cmt_flower,Cmt_egg,Cmt_AuditingState,Cmt_IP,Cmt_Title,Cmt_Response, 1 PersistStatus";
            string strTblName = "PelneLor_Comment ";
            // A blank condition pages the whole table. Otherwise the filter is wrapped in a
            // derived table aliased t, so ExecutePage can use it in place of a table name.
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strTblName = "(select * from PelneLor_Comment where " + strWhere + ") t ";
            }
            string strKey = "Cmt_ID";
            // Descending order by Cmt_ID puts the highest ids on page one. strKey names the column
            // passed to ExecutePage as the key.
            string strOrder = "order by Cmt_ID Desc";


            // RecordCount and PageCount are assigned by ExecutePage; this method only passes them
            // through to its caller.
            DataTable dt = DbHelper.ExecutePage(fldName, strTblName, strKey, strOrder, PageIndex, PageSize, out RecordCount, out PageCount, (DbParameter[])null);
            return LoadListFromDataTable(dt.DefaultView);
        }

        #region 数据实体
        /// <summary>
        /// 将DataView转换成商品评价集合
        /// </summary>
        /// <param name="dv">数据视图</param>
        protected List<PelneLor.Model.PelneLor_Comment> LoadListFromDataTable(DataView dv)
        {
            List<PelneLor.Model.PelneLor_Comment> list = new List<Model.PelneLor_Comment>();
            // The view is walked in its own order, so the list keeps the rows' order. An empty
            // view gives an empty list.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                list.Add(new PelneLor.Model.PelneLor_Comment(dv[i].Row));
            }
            return list;
        }
        #endregion
    }
}
