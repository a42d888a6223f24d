/*
 * Static data-access helpers for two SQL Server tables: label kinds in YX_CusLabelKind and custom
 * labels in YX_CusLabels, linked through CusLabel_Kind. Each call runs its own command through
 * SqlHelper on SqlHelper.ConnectionStringLocalTransactionHr, and no two statements share a
 * transaction. Database errors are caught inside each method, which then returns -1, 0, an empty
 * string or an empty DataSet, or does nothing. Duplicate-name detection lives only in the two
 * Check...Same methods; the add and update statements do not test names themselves.
 */
using System.Data.SqlClient;
using System.Data;
using PelneLor.DBUtility;


namespace PelneLor.TemplateAction
{
    public class CusLabelDo
    {
        /// <summary>
        /// 添加自定义标签类型
        /// </summary>
        /// <param name="_kindName"></param>
        /// <returns></returns>
        public static int CusLabelKind_Add(string _kindName)
        {
            // Returns -1 for a null or empty name and for any exception; otherwise it returns
            // whatever SqlHelper.ExecuteNonQuery returns. getdate() stamps the row with the
            // database server's clock.
            if (!string.IsNullOrEmpty(_kindName))
            {
                string strsqlcmd = "insert into YX_CusLabelKind(CusLabelKind_Name,CusLabelKind_Date)values(@_kindName,getdate())";
                // The name goes in as a SqlDbType.Text parameter rather than being concatenated
                // into the SQL string.
                SqlParameter para = new SqlParameter("@_kindName", SqlDbType.Text);
                para.Value = _kindName;
                SqlParameter[] parameter = new SqlParameter[1];
                parameter[0] = para;
                try
                {
                    return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strsqlcmd, parameter);
                }
                catch { return -1; }
            }
            else { return -1; }
        }
        /// <summary>
        /// 获取标签类型
        /// </summary>
        /// <returns></returns>
        public static DataSet GetLabelKindName()
        {
            // If the query throws, this fresh DataSet is returned with no tables, so callers never
            // get null. Rows come newest CusLabelKind_Date first; UpdateLabelKindName resets that
            // date, so a renamed kind moves to the top.
            DataSet ds = new DataSet();
            try
            {
                ds = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "select CusLabelKind_ID,CusLabelKind_Name,CusLabelKind_Date from YX_CusLabelKind order by CusLabelKind_Date desc", null);
            }
            catch { }
            return ds;
        }

        /// <summary>
        /// 删除标签类型
        /// </summary>
        /// <param name="_id"></param>
        public static void DelLabelKindName(string _id)
        {
            // A null or empty _id does nothing. A non-numeric _id makes int.Parse throw inside
            // each try, so neither delete runs.
            if (!string.IsNullOrEmpty(_id))
            {
                try
                {
                    // Each delete has its own try, so a failed kind delete does not stop the label
                    // delete. The two are not atomic: if only the second fails, the kind is gone
                    // while its labels keep the old CusLabel_Kind value.
                    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "delete from YX_CusLabelKind where CusLabelKind_ID=" + int.Parse(_id) + "", null);
                }
                catch { }
                //删除该类下的标签
                try
                {
                    // Removes every label whose CusLabel_Kind equals the deleted kind ID.
                    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "delete from YX_CusLabels where CusLabel_Kind=" + int.Parse(_id) + "", null);
                }
                catch { }
            }
        }

        /// <summary>
        /// 更新标签类别
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="_name"></param>
        public static void UpdateLabelKindName(string _id, string _name)
        {
            // Both values must be non-empty. The name is passed as a parameter, while the ID is
            // parsed to int; a parse failure is swallowed, so nothing is updated.
            if (!string.IsNullOrEmpty(_id) && !string.IsNullOrEmpty(_name))
            {
                try
                {
                    SqlParameter[] parameter = { new SqlParameter("@_name", _name) };
                    // Setting CusLabelKind_Date to getdate() also moves the kind within
                    // GetLabelKindName, which orders by that date.
                    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "update YX_CusLabelKind set CusLabelKind_Name=@_name,CusLabelKind_Date=getdate() where CusLabelKind_ID=" + int.Parse(_id) + "", parameter);
                }
                catch { }
            }
        }

        /// <summary>
        /// 检查标签类别名称是否相同
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="_val"></param>
        /// <returns></returns>
        public static int CheckLabelKindNameSame(string _id, string _val)
        {
            try
            {
                // Returns 1 when some other kind, one whose ID differs from _id, already has the
                // name _val, and 0 otherwise; empty inputs and exceptions also give 0. To test a
                // name for a kind not yet stored, pass a numeric _id that matches no row, so every
                // kind is compared.
                if (!string.IsNullOrEmpty(_id) && !string.IsNullOrEmpty(_val))
                {
                    int temp = 0;
                    SqlParameter[] parameter = { new SqlParameter("@_val", _val) };
                    SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "select top 1 CusLabelKind_ID from YX_CusLabelKind where CusLabelKind_Name=@_val and CusLabelKind_ID<>" + int.Parse(_id) + "", parameter);
                    // The loop only records whether any row came back; top 1 means there is at
                    // most one.
                    while (dr.Read())
                    {
                        temp = 1;
                    }
                    dr.Close();
                    return temp;
                }
                else { return 0; }
            }
            catch { return 0; }
        }


        /// <summary>
        /// 获取当前标签类型的名称
        /// </summary>
        /// <param name="_id"></param>
        /// <returns></returns>
        public static string GetSingleLabelKindName(string _id)
        {
            // Returns "" for a null or empty _id and when the lookup throws, for example on a
            // non-numeric _id; otherwise it returns the scalar cast to string.
            if (!string.IsNullOrEmpty(_id))
            {
                try
                {
                    return (string)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "select top 1 CusLabelKind_Name from YX_CusLabelKind where CusLabelKind_ID=" + int.Parse(_id) + "", null);
                }
                catch { return ""; }
            }
            else { return ""; }
        }
        //---------------------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------------------
        /// <summary>
        /// 添加自定义自定义
        /// </summary>
        /// <param name="_name"></param>
        /// <param name="_kind"></param>
        /// <param name="_des"></param>
        /// <returns></returns>
        public static int AddCusLabel(string _name, string _kind, string _des, string _content, int CusLabel_Colour)
        {
            // _name, _kind and _content are required and _des is optional, since null becomes ""
            // below. Missing required input returns -1 without touching the database.
            if (!string.IsNullOrEmpty(_name) && !string.IsNullOrEmpty(_kind) && !string.IsNullOrEmpty(_content))
            {
                SqlParameter para = new SqlParameter("@LabelContent", SqlDbType.Text);
                para.Value = _content;
                // CusLabel_Colour is an int, so it is written straight into the statement text.
                // The other four values travel as parameters, and the content is typed
                // SqlDbType.Text.
                string strsqlcmd = "insert into YX_CusLabels(CusLabel_Name,CusLabel_Des,CusLabel_Content,CusLabel_Date,CusLabel_Kind,CusLabel_Colour)values(@LabelName,@LabelDes,@LabelContent,getdate(),@LabelKind," + CusLabel_Colour + ")";
                SqlParameter[] parameter = new SqlParameter[4];
                parameter[0] = para;
                parameter[1] = new SqlParameter("@LabelName", _name);
                parameter[2] = new SqlParameter("@LabelDes", _des ?? "");
                parameter[3] = new SqlParameter("@LabelKind", _kind);
                try
                {
                    return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strsqlcmd, parameter);
                }
                catch { return -1; }
            }
            else { return -1; }
        }

        /// <summary>
        /// 检测标签名称是否相同
        /// </summary>
        /// <param name="_id">标签id</param>
        /// <param name="_val"></param>
        /// <returns></returns>
        public static int CheckLabelNameSame(string _id, string _val)
        {
            try
            {
                // Same 1/0 contract as CheckLabelKindNameSame, but a clash counts only among
                // labels whose CusLabel_Colour equals the TP_ID of a YX_TemplateProgramme row with
                // TP_IsDefault=1. Example: labels 5 (Colour 2) and 8 (Colour 3) are both named
                // "nav", and only TP_ID 2 is default. Checking "nav" for _id 8 finds label 5 and
                // returns 1, while checking for _id 5 finds nothing and returns 0.
                if (!string.IsNullOrEmpty(_id) && !string.IsNullOrEmpty(_val))
                {
                    int temp = 0;
                    SqlParameter[] parameter = { new SqlParameter("@_val", _val) };
                    SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "select top 1 CusLabel_ID from YX_CusLabels where CusLabel_Colour in (select  TP_ID from YX_TemplateProgramme where TP_IsDefault=1) and CusLabel_Name=@_val and CusLabel_ID<>" + int.Parse(_id) + "", parameter);
                    while (dr.Read())
                    {
                        temp = 1;
                    }
                    dr.Close();
                    return temp;
                }
                else { return 0; }
            }
            catch { return 0; }
        }

        /// <summary>
        /// 获取所有自定义标签
        /// </summary>
        /// <returns></returns>
        public static DataSet GetCusLabel()
        {
            DataSet ds = new DataSet();
            try
            {
                // Lists every label, highest ID first; CusLabel_Colour is not among the selected
                // columns.
                ds = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "select CusLabel_ID,CusLabel_Name,CusLabel_Des,CusLabel_Content,CusLabel_Date,CusLabel_Kind from YX_CusLabels order by CusLabel_ID desc", null);
            }
            catch { }
            return ds;
        }

        /// <summary>
        /// 获取单个自定义标签
        /// </summary>
        /// <param name="_id"></param>
        /// <returns></returns>
        public static DataSet GetCusLabel(string _id)
        {
            DataSet ds = new DataSet();
            // A null, empty or non-numeric _id yields the DataSet created above, which has no
            // tables.
            if (!string.IsNullOrEmpty(_id))
            {
                try
                {
                    ds = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "select CusLabel_ID,CusLabel_Name,CusLabel_Des,CusLabel_Content,CusLabel_Date,CusLabel_Kind from YX_CusLabels  where  CusLabel_ID=" + int.Parse(_id) + "", null);
                }
                catch { }
            }
            return ds;

        }
        /// <summary>
        /// 删除单个自定义标签
        /// </summary>
        /// <param name="_id"></param>
        public static void DelCusLabel(string _id)
        {
            // Deletes one label by ID; empty or non-numeric IDs are ignored.
            if (!string.IsNullOrEmpty(_id))
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, "delete from YX_CusLabels where CusLabel_ID=" + int.Parse(_id) + "", null);
                }
                catch { }
            }
        }

        /// <summary>
        /// 修改自定义自定义标签
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="_name"></param>
        /// <param name="_des"></param>
        /// <param name="_content"></param>
        /// <returns></returns>
        public static int UpdateCusLabel(string _id, string _name, string _kind, string _des, string _content, int CusLabel_Colour)
        {
            // _id is not part of this check. An empty or non-numeric _id makes int.Parse throw
            // inside the try, so the method returns -1 instead of updating.
            if (!string.IsNullOrEmpty(_name) && !string.IsNullOrEmpty(_kind) && !string.IsNullOrEmpty(_content))
            {
                try
                {
                    SqlParameter para = new SqlParameter("@LabelContent", SqlDbType.Text);
                    para.Value = _content;
                    // Besides the parameterized fields, this rewrites CusLabel_Colour from the int
                    // argument and refreshes CusLabel_Date.
                    string strsqlcmd = "update YX_CusLabels set CusLabel_Name=@LabelName,CusLabel_Des=@LabelDes,CusLabel_Content=@LabelContent,CusLabel_Colour=" + CusLabel_Colour + ",CusLabel_Date=getdate(),CusLabel_Kind=@LabelKind where CusLabel_ID=" + int.Parse(_id) + "";
                    SqlParameter[] parameter = new SqlParameter[4];
                    parameter[0] = para;
                    parameter[1] = new SqlParameter("@LabelName", _name);
                    parameter[2] = new SqlParameter("@LabelDes", _des ?? "");
                    parameter[3] = new SqlParameter("@LabelKind", _kind);
                    return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, strsqlcmd, parameter);
                }
                catch { return -1; }
            }
            else { return -1; }
        }

    }
}
