/*
 * Applies one bulk action, picked by the clicked button's CommandName, to every comma-separated ID
 * held in a hidden field. It runs one SQL statement per ID against the connection string
 * SqlHelper.ConnectionStringLocalTransactionHr. The table name arrives as a string and must pass
 * IsSafeName before any statement is built. The three-argument Operation maps each command and
 * table to a fixed column update, or to a delete keyed on YX_ID. The four-argument overload only
 * deletes, using a caller-given key column and a bound parameter. Each statement runs on its own,
 * so a failing ID is skipped while earlier ones stay applied, and both overloads return true on
 * every path.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace PelneLor.DBUtility
{
    /// <summary>
    /// 公用批量操作
    /// </summary>
    public class BatchOperation
    {
        /// <summary>
        /// Runs the three-argument Operation at construction and discards its result, so creating
        /// the object is the whole call.
        /// </summary>
        public BatchOperation(HiddenField valueList, object sender, string type)
        {
            Operation(valueList, sender, type);
        }

        /// <summary>
        /// Accepts only non-empty names made of ASCII letters, digits, underscore, dot and square
        /// brackets: "dbo.[YX_Company]" passes, while "YX Company" or "a;b" fails. Both Operation
        /// overloads check table and key names with it because those names are spliced into SQL
        /// text.
        /// </summary>
        private static bool IsSafeName(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, @"^[A-Za-z0-9_\.\[\]]+$");
        }

        public static bool Operation(HiddenField valueList, object sender, string type)
        {
            // The cast runs before any other check, so a sender that is not a Button throws even
            // when the list is empty.
            string cmdName = ((Button)sender).CommandName;
            // An empty hidden field means nothing is selected, so the method returns at once.
            if (string.IsNullOrEmpty(valueList.Value))
            { return true; }
            // A rejected table name returns the same true as a finished batch, and no statement is
            // run.
            if (!IsSafeName(type))
            { return true; }

            // Split keeps empty pieces: "3,,5" yields "3", "" and "5". The empty piece fails
            // int.Parse inside the try below and is skipped, so only IDs 3 and 5 are touched.
            string[] valList = valueList.Value.Split(',');
            foreach (string id in valList)
            {
                // The command is checked again for each ID; a CommandName that matches no case
                // leaves every ID untouched.
                switch (cmdName)
                {
                    case "DelAll":
                        try
                        {
                            // int.Parse turns the ID into a number before it is formatted into the
                            // SQL text, so a non-numeric piece throws here and never reaches the
                            // database. The catch below drops it and the loop goes on.
                            var delsql = string.Format("Delete {0} where YX_ID={1}", type, int.Parse(id));
                            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, delsql);
                        }
                        catch
                        { }
                        break;
                    case "Flag":
                        // Each table keeps its approval flag in a differently named column, so the
                        // table name chooses the column. "Flag" sets that column to 1, and
                        // "NoFlag" below sets the same column to 0.
                        string uflag = "";
                        try
                        {
                            switch (type)
                            {
                                case "YX_GeRenInfo":
                                    uflag = string.Format("Update {0} set Flag=1 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_Company":
                                    uflag = string.Format("Update {0} set isPass=1 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_OrganInfo":
                                    uflag = string.Format("Update {0} set YX_Flag=1 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_InforChannel":
                                    uflag = string.Format("Update {0} set IsUse=1 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                // For any other table uflag stays empty and is still handed to
                                // ExecuteNonQuery, and whatever that call throws is swallowed.
                                default:
                                    break;
                            }

                            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, uflag);
                        }
                        catch
                        { }
                        break;
                    case "NoFlag":
                        uflag = "";
                        try
                        {
                            switch (type)
                            {
                                case "YX_GeRenInfo":
                                    uflag = string.Format("Update {0} set Flag=0 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_Company":
                                    uflag = string.Format("Update {0} set isPass=0 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_OrganInfo":
                                    uflag = string.Format("Update {0} set YX_Flag=0 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_InforChannel":
                                    uflag = string.Format("Update {0} set IsUse=0 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                default:
                                    break;
                            }
                            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, uflag);
                        }
                        catch
                        { }
                        break;
                    // "TJ" and "NoTJ" set the recommendation column to 1 or 0. YX_GeRenInfo names
                    // it IsTJ, YX_Company and YX_OrganInfo both use TuiJian, and YX_InforChannel
                    // has no case.
                    case "TJ":
                        uflag = "";
                        try
                        {
                            switch (type)
                            {
                                case "YX_GeRenInfo":
                                    uflag = string.Format("Update {0} set IsTJ=1 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_Company":
                                    uflag = string.Format("Update {0} set TuiJian=1 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_OrganInfo":
                                    uflag = string.Format("Update {0} set TuiJian=1 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                default:
                                    break;
                            }
                            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, uflag);
                        }
                        catch
                        { }
                        break;
                    case "NoTJ":
                        uflag = "";
                        try
                        {
                            switch (type)
                            {
                                case "YX_GeRenInfo":
                                    uflag = string.Format("Update {0} set IsTJ=0 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_Company":
                                    uflag = string.Format("Update {0} set TuiJian=0 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_OrganInfo":
                                    uflag = string.Format("Update {0} set TuiJian=0 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                default:
                                    break;
                            }
                            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, uflag);
                        }
                        catch
                        { }
                        break;
                    // "MQ" and "NoMQ" cover only two tables: isMQ on YX_Company and IsGood on
                    // YX_OrganInfo.
                    case "MQ":
                        uflag = "";
                        try
                        {
                            switch (type)
                            {
                                case "YX_Company":
                                    uflag = string.Format("Update {0} set isMQ=1 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_OrganInfo":
                                    uflag = string.Format("Update {0} set IsGood=1 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                default:
                                    break;
                            }
                            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, uflag);
                        }
                        catch
                        { }
                        break;
                    case "NoMQ":
                        uflag = "";
                        try
                        {
                            switch (type)
                            {
                                case "YX_Company":
                                    uflag = string.Format("Update {0} set isMQ=0 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                case "YX_OrganInfo":
                                    uflag = string.Format("Update {0} set IsGood=0 where YX_ID={1}", type, int.Parse(id));
                                    break;
                                default:
                                    break;
                            }
                            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, uflag);
                        }
                        catch
                        { }
                        break;
                }
            }



            // Reached after every ID has been tried, whether or not any statement succeeded.
            return true;
        }

        /// <summary>
        /// Delete-only variant for tables whose key column is not YX_ID. Both the table and the key
        /// name must pass IsSafeName, and any CommandName other than "DelAll" does nothing.
        /// </summary>
        public static bool Operation(HiddenField valueList, object sender, string type, string key)
        {
            string cmdName = ((Button)sender).CommandName;
            if (string.IsNullOrEmpty(valueList.Value))
            { return true; }
            if (!IsSafeName(type) || !IsSafeName(key))
            { return true; }

            string[] valList = valueList.Value.Split(',');
            foreach (string id in valList)
            {
                switch (cmdName)
                {
                    case "DelAll":
                        try
                        {
                            // Only the table and column names are formatted into the text. The ID
                            // goes in as the @id parameter without int.Parse, so converting it to
                            // the column's type is left to the database. A failure for one ID is
                            // swallowed as in the other overload.
                            var delsql = string.Format("Delete {0} where {1}=@id", type, key);
                            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransactionHr, CommandType.Text, delsql, new SqlParameter("@id", id));
                        }
                        catch
                        { }
                        break;

                }
            }

            return true;
        }
    }
}
