/*
 * Builds SQL Server parameters for product rows and runs a paged promotion query, as part of the
 * Product data-access class. SalesPromotion joins caller-supplied SQL fragments into a table
 * clause and an order clause, then passes them to DbHelper.ExecutePage with P.Pro_ID as the key
 * column. CreateParas and UpdatePara each turn one model object into a fixed, index-ordered array
 * of named SqlParameters: empty strings or null values become DBNull, and every parameter then
 * gets an explicit DbType set by index. UpdatePara repeats the insert set and adds @Pro_ID, and
 * DelPara carries only that key.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelneLor.Model;
using PelneLor.IDAL;
using PelneLor.DBUtility;
using PelneLor.DALProfile;
using PelneLor;
using System.Data.Common;

namespace PelneLor.SQLServerDAL
{
    public partial class Product : DbBase, IProduct
    {
        #region 扩展

        /// <summary>
        /// Returns one page of rows through DbHelper.ExecutePage and reports the totals through
        /// RecordCount and PageCount. Field, Table, Condition and OrderBy are pasted into the SQL
        /// text as given, not bound as parameters, so each must already be a valid SQL fragment.
        /// Condition must be a non-empty predicate, because it is appended directly after "and".
        /// </summary>
        public DataTable SalesPromotion(string Field, string Condition, string Table, string OrderBy, int PageIndex, int PageSize, out int RecordCount, out int PageCount)
        {
            // The select list is passed on unchanged, so it may name any column reachable through
            // the alias used in Table.
            string Fileds = Field;
            // The "1=1 and" prefix lets the caller's Condition always follow an "and". For
            // example, Table "Product P" with Condition "P.Pro_Stock > 0" gives "Product P where
            // 1=1 and P.Pro_Stock > 0".
            string Tables = Table + " where 1=1 and " + Condition;
            // The key column is qualified with alias P, so Table must expose the product table
            // under that alias or the key reference will not resolve.
            string PK = "P.Pro_ID";
            // Desc is always appended, so OrderBy must not carry its own direction. For example,
            // "P.Pro_SaleNum" becomes "order by P.Pro_SaleNum Desc". If OrderBy lists several
            // columns, such as "a, b", only the last one, b, is sorted descending under SQL rules.
            string ORDERBY = "order by " + OrderBy + " Desc";
            // The last argument is null. The page number, page size and both out counts go
            // straight to the helper, which fills RecordCount and PageCount before this method
            // returns.
            DataTable Dt = DALProfile.DbHelper.ExecutePage(Fileds, Tables, PK, ORDERBY, PageIndex, PageSize, out RecordCount, out PageCount, null);
            return Dt;
        }
        #endregion

        #region IProduct 成员
        //插入语句所需生成参数
        public IDbDataParameter[] CreateParas(PelneLor.Model.Product Pro)
        {
            // Holds 45 slots, one per insert column. Slot positions matter, because the DbType
            // block below addresses parameters by index. Adding or reordering a column means
            // changing the array size, the value line and the matching DbType line together.
            SqlParameter[] Paras = new SqlParameter[45];
            // String properties are compared only with string.Empty, so an empty string is stored
            // as DBNull. A null string is not converted here and is passed to SqlParameter as it
            // is.
            Paras[0] = new SqlParameter("@ProP_ID", Pro.ProP_ID == string.Empty ? (object)DBNull.Value : Pro.ProP_ID);
            Paras[1] = new SqlParameter("@Pro_PValues", Pro.Pro_PValues == string.Empty ? (object)DBNull.Value : Pro.Pro_PValues);
            Paras[2] = new SqlParameter("@Pro_CID", Pro.Pro_CID == string.Empty ? (object)DBNull.Value : Pro.Pro_CID);
            Paras[3] = new SqlParameter("@Pro_Name", Pro.Pro_Name == string.Empty ? (object)DBNull.Value : Pro.Pro_Name);
            Paras[4] = new SqlParameter("@Pro_MOdel", Pro.Pro_MOdel == string.Empty ? (object)DBNull.Value : Pro.Pro_MOdel);
            Paras[5] = new SqlParameter("@Pro_NO", Pro.Pro_NO == string.Empty ? (object)DBNull.Value : Pro.Pro_NO);
            Paras[6] = new SqlParameter("@Pro_KeyWord", Pro.Pro_KeyWord == string.Empty ? (object)DBNull.Value : Pro.Pro_KeyWord);
            Paras[7] = new SqlParameter("@Pro_Description", Pro.Pro_Description == string.Empty ? (object)DBNull.Value : Pro.Pro_Description);
            // Prices, counts, dates and ids are tested against null rather than against an empty
            // string. A missing value therefore becomes DBNull, and any present value, including
            // zero, is sent as given.
            Paras[8] = new SqlParameter("@Pro_ShopPrice", Pro.Pro_ShopPrice == null ? (object)DBNull.Value : Pro.Pro_ShopPrice);
            Paras[9] = new SqlParameter("@Pro_MarketPrice", Pro.Pro_MarketPrice == null ? (object)DBNull.Value : Pro.Pro_MarketPrice);
            // This property takes the string path, so it is tested against an empty string even
            // though nearby price fields are numeric.
            Paras[10] = new SqlParameter("@Pro_RatingDiscount", Pro.Pro_RatingDiscount == string.Empty ? (object)DBNull.Value : Pro.Pro_RatingDiscount);
            Paras[11] = new SqlParameter("@Pro_VirtualCurrencies", Pro.Pro_VirtualCurrencies == null ? (object)DBNull.Value : Pro.Pro_VirtualCurrencies);
            Paras[12] = new SqlParameter("@Pro_Integral", Pro.Pro_Integral == null ? (object)DBNull.Value : Pro.Pro_Integral);
            Paras[13] = new SqlParameter("@Pro_SmallImages", Pro.Pro_SmallImages == string.Empty ? (object)DBNull.Value : Pro.Pro_SmallImages);
            Paras[14] = new SqlParameter("@Pro_MarkPic", Pro.Pro_MarkPic == string.Empty ? (object)DBNull.Value : Pro.Pro_MarkPic);
            Paras[15] = new SqlParameter("@Pro_Content", Pro.Pro_Content == string.Empty ? (object)DBNull.Value : Pro.Pro_Content);
            Paras[16] = new SqlParameter("@Pro_MetaKeywords", Pro.Pro_MetaKeywords == string.Empty ? (object)DBNull.Value : Pro.Pro_MetaKeywords);
            Paras[17] = new SqlParameter("@Pro_MetaDescription", Pro.Pro_MetaDescription == string.Empty ? (object)DBNull.Value : Pro.Pro_MetaDescription);
            Paras[18] = new SqlParameter("@Pro_MetaTitle", Pro.Pro_MetaTitle == string.Empty ? (object)DBNull.Value : Pro.Pro_MetaTitle);
            Paras[19] = new SqlParameter("@Pro_Weight", Pro.Pro_Weight == null ? (object)DBNull.Value : Pro.Pro_Weight);
            Paras[20] = new SqlParameter("@Pro_WeightUnit", Pro.Pro_WeightUnit == null ? (object)DBNull.Value : Pro.Pro_WeightUnit);
            Paras[21] = new SqlParameter("@Pro_Stock", Pro.Pro_Stock == null ? (object)DBNull.Value : Pro.Pro_Stock);
            Paras[22] = new SqlParameter("@Pro_Alarm", Pro.Pro_Alarm == null ? (object)DBNull.Value : Pro.Pro_Alarm);
            Paras[23] = new SqlParameter("@Pro_AuditCount", Pro.Pro_AuditCount == null ? (object)DBNull.Value : Pro.Pro_AuditCount);
            Paras[24] = new SqlParameter("@Pro_Audit", Pro.Pro_Audit == null ? (object)DBNull.Value : Pro.Pro_Audit);
            Paras[25] = new SqlParameter("@Pro_State", Pro.Pro_State == string.Empty ? (object)DBNull.Value : Pro.Pro_State);
            Paras[26] = new SqlParameter("@Pro_Designation", Pro.Pro_Designation == string.Empty ? (object)DBNull.Value : Pro.Pro_Designation);
            Paras[27] = new SqlParameter("@Pro_RelatingProID", Pro.Pro_RelatingProID == string.Empty ? (object)DBNull.Value : Pro.Pro_RelatingProID);
            Paras[28] = new SqlParameter("@Pro_RelatingArtID", Pro.Pro_RelatingArtID == string.Empty ? (object)DBNull.Value : Pro.Pro_RelatingArtID);
            Paras[29] = new SqlParameter("@Pro_CreateTime", Pro.Pro_CreateTime == null ? (object)DBNull.Value : Pro.Pro_CreateTime);
            Paras[30] = new SqlParameter("@Pro_UpdateTime", Pro.Pro_UpdateTime == null ? (object)DBNull.Value : Pro.Pro_UpdateTime);
            Paras[31] = new SqlParameter("@Pro_onClicks", Pro.Pro_onClicks == null ? (object)DBNull.Value : Pro.Pro_onClicks);
            Paras[32] = new SqlParameter("@Pro_IsAllowComment", Pro.Pro_IsAllowComment == null ? (object)DBNull.Value : Pro.Pro_IsAllowComment);
            // Pro_SaleNum is the only insert value with no empty or null test, so whatever the
            // model holds is always sent.
            Paras[33] = new SqlParameter("@Pro_SaleNum", Pro.Pro_SaleNum);
            Paras[34] = new SqlParameter("@Pro_CostPrice", Pro.Pro_CostPrice == null ? (object)DBNull.Value : Pro.Pro_CostPrice);
            Paras[35] = new SqlParameter("@Pro_AutoUp", Pro.Pro_AutoUp == null ? (object)DBNull.Value : Pro.Pro_AutoUp);
            Paras[36] = new SqlParameter("@Pro_AutoDown", Pro.Pro_AutoDown == null ? (object)DBNull.Value : Pro.Pro_AutoDown);
            Paras[37] = new SqlParameter("@Pro_IsAuto", Pro.Pro_IsAuto == null ? (object)DBNull.Value : Pro.Pro_IsAuto);
            Paras[38] = new SqlParameter("@Brand_ID", Pro.Brand_ID == null ? (object)DBNull.Value : Pro.Brand_ID);
            Paras[39] = new SqlParameter("@ProU_ID", Pro.ProU_ID == null ? (object)DBNull.Value : Pro.ProU_ID);
            Paras[40] = new SqlParameter("@Pro_SaleType", Pro.Pro_SaleType == null ? (object)DBNull.Value : Pro.Pro_SaleType);
            Paras[41] = new SqlParameter("@Pro_IntegralPrice", Pro.Pro_IntegralPrice == null ? (object)DBNull.Value : Pro.Pro_IntegralPrice);
            Paras[42] = new SqlParameter("@Pro_Area", Pro.Pro_Area == string.Empty ? (object)DBNull.Value : Pro.Pro_Area);
            Paras[43] = new SqlParameter("@Pro_PutoutID", Pro.Pro_PutoutID == null ? (object)DBNull.Value : Pro.Pro_PutoutID);
            Paras[44] = new SqlParameter("@Pro_PutoutTypeId", Pro.Pro_PutoutTypeId == null ? (object)DBNull.Value : Pro.Pro_PutoutTypeId);
           
            // Each DbType is set after construction, so the column type is fixed by this index
            // table and does not depend on inference from the value. This matters most for DBNull
            // values, which carry no type of their own. Every index here must line up with the
            // value block above.
            Paras[0].DbType = DbType.String;
            Paras[1].DbType = DbType.String;
            Paras[2].DbType = DbType.String;
            Paras[3].DbType = DbType.String;
            Paras[4].DbType = DbType.String;
            Paras[5].DbType = DbType.String;
            Paras[6].DbType = DbType.String;
            Paras[7].DbType = DbType.String;
            // Indexes 8 and 9, the shop and market prices, are sent as Decimal. So are 11 and 12,
            // the virtual-currency and integral amounts.
            Paras[8].DbType = DbType.Decimal;
            Paras[9].DbType = DbType.Decimal;
            Paras[10].DbType = DbType.String;
            Paras[11].DbType = DbType.Decimal;
            Paras[12].DbType = DbType.Decimal;
            Paras[13].DbType = DbType.String;
            Paras[14].DbType = DbType.String;
            Paras[15].DbType = DbType.String;
            Paras[16].DbType = DbType.String;
            Paras[17].DbType = DbType.String;
            Paras[18].DbType = DbType.String;
            Paras[19].DbType = DbType.Decimal;
            // Weight unit, stock, alarm, audit count and audit (indexes 20 to 24) are all Int32,
            // while the weight at index 19 is Decimal.
            Paras[20].DbType = DbType.Int32;
            Paras[21].DbType = DbType.Int32;
            Paras[22].DbType = DbType.Int32;
            Paras[23].DbType = DbType.Int32;
            Paras[24].DbType = DbType.Int32;
            Paras[25].DbType = DbType.String;
            Paras[26].DbType = DbType.String;
            Paras[27].DbType = DbType.String;
            Paras[28].DbType = DbType.String;
            // Create and update times (29 and 30) are DateTime, as are the auto-up and auto-down
            // values at 35 and 36.
            Paras[29].DbType = DbType.DateTime;
            Paras[30].DbType = DbType.DateTime;
            Paras[31].DbType = DbType.Int32;
            Paras[32].DbType = DbType.Int32;
            // Index 33 is Pro_SaleNum, the one parameter built without a null check.
            Paras[33].DbType = DbType.Int32;
            Paras[34].DbType = DbType.Decimal;
            Paras[35].DbType = DbType.DateTime;
            Paras[36].DbType = DbType.DateTime;
            Paras[37].DbType = DbType.Int32;
            Paras[38].DbType = DbType.Int32;
            Paras[39].DbType = DbType.Int32;
            Paras[40].DbType = DbType.Int32;
            // In the insert array, index 41 is the integral price (Decimal) and index 42 is the
            // area string. UpdatePara shifts both of these one place higher.
            Paras[41].DbType = DbType.Decimal;
            Paras[42].DbType = DbType.String;
            Paras[43].DbType = DbType.Int32;
            Paras[44].DbType = DbType.Int32;

            // A SqlParameter[] is returned through the IDbDataParameter[] signature by array
            // covariance. A caller that stores a different IDbDataParameter type into this array
            // gets an ArrayTypeMismatchException at run time.
            return Paras;
        }
        //修改语句所需生成参数
        public IDbDataParameter[] UpdatePara(PelneLor.Model.Product Pro)
        {
            // Holds 46 slots: the 45 insert parameters plus @Pro_ID, inserted at index 40. Every
            // parameter from the sale type onward sits one index higher than in CreateParas. For
            // example, @Pro_SaleType is 40 there and 41 here.
            SqlParameter[] Paras = new SqlParameter[46];
            // Value conversion matches CreateParas: an empty string or a null non-string value
            // becomes DBNull.
            Paras[0] = new SqlParameter("@ProP_ID", Pro.ProP_ID == string.Empty ? (object)DBNull.Value : Pro.ProP_ID);
            Paras[1] = new SqlParameter("@Pro_PValues", Pro.Pro_PValues == string.Empty ? (object)DBNull.Value : Pro.Pro_PValues);
            Paras[2] = new SqlParameter("@Pro_CID", Pro.Pro_CID == string.Empty ? (object)DBNull.Value : Pro.Pro_CID);
            Paras[3] = new SqlParameter("@Pro_Name", Pro.Pro_Name == string.Empty ? (object)DBNull.Value : Pro.Pro_Name);
            Paras[4] = new SqlParameter("@Pro_MOdel", Pro.Pro_MOdel == string.Empty ? (object)DBNull.Value : Pro.Pro_MOdel);
            Paras[5] = new SqlParameter("@Pro_NO", Pro.Pro_NO == string.Empty ? (object)DBNull.Value : Pro.Pro_NO);
            Paras[6] = new SqlParameter("@Pro_KeyWord", Pro.Pro_KeyWord == string.Empty ? (object)DBNull.Value : Pro.Pro_KeyWord);
            Paras[7] = new SqlParameter("@Pro_Description", Pro.Pro_Description == string.Empty ? (object)DBNull.Value : Pro.Pro_Description);
            Paras[8] = new SqlParameter("@Pro_ShopPrice", Pro.Pro_ShopPrice == null ? (object)DBNull.Value : Pro.Pro_ShopPrice);
            Paras[9] = new SqlParameter("@Pro_MarketPrice", Pro.Pro_MarketPrice == null ? (object)DBNull.Value : Pro.Pro_MarketPrice);
            Paras[10] = new SqlParameter("@Pro_RatingDiscount", Pro.Pro_RatingDiscount == string.Empty ? (object)DBNull.Value : Pro.Pro_RatingDiscount);
            Paras[11] = new SqlParameter("@Pro_VirtualCurrencies", Pro.Pro_VirtualCurrencies == null ? (object)DBNull.Value : Pro.Pro_VirtualCurrencies);
            Paras[12] = new SqlParameter("@Pro_Integral", Pro.Pro_Integral == null ? (object)DBNull.Value : Pro.Pro_Integral);
            Paras[13] = new SqlParameter("@Pro_SmallImages", Pro.Pro_SmallImages == string.Empty ? (object)DBNull.Value : Pro.Pro_SmallImages);
            Paras[14] = new SqlParameter("@Pro_MarkPic", Pro.Pro_MarkPic == string.Empty ? (object)DBNull.Value : Pro.Pro_MarkPic);
            Paras[15] = new SqlParameter("@Pro_Content", Pro.Pro_Content == string.Empty ? (object)DBNull.Value : Pro.Pro_Content);
            Paras[16] = new SqlParameter("@Pro_MetaKeywords", Pro.Pro_MetaKeywords == string.Empty ? (object)DBNull.Value : Pro.Pro_MetaKeywords);
            Paras[17] = new SqlParameter("@Pro_MetaDescription", Pro.Pro_MetaDescription == string.Empty ? (object)DBNull.Value : Pro.Pro_MetaDescription);
            Paras[18] = new SqlParameter("@Pro_MetaTitle", Pro.Pro_MetaTitle == string.Empty ? (object)DBNull.Value : Pro.Pro_MetaTitle);
            Paras[19] = new SqlParameter("@Pro_Weight", Pro.Pro_Weight == null ? (object)DBNull.Value : Pro.Pro_Weight);
            Paras[20] = new SqlParameter("@Pro_WeightUnit", Pro.Pro_WeightUnit == null ? (object)DBNull.Value : Pro.Pro_WeightUnit);
            Paras[21] = new SqlParameter("@Pro_Stock", Pro.Pro_Stock == null ? (object)DBNull.Value : Pro.Pro_Stock);
            Paras[22] = new SqlParameter("@Pro_Alarm", Pro.Pro_Alarm == null ? (object)DBNull.Value : Pro.Pro_Alarm);
            Paras[23] = new SqlParameter("@Pro_AuditCount", Pro.Pro_AuditCount == null ? (object)DBNull.Value : Pro.Pro_AuditCount);
            Paras[24] = new SqlParameter("@Pro_Audit", Pro.Pro_Audit == null ? (object)DBNull.Value : Pro.Pro_Audit);
            Paras[25] = new SqlParameter("@Pro_State", Pro.Pro_State == string.Empty ? (object)DBNull.Value : Pro.Pro_State);
            Paras[26] = new SqlParameter("@Pro_Designation", Pro.Pro_Designation == string.Empty ? (object)DBNull.Value : Pro.Pro_Designation);
            Paras[27] = new SqlParameter("@Pro_RelatingProID", Pro.Pro_RelatingProID == string.Empty ? (object)DBNull.Value : Pro.Pro_RelatingProID);
            Paras[28] = new SqlParameter("@Pro_RelatingArtID", Pro.Pro_RelatingArtID == string.Empty ? (object)DBNull.Value : Pro.Pro_RelatingArtID);
            Paras[29] = new SqlParameter("@Pro_CreateTime", Pro.Pro_CreateTime == null ? (object)DBNull.Value : Pro.Pro_CreateTime);
            Paras[30] = new SqlParameter("@Pro_UpdateTime", Pro.Pro_UpdateTime == null ? (object)DBNull.Value : Pro.Pro_UpdateTime);
            Paras[31] = new SqlParameter("@Pro_onClicks", Pro.Pro_onClicks == null ? (object)DBNull.Value : Pro.Pro_onClicks);
            Paras[32] = new SqlParameter("@Pro_IsAllowComment", Pro.Pro_IsAllowComment == null ? (object)DBNull.Value : Pro.Pro_IsAllowComment);
            // As in the insert set, Pro_SaleNum is sent without a null check.
            Paras[33] = new SqlParameter("@Pro_SaleNum", Pro.Pro_SaleNum);
            Paras[34] = new SqlParameter("@Pro_CostPrice", Pro.Pro_CostPrice == null ? (object)DBNull.Value : Pro.Pro_CostPrice);
            Paras[35] = new SqlParameter("@Pro_AutoUp", Pro.Pro_AutoUp == null ? (object)DBNull.Value : Pro.Pro_AutoUp);
            Paras[36] = new SqlParameter("@Pro_AutoDown", Pro.Pro_AutoDown == null ? (object)DBNull.Value : Pro.Pro_AutoDown);
            Paras[37] = new SqlParameter("@Pro_IsAuto", Pro.Pro_IsAuto == null ? (object)DBNull.Value : Pro.Pro_IsAuto);
            Paras[38] = new SqlParameter("@Brand_ID", Pro.Brand_ID == null ? (object)DBNull.Value : Pro.Brand_ID);
            Paras[39] = new SqlParameter("@ProU_ID", Pro.ProU_ID == null ? (object)DBNull.Value : Pro.ProU_ID);
            // Pro_ID is passed unconditionally, with no DBNull substitution. Its value is whatever
            // the model holds.
            Paras[40] = new SqlParameter("@Pro_ID", Pro.Pro_ID);
            Paras[41] = new SqlParameter("@Pro_SaleType", Pro.Pro_SaleType == null ? (object)DBNull.Value : Pro.Pro_SaleType);
            Paras[42] = new SqlParameter("@Pro_IntegralPrice", Pro.Pro_IntegralPrice == null ? (object)DBNull.Value : Pro.Pro_IntegralPrice);
            Paras[43] = new SqlParameter("@Pro_Area", Pro.Pro_Area == string.Empty ? (object)DBNull.Value : Pro.Pro_Area);
            Paras[44] = new SqlParameter("@Pro_PutoutID", Pro.Pro_PutoutID == null ? (object)DBNull.Value : Pro.Pro_PutoutID);
            Paras[45] = new SqlParameter("@Pro_PutoutTypeId", Pro.Pro_PutoutTypeId == null ? (object)DBNull.Value : Pro.Pro_PutoutTypeId);
            // Same type table as CreateParas up to index 39. After that it follows the shifted
            // layout: 40 is the Int32 key, 41 the Int32 sale type, 42 the Decimal integral price,
            // 43 the area string, and 44 and 45 the Int32 output ids.
            Paras[0].DbType = DbType.String;
            Paras[1].DbType = DbType.String;
            Paras[2].DbType = DbType.String;
            Paras[3].DbType = DbType.String;
            Paras[4].DbType = DbType.String;
            Paras[5].DbType = DbType.String;
            Paras[6].DbType = DbType.String;
            Paras[7].DbType = DbType.String;
            Paras[8].DbType = DbType.Decimal;
            Paras[9].DbType = DbType.Decimal;
            Paras[10].DbType = DbType.String;
            Paras[11].DbType = DbType.Decimal;
            Paras[12].DbType = DbType.Decimal;
            Paras[13].DbType = DbType.String;
            Paras[14].DbType = DbType.String;
            Paras[15].DbType = DbType.String;
            Paras[16].DbType = DbType.String;
            Paras[17].DbType = DbType.String;
            Paras[18].DbType = DbType.String;
            Paras[19].DbType = DbType.Decimal;
            Paras[20].DbType = DbType.Int32;
            Paras[21].DbType = DbType.Int32;
            Paras[22].DbType = DbType.Int32;
            Paras[23].DbType = DbType.Int32;
            Paras[24].DbType = DbType.Int32;
            Paras[25].DbType = DbType.String;
            Paras[26].DbType = DbType.String;
            Paras[27].DbType = DbType.String;
            Paras[28].DbType = DbType.String;
            Paras[29].DbType = DbType.DateTime;
            Paras[30].DbType = DbType.DateTime;
            Paras[31].DbType = DbType.Int32;
            Paras[32].DbType = DbType.Int32;
            Paras[33].DbType = DbType.Int32;
            Paras[34].DbType = DbType.Decimal;
            Paras[35].DbType = DbType.DateTime;
            Paras[36].DbType = DbType.DateTime;
            Paras[37].DbType = DbType.Int32;
            Paras[38].DbType = DbType.Int32;
            Paras[39].DbType = DbType.Int32;
            // Index 40 here is @Pro_ID, so it is typed Int32. Moving the key to another slot would
            // require moving this line and every later DbType line with it.
            Paras[40].DbType = DbType.Int32;
            Paras[41].DbType = DbType.Int32;
            // This Decimal belongs to @Pro_IntegralPrice, which CreateParas types at index 41.
            Paras[42].DbType = DbType.Decimal;
            Paras[43].DbType = DbType.String;
            Paras[44].DbType = DbType.Int32;
            Paras[45].DbType = DbType.Int32;
            // Returned under the same covariant IDbDataParameter[] signature as CreateParas.
            // Parameters are named, so the statement that uses them binds by name, not by
            // position.
            return Paras;
        }
        /// <summary>
        /// 删除语句所需生成参数
        /// </summary>
        public IDbDataParameter[] DelPara(PelneLor.Model.Product Pro)
        {
            // Only the key is needed, so this method reads nothing from Pro except Pro_ID. Every
            // other property of the model is ignored.
            SqlParameter[] Paras = new SqlParameter[1];
            Paras[0] = new SqlParameter("@Pro_ID", Pro.Pro_ID);
            // The key is typed Int32, the same type UpdatePara gives @Pro_ID. The value is not
            // checked for null or zero before it is sent.
            Paras[0].DbType = DbType.Int32;
            return Paras;
        }

        #endregion
    }
}
