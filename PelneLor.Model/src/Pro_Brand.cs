/*
 * Represents a product brand: id, sort order, recommend flag, name, category fields, attribute and
 * description text, a selection flag and a logo. It is filled from a DataRow through LoadFromRow
 * and written back through FillDataRow. Both methods cover the same ten columns plus
 * PersistStatus, so the two lists must be kept matched when a column is added. The DataSet
 * constructor loads only the first row of the first table.
 */
using System;
namespace PelneLor.Model
{
    /// <summary>
    /// 表名:Pro_Brand，主键：Brand_ID
    /// 描述:PelneLor_商品品牌
    /// </summary>
    public class Pro_Brand : ModelBase
    {
        #region private 属性
        private int brand_ID;
        /// <summary>
        /// Name, product-category string and logo start as string.Empty rather than null. A brand
        /// built with the parameterless constructor, or loaded from DBNull columns, therefore
        /// writes "" for these three in FillDataRow.
        /// </summary>
        private string brand_Name = string.Empty;
        private int brand_px;
        private int brand_tuijian;
        private string brand_ProCategoriesID = string.Empty;
        private int brand_CategoriesID;
        /// <summary>
        /// Attribute and description have no initial value. They stay null until set or loaded, and
        /// FillDataRow writes that null as is.
        /// </summary>
        private string brand_Attirbute;
        private string brand_Description;
        /// <summary>
        /// Defaults to false. A DBNull column in the row leaves it false.
        /// </summary>
        private bool brand_WhetherCa;
        private string brand_Images = string.Empty;
        #endregion
        #region 构造函数

        public Pro_Brand() { }

        public Pro_Brand(System.Data.DataRow row)
        {
            LoadFromRow(row);
        }
        public Pro_Brand(System.Data.DataSet ds)
        {
            // An empty first table returns early, leaving every default in place and PersistStatus
            // unset. A DataSet with no tables makes Tables[0] throw.
            if (ds.Tables[0].Rows.Count == 0) return;
            LoadFromRow(ds.Tables[0].Rows[0]);
        }
        #endregion

        #region public 属性/方法
        /// <summary>
        /// 品牌ID
        /// </summary>
        public int Brand_ID
        {
            set { brand_ID = value; }
            get { return brand_ID; }
        }
        /// <summary>
        /// 品牌排序
        /// </summary>
        public int Brand_px
        {
            set { brand_px = value; }
            get { return brand_px; }
        }
        /// <summary>
        /// 品牌推荐
        /// </summary>
        public int Brand_tuijian
        {
            set { brand_tuijian = value; }
            get { return brand_tuijian; }
        }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string Brand_Name
        {
            set { brand_Name = value; }
            get { return brand_Name; }
        }
        /// <summary>
        /// 品牌商品分类
        /// </summary>
        public string Brand_ProCategoriesID
        {
            set { brand_ProCategoriesID = value; }
            get { return brand_ProCategoriesID; }
        }
        /// <summary>
        /// 父ID
        /// </summary>
        public int Brand_CategoriesID
        {
            set { brand_CategoriesID = value; }
            get { return brand_CategoriesID; }
        }
        /// <summary>
        /// 品牌属性
        /// </summary>
        public string Brand_Attirbute
        {
            set { brand_Attirbute = value; }
            get { return brand_Attirbute; }
        }
        /// <summary>
        /// 品牌描述
        /// </summary>
        public string Brand_Description
        {
            set { brand_Description = value; }
            get { return brand_Description; }
        }
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool Brand_WhetherCa
        {
            set { brand_WhetherCa = value; }
            get { return brand_WhetherCa; }
        }
        /// <summary>
        /// 品牌LOGO
        /// </summary>
        public string Brand_Images
        {
            set { brand_Images = value; }
            get { return brand_Images; }
        }

        /// <summary>
        /// 用DataRow加载记录
        /// </summary>
        /// <param name="row"></param>
        public void LoadFromRow(System.Data.DataRow row)
        {
            if (!row["Brand_ID"].Equals(System.DBNull.Value))
                Brand_ID = Convert.ToInt32(row["Brand_ID"]);
            if (!row["Brand_px"].Equals(System.DBNull.Value))
                Brand_px = Convert.ToInt32(row["Brand_px"]);
            if (!row["Brand_tuijian"].Equals(System.DBNull.Value))
                Brand_tuijian = Convert.ToInt32(row["Brand_tuijian"]);
            if (!row["Brand_Name"].Equals(System.DBNull.Value))
                Brand_Name = Convert.ToString(row["Brand_Name"]);
            if (!row["Brand_ProCategoriesID"].Equals(System.DBNull.Value))
                Brand_ProCategoriesID = Convert.ToString(row["Brand_ProCategoriesID"]);
            if (!row["Brand_CategoriesID"].Equals(System.DBNull.Value))
                Brand_CategoriesID = Convert.ToInt32(row["Brand_CategoriesID"]);
            if (!row["Brand_Attirbute"].Equals(System.DBNull.Value))
                Brand_Attirbute = Convert.ToString(row["Brand_Attirbute"]);
            if (!row["Brand_Description"].Equals(System.DBNull.Value))
                Brand_Description = Convert.ToString(row["Brand_Description"]);
            // Convert.ToBoolean accepts a bit or bool column, maps any nonzero number to true (1
            // gives true, 0 gives false), and parses "True" or "False" strings. A string such as
            // "1" throws FormatException.
            if (!row["Brand_WhetherCa"].Equals(System.DBNull.Value))
                Brand_WhetherCa = Convert.ToBoolean(row["Brand_WhetherCa"]);
            if (!row["Brand_Images"].Equals(System.DBNull.Value))
                Brand_Images = Convert.ToString(row["Brand_Images"]);
            // This is an unboxing cast, so the column must hold the enum or its underlying integer
            // type. DBNull or a missing column throws after all the properties above have already
            // been assigned.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }

        /// <summary>
        /// 用实体数据填充DataRow
        /// </summary>
        /// <param name="newRow"></param>
        public void FillDataRow(System.Data.DataRow newRow)
        {
            // PersistStatus is written first. Every column listed must exist in newRow's table, or
            // the indexer throws partway through the writes.
            newRow["PersistStatus"] = PersistStatus;
            newRow["Brand_ID"] = Brand_ID;
            newRow["Brand_px"] = Brand_px;
            newRow["Brand_tuijian"] = Brand_tuijian;
            newRow["Brand_Name"] = Brand_Name;
            newRow["Brand_ProCategoriesID"] = Brand_ProCategoriesID;
            newRow["Brand_CategoriesID"] = Brand_CategoriesID;
            newRow["Brand_Attirbute"] = Brand_Attirbute;
            newRow["Brand_Description"] = Brand_Description;
            newRow["Brand_WhetherCa"] = Brand_WhetherCa;
            newRow["Brand_Images"] = Brand_Images;
        }
        #endregion
    }
}
