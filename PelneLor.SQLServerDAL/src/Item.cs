/*
 * Loads rows from PelneLor_Product into ItemInfo objects. Both queries filter on Pro_ID through a
 * varchar parameter of size 10 and read columns both by position and by name, passing a literal 0
 * in the sixth constructor slot. GetItem also reads the session of the current HTTP request and,
 * for a signed-in member, takes the price from WebPublic.PelneLor_hyzk. GetCommand builds the
 * product query as an SqlCommand without a connection, for callers that run it themselves.
 */
using System;
using System.Collections.Generic;
using PelneLor.IDAL;
using System.Data.SqlClient;
using System.Web;
using PelneLor.DBUtility;
using PelneLor.Model;
namespace PelneLor.SQLServerDAL
{
	/// <summary>
	/// Summary description for Item.
	/// </summary>
	public class Item : PelneLor.IDAL.IItem 
	{
	

		#region Private Constant Fields

		/// <summary>
		/// Positions 0 to 6 are read by index in the methods below, while Pro_IntegralPrice,
		/// Pro_VirtualCurrencies, Pro_PutoutTypeId and Pro_PutoutID are read by name.
		/// </summary>
		private const string SQL_SELECT_ITEMS_BY_PRODUCT = "SELECT Pro_ID, Pro_CID,Pro_Name,Pro_Integral, Pro_MarketPrice, Pro_ShopPrice,  Pro_SmallImages,Pro_PutoutID,Pro_PutoutTypeId,Pro_RatingDiscount,Pro_IntegralPrice,Pro_VirtualCurrencies,Pro_PutoutID,Pro_PutoutTypeId FROM PelneLor_Product WHERE Pro_ID = @ProductId";
		private const string SQL_SELECT_ITEM = "SELECT Pro_ID, Pro_CID,Pro_Name,Pro_Integral, Pro_MarketPrice, Pro_ShopPrice,Pro_SmallImages,Pro_PutoutID,Pro_PutoutTypeId,Pro_RatingDiscount,Pro_IntegralPrice,Pro_VirtualCurrencies,Pro_PutoutID,Pro_PutoutTypeId  FROM PelneLor_Product where Pro_ID = @ItemId";		
		private const string PARM_PRODUCT_ID = "@ProductId";
		private const string PARM_ITEM_ID = "@ItemId";		

		#endregion

		#region IItemDAO Members

		public IList<PelneLor.Model.ItemInfo> GetItemsByProduct(string productId) 
		{
			IList<PelneLor.Model.ItemInfo> items = new List<PelneLor.Model.ItemInfo>();

			// The id is sent as varchar with size 10, under the same name the query text uses.
			SqlParameter parm = new SqlParameter(PARM_PRODUCT_ID, System.Data.SqlDbType.VarChar, 10);
			parm.Value = productId;
			using (SqlDataReader reader = SqlHelper.ExecuteReader(Configuration.ConnectionString, System.Data.CommandType.Text, SQL_SELECT_ITEMS_BY_PRODUCT, parm)) 
			{
				PelneLor.Model.ItemInfo itemDTO;

				// Each matching row becomes one ItemInfo, and no match gives an empty list.
				// GetInt32, GetString and GetDecimal read positions 0 to 6 directly, so a NULL in
				// those columns throws instead of being converted.
				while (reader.Read()) 
				{
					itemDTO = new PelneLor.Model.ItemInfo(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), 0, reader.GetDecimal(5), reader.GetString(6), Convert.ToDecimal(reader["Pro_IntegralPrice"]), Convert.ToDecimal(reader["Pro_VirtualCurrencies"]), Convert.ToInt32(reader["Pro_PutoutTypeId"]), Convert.ToInt32(reader["Pro_PutoutID"]));
					items.Add(itemDTO);
				}
			}
			return items;
		}

		public PelneLor.Model.ItemInfo GetItem(string itemId) 
		{
			PelneLor.Model.ItemInfo item = null;

			SqlParameter parm = new SqlParameter(PARM_ITEM_ID, System.Data.SqlDbType.VarChar, 10);
			parm.Value = itemId;
            using (SqlDataReader reader = SqlHelper.ExecuteReader(Configuration.ConnectionString, System.Data.CommandType.Text, SQL_SELECT_ITEM, parm))
            {
                if (reader.Read())
                {
                    // Pro_ShopPrice, at position 5, is the default price. HttpContext.Current and
                    // its Session must exist here, because the member check below reads
                    // Session["MemberID"].
                    decimal price = Convert.ToDecimal(reader[5]);
                    // For a logged-in member, the list price is replaced by the value from
                    // WebPublic.PelneLor_hyzk for that member and product.
                    if (HttpContext.Current.Session["MemberID"] != null)
                    {
                        price = Convert.ToDecimal(WebPublic.PelneLor_hyzk(Convert.ToInt32(HttpContext.Current.Session["MemberID"]), Convert.ToInt32(reader[0])));
                    }

                    // Convert.ToString turns a NULL Pro_SmallImages into an empty string, so a
                    // product without an image gets "" instead of GetString throwing on NULL. The
                    // chosen price fills the seventh constructor slot.
                    item = new PelneLor.Model.ItemInfo(Convert.ToInt32(reader[0]), Convert.ToInt32(reader[1]), reader.GetString(2), Convert.ToDecimal(reader[3]), Convert.ToDecimal(reader[4]), 0, price,
                                                     Convert.ToString(reader["Pro_SmallImages"]) == string.Empty ? "" : reader.GetString(6), Convert.ToDecimal(reader["Pro_IntegralPrice"]), Convert.ToDecimal(reader["Pro_VirtualCurrencies"]), Convert.ToInt32(reader["Pro_PutoutTypeId"]), Convert.ToInt32(reader["Pro_PutoutID"]));
                }
                else
                {
                    // When no row matches, the caller gets an ItemInfo from the parameterless
                    // constructor, not null.
                    item = new PelneLor.Model.ItemInfo();
                }
            }
			return item;
		}

		#endregion

		#region Public Static Methods

        public static SqlCommand GetCommand(string id)
        {
            SqlParameter parm = new SqlParameter(PARM_PRODUCT_ID, System.Data.SqlDbType.VarChar, 10);
            parm.Value = id;
            // The command has no connection, and its type stays at the default, Text; the caller
            // must attach a connection before executing it.
            SqlCommand command = new SqlCommand(SQL_SELECT_ITEMS_BY_PRODUCT);
            command.Parameters.Add(parm);
            return command;
        }
		#endregion
	}
}
