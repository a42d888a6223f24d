/*
 * Combines two unrelated jobs: counting cart items in the _CartItems collection that a CartItem
 * carries, and reading or deleting rows of PelneLor_Cart and PelneLor_Profiles. AddItem and
 * RemoveItem keep one entry per ID with a running Quantity. Each read method appends a WHERE
 * clause to the cached SelectSequelCart or SelectSequelProfile text, runs it through
 * SqlHelper.ExecuteDataSet, and turns each row into a Model.ShoppingCart through
 * LoadListFromDataTable. Delete clears the cart rows of the matching profiles before it deletes
 * the profiles.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using PelneLor.IDAL;
using PelneLor.Model;

namespace PelneLor.SQLServerDAL
{
    /// <summary>
    /// The attribute lets instances go through .NET serialization; the only fields are the two
    /// cached query strings.
    /// </summary>
    [Serializable]
    public class ShoppingCart : IShoppingCart
    {
        //购物项
        #region 购物项

        /// <summary>
        /// 在购物车中添加前台传来的购物项
        /// </summary>
        /// <param name="CI">购物项</param>
        public void AddItem(CartItem CI)
        {
            //在Session中对应的购物项是否存在，有则数量加一，否则创建该购物项
            CartItem CurrentItem = (CartItem)CI._CartItems[CI.ID];
            // A null result from the lookup means this ID is not in the cart yet, so a new
            // CartItem is built from CI's fields rather than storing CI itself.
            if (CurrentItem == null)
                CI._CartItems.Add(CI.ID, new CartItem(CI.ID, CI.ProductOrder, CI.Name, CI.MarketPrice, CI.DiscountPrice, CI.Price));
            else
            {
                // Example: a stored quantity of 2 becomes 3, and the same object is then written
                // back under its ID.
                CurrentItem.Quantity = CurrentItem.Quantity + 1;
                CI._CartItems[CI.ID] = CurrentItem;
            }
        }

        /// <summary>
        /// 移除购物车中的购物项
        /// </summary>
        /// <param name="CI">购物项</param>
        public void RemoveItem(CartItem CI)
        {
            // CI supplies both the key (CI.ID) and the collection the key is looked up in.
            CartItem CurrentItem = (CartItem)CI._CartItems[CI.ID];
            //如果购物项为空，则什么都不做，防止出错
            if (CurrentItem == null)
                return;

            // Example: a quantity of 1 drops to 0 and the entry is removed, while 3 drops to 2 and
            // the entry stays. Only an exact zero removes the entry.
            CurrentItem.Quantity = CurrentItem.Quantity - 1;

            if (CurrentItem.Quantity == 0) //如果移除掉一项，而该项已经没有其他数量，则移除
                CI._CartItems.Remove(CI.ID);
            else //更新购物项的数量
                CI._CartItems[CI.ID] = CurrentItem;
        }

        #endregion

        /// <summary>
        /// 选择删除会员
        /// </summary>
        public int Delete(string term)
        {
            string sql1 = string.Empty;
            string sql2= string.Empty;
            // Both statements use the same condition text, term, so a single filter selects the
            // profiles and their carts.
            sql1 = "Delete From [PelneLor_Profiles] where " + term + "; Select @@ROWCOUNT";
            sql2 = "Delete From [PelneLor_Cart] where UniqueID in (Select UniqueID  From [PelneLor_Profiles] where " + term + ")";
            // This has to run first because its subquery reads PelneLor_Profiles; run after sql1,
            // the matching profiles would already be gone and no cart rows would be deleted. Its
            // scalar result is discarded.
            SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql2);
            // The count returned is @@ROWCOUNT from the profile delete alone, so deleted cart rows
            // are not counted.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Configuration.ConnectionString, CommandType.Text, sql1));
        }

        public List<Model.ShoppingCart> GetListByColumnCart(string columnName, object value)
        {
            // Doubling each ']' keeps the name inside one bracketed identifier, and a null name
            // becomes empty brackets. The value goes in as a parameter whose type is inferred from
            // the object.
            string sqlDetail = SelectSequelCart + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            SqlParameter[] param = { new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlDetail, param).Tables[0];
            // Passing true uses the overload that gives putout to the model constructor; the
            // profile queries use the one-argument overload.
            return LoadListFromDataTable(dt.DefaultView, true);
        }
        public List<Model.ShoppingCart> GetListByColumnProfile(string columnName, object value)
        {
            string sqlDetail = SelectSequelProfile + " Where [" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            SqlParameter[] param = { new SqlParameter("@Value", value) };
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlDetail, param).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<Model.ShoppingCart> GetAllProfile()
        {
            // With no WHERE clause, this returns every profile row.
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, SelectSequelProfile).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        public List<Model.ShoppingCart> GetListByColumnProfilebay(string term)
        {
            // term is appended as the complete WHERE condition text.
            string sqlDetail = SelectSequelProfile + " Where " + term + " ";
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlDetail).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }

        public List<Model.ShoppingCart> GetListByColumnProfileMember()
        {
            // Keeps only profiles whose Username also appears as a UserName in
            // PelneLor_UserCommon.
            string sqlDetail = SelectSequelProfile + " Where Username in (Select UserName from PelneLor_UserCommon) ";
            DataTable dt = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, sqlDetail).Tables[0];
            return LoadListFromDataTable(dt.DefaultView);
        }
        #region 私有方法区

        /// <summary>
        /// 将DataView对象的数据转成List结果
        /// </summary>
        /// <returns>List结果集</returns>
        protected List<Model.ShoppingCart> LoadListFromDataTable(DataView dv)
        {
            List<Model.ShoppingCart> result = new List<Model.ShoppingCart>();

            // Runs i from 0 to Count-1, so an empty view returns an empty list.
            for (int i = 0; i <= dv.Count - 1; i++)
            {
                //将一行数据转化成一个CartInfo对象
                result.Add(new Model.ShoppingCart(dv[i].Row));
            }
            return result;
        }

        /// <summary>
        /// 将DataView对象的数据转成List结果
        /// </summary>
        /// <param name="putout">是否要加载购物项到Cart中</param>
        /// <returns>List结果集</returns>
        protected List<Model.ShoppingCart> LoadListFromDataTable(DataView dv, bool putout)
        {
            // Same loop as the overload above, but it also passes putout to each
            // Model.ShoppingCart.
            List<Model.ShoppingCart> result = new List<Model.ShoppingCart>();

            for (int i = 0; i <= dv.Count - 1; i++)
            {
                //将一行数据转化成一个CartInfo对象
                result.Add(new Model.ShoppingCart(dv[i].Row, putout));
            }
            return result;
        }

        /// <summary>
        /// 读取的Sql语句
        /// </summary>
        protected string SelectSequelCart
        {
            set { selectSequelCart = value; }
            get
            {
                // Fills the default text on the first read while the field is empty. Setting the
                // property to an empty string brings the default back on the next read. Every row
                // gets a constant column PersistStatus with value 1.
                if (selectSequelCart == string.Empty)
                    selectSequelCart = "Select\t* "
                        + ", 1 PersistStatus "
                        + " From [PelneLor_Cart] ";

                return selectSequelCart;
            }
        }

        //读取的Sql语句

        protected string SelectSequelProfile
        {
            set { selectSequelProfile = value; }
            get
            {
                // Selects five named profile columns plus the same constant PersistStatus column.
                if (selectSequelProfile == string.Empty)
                    selectSequelProfile = "Select\tUniqueID,Username,ApplicationName,LastActivityDate,LastUpdatedDate "
                        + ", 1 PersistStatus "
                        + " From [PelneLor_Profiles] ";

                return selectSequelProfile;
            }
        }
        //读取的Sql语句
        private string selectSequelCart = string.Empty;
        /// <summary>
        /// Both fields start as empty strings, which is what makes the getters fill in their
        /// default queries.
        /// </summary>
        private string selectSequelProfile = string.Empty;

        #endregion

    }
}
