/*
 * Keeps per-user shopping carts and favorites in PelneLor_Cart, keyed by the UniqueID of a
 * PelneLor_Profiles row that is identified by user name and application name. GetUniqueID and
 * CreateProfileForUser find or create that profile row. GetCartItems reads one list by joining on
 * the profile's names, and SetCartItems rewrites one list inside a single transaction. Both lists
 * share the table and are told apart by IsShoppingCart: 1 for the cart, 0 for favorites. Every
 * call uses the connection string from PelneLor.SQLProfileDAL.Configuration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PelneLor.IProfileDAL;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// 用户配置数据层：购物车和收藏夹按用户配置（PelneLor_Profiles）保存在PelneLor_Cart中。
    /// ProfileDALFactory.DataAccess按ProfileDAL配置（本程序集名）创建。
    /// </summary>
    public class PelneLorProfileProvider : IYXShopProfileProvider
    {
        #region 用户配置
        /// <summary>
        /// 取得用户配置的ID，没有时返回0
        /// </summary>
        public int GetUniqueID(string userName, string appName)
        {
            string sql = "Select UniqueID From [PelneLor_Profiles] Where Username=@Username And ApplicationName=@ApplicationName";
            SqlParameter[] parms = {
                new SqlParameter("@Username", userName),
                new SqlParameter("@ApplicationName", appName)
            };
            object id = SqlHelper.ExecuteScalar(PelneLor.SQLProfileDAL.Configuration.ConnectionString, CommandType.Text, sql, parms);
            // ExecuteScalar gives null when no profile row matches and DBNull when the stored
            // value is NULL. Both map to 0, so 0 means no profile.
            return id == null || id == DBNull.Value ? 0 : Convert.ToInt32(id);
        }

        /// <summary>
        /// 为用户新建用户配置，返回其ID
        /// </summary>
        public int CreateProfileForUser(string userName, string appName)
        {
            // The insert and "Select scope_IDENTITY()" run as one batch, so the scalar result is
            // the identity generated by this insert, and both date columns take the database
            // server's clock. No check for an existing profile is made here; GetUniqueID is the
            // lookup for that.
            string sql = "Insert Into [PelneLor_Profiles] ([Username],[ApplicationName],[LastActivityDate],[LastUpdatedDate]) Values (@Username,@ApplicationName,getdate(),getdate()) Select scope_IDENTITY()";
            SqlParameter[] parms = {
                new SqlParameter("@Username", userName),
                new SqlParameter("@ApplicationName", appName)
            };
            // scope_IDENTITY() returns a decimal value, which Convert.ToInt32 narrows to an int.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(PelneLor.SQLProfileDAL.Configuration.ConnectionString, CommandType.Text, sql, parms));
        }
        #endregion

        #region 购物车
        /// <summary>
        /// 取得用户的购物车（isShoppingCart为true）或收藏夹中的商品
        /// </summary>
        public IList<CartItemInfo> GetCartItems(string userName, string appName, bool isShoppingCart)
        {
            // Items are found through the profile's names rather than a UniqueID, so no separate
            // profile lookup is needed. There is no ORDER BY, so item order is whatever the
            // database returns.
            string sql = "Select c.ProductId,c.CategoryId,c.MarkerPrice,c.Price,c.Quantity,c.ProductName,c.ProductIntegral,c.ProductImage,c.NeedIntegral,c.NeedDummyMoney,c.PutoutTyID,c.PutoutID"
                + " From [PelneLor_Cart] c Inner Join [PelneLor_Profiles] p On c.UniqueID=p.UniqueID"
                + " Where p.Username=@Username And p.ApplicationName=@ApplicationName And c.IsShoppingCart=@IsShoppingCart";
            SqlParameter[] parms = {
                new SqlParameter("@Username", userName),
                new SqlParameter("@ApplicationName", appName),
                new SqlParameter("@IsShoppingCart", isShoppingCart ? 1 : 0)
            };
            IList<CartItemInfo> items = new List<CartItemInfo>();
            using (SqlDataReader dr = SqlHelper.ExecuteReader(PelneLor.SQLProfileDAL.Configuration.ConnectionString, CommandType.Text, sql, parms))
            {
                while (dr.Read())
                {
                    // The arguments follow CartItemInfo's constructor order, which differs from
                    // the SELECT order: MarkerPrice first, then name, quantity, price, category
                    // and product. Convert.ToString turns a NULL text column into an empty string,
                    // but a NULL in a numeric column makes the numeric Convert call throw.
                    items.Add(new CartItemInfo(Convert.ToDecimal(dr["MarkerPrice"]), Convert.ToString(dr["ProductName"]), Convert.ToInt32(dr["Quantity"]),
                        Convert.ToDecimal(dr["Price"]), Convert.ToInt32(dr["CategoryId"]), Convert.ToInt32(dr["ProductId"]), Convert.ToDecimal(dr["ProductIntegral"]),
                        Convert.ToString(dr["ProductImage"]), Convert.ToDecimal(dr["NeedIntegral"]), Convert.ToDecimal(dr["NeedDummyMoney"]),
                        Convert.ToInt32(dr["PutoutTyID"]), Convert.ToInt32(dr["PutoutID"])));
                }
            }
            // An empty list, not null, comes back when the user has no profile or no items of that
            // kind.
            return items;
        }

        /// <summary>
        /// 以给定的商品替换用户配置的购物车或收藏夹
        /// </summary>
        public void SetCartItems(int uniqueID, ICollection<CartItemInfo> cartItems, bool isShoppingCart)
        {
            // Replaces the list wholesale: it deletes all rows of this kind for the profile,
            // inserts the given items, then touches the profile's activity dates, all in one
            // transaction on one connection.
            using (SqlConnection conn = new SqlConnection(PelneLor.SQLProfileDAL.Configuration.ConnectionString))
            {
                conn.Open();
                SqlTransaction trans = conn.BeginTransaction();
                try
                {
                    SqlParameter[] delParms = {
                        new SqlParameter("@UniqueID", uniqueID),
                        new SqlParameter("@IsShoppingCart", isShoppingCart ? 1 : 0)
                    };
                    // Because the delete runs first, an empty cartItems collection simply clears
                    // the list.
                    SqlHelper.ExecuteNonQuery(trans, CommandType.Text, "Delete From [PelneLor_Cart] Where UniqueID=@UniqueID And IsShoppingCart=@IsShoppingCart", delParms);
                    string sql = "Insert Into [PelneLor_Cart] ([UniqueID],[ProductId],[CategoryId],[MarkerPrice],[Price],[IsShoppingCart],[Quantity],[ProductName],[ProductIntegral],[ProductImage],[NeedIntegral],[NeedDummyMoney],[PutoutTyID],[PutoutID])"
                        + " Values (@UniqueID,@ProductId,@CategoryId,@MarkerPrice,@Price,@IsShoppingCart,@Quantity,@ProductName,@ProductIntegral,@ProductImage,@NeedIntegral,@NeedDummyMoney,@PutoutTyID,@PutoutID)";
                    foreach (CartItemInfo item in cartItems)
                    {
                        SqlParameter[] parms = {
                            new SqlParameter("@UniqueID", uniqueID),
                            new SqlParameter("@ProductId", item.ProductId.ToString()),
                            new SqlParameter("@CategoryId", item.CategoryId.ToString()),
                            new SqlParameter("@MarkerPrice", item.MarckerPricr),
                            new SqlParameter("@Price", item.Price),
                            new SqlParameter("@IsShoppingCart", isShoppingCart ? 1 : 0),
                            new SqlParameter("@Quantity", item.Quantity),
                            new SqlParameter("@ProductName", item.ProductName ?? string.Empty),
                            new SqlParameter("@ProductIntegral", item.Integral),
                            new SqlParameter("@ProductImage", item.Image ?? string.Empty),
                            new SqlParameter("@NeedIntegral", item.NeedIntegral),
                            new SqlParameter("@NeedDummyMoney", item.NeedDummyMoney),
                            new SqlParameter("@PutoutTyID", item.PutoutTyID),
                            new SqlParameter("@PutoutID", item.PutoutID)
                        };
                        SqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, parms);
                    }
                    SqlParameter[] upParms = { new SqlParameter("@UniqueID", uniqueID) };
                    // Runs after the inserts, so the profile dates change only when the delete and
                    // every insert have already succeeded; the commit follows.
                    SqlHelper.ExecuteNonQuery(trans, CommandType.Text, "Update [PelneLor_Profiles] Set LastActivityDate=getdate(),LastUpdatedDate=getdate() Where UniqueID=@UniqueID", upParms);
                    trans.Commit();
                }
                catch
                {
                    // Any failure in the delete, an insert or the update undoes all of them, so
                    // the stored list is either fully replaced or left as it was. The exception is
                    // then rethrown with its original stack.
                    trans.Rollback();
                    throw;
                }
            }
        }
        #endregion
    }
}
