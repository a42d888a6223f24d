/*
 * Holds one diagram part's settings (width, height, type, picture document, transparency, text and
 * its position, plus an integer CharDeaphaneity) and moves them between a DataRow and the object.
 * A caller builds it empty, from a single DataRow, or from a DataSet whose first table's first row
 * is used. Both DataRow routes go through LoadFromRow. FillDataRow writes the same columns back,
 * together with PersistStatus from ModelBase, so the column names used in the two methods must
 * stay in step.
 */
using System;
using System.Xml.Serialization;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 图部件
    /// </summary>
    public class DiagramEstablish : ModelBase
    {
        /// <summary>
        /// Starts at 0, which is also what DS_ID keeps when the row's DS_ID is DBNull or the object
        /// is built from an empty DataSet.
        /// </summary>
        private int _ds_id = 0;//--编号     
        /// <summary>
        /// 图宽度
        /// </summary>
        private string _ds_width;
        /// <summary>
        /// 图高度
        /// </summary>
        private string _ds_height;
        /// <summary>
        /// 图类型
        /// </summary>
        private string _ds_type;
        /// <summary>
        /// 添加的图文档
        /// </summary>
        private string _ds_picturedocument;
        /// <summary>
        /// 透明度
        /// </summary>
        private string _ds_transparent;
        /// <summary>
        /// 写上的字
        /// </summary>
        private string _ds_writing;
        /// <summary>
        /// 写的位置
        /// </summary>
        private string _ds_position;
        /// <summary>
        /// Backs CharDeaphaneity. Unlike the other fields, its column is read and written under the
        /// key DS_CharDeaphaneity, so the property name and the column name differ.
        /// </summary>
        private int ds_CharDeaphaneity;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DiagramEstablish()
        {
        }

        /// <summary>
        /// 图部件编号
        /// </summary>
        public int DS_ID
        {
            get { return _ds_id; }
            set { _ds_id = value; }
        }
        /// <summary>
        /// 图宽度
        /// </summary>
        public string DS_Width
        {
            get { return _ds_width; }
            set { _ds_width = value; }
        }
        /// <summary>
        /// 图高度
        /// </summary>
        public string DS_Height
        {
            get { return _ds_height; }
            set { _ds_height = value; }
        }
        /// <summary>
        /// 图类型
        /// </summary>
        public string DS_Type
        {
            get { return _ds_type; }
            set { _ds_type = value; }
        }
        /// <summary>
        /// 添加的图文档
        /// </summary>
        public string DS_PictureDocument
        {
            get { return _ds_picturedocument; }
            set { _ds_picturedocument = value; }
        }
        /// <summary>
        /// 透明度
        /// </summary>
        public string DS_Transparent
        {
            get { return _ds_transparent; }
            set { _ds_transparent = value; }
        }
        /// <summary>
        /// 写上的字
        /// </summary>
        public string DS_Writing
        {
            get { return _ds_writing; }
            set { _ds_writing = value; }
        }
        /// <summary>
        /// 写的位置
        /// </summary>
        public string DS_Position
        {
            get { return _ds_position; }
            set { _ds_position = value; }
        }

        /// <summary>
        /// The only property without the DS_ prefix. Renaming it or its DS_CharDeaphaneity column
        /// means changing both LoadFromRow and FillDataRow together.
        /// </summary>
        public int CharDeaphaneity
        {
            get { return ds_CharDeaphaneity; }
            set { ds_CharDeaphaneity = value; }
        }

        /// <summary>
        /// 通过Datarow确定DiagramEstablish
        /// </summary>
        /// <param name="row">The row.</param>
        public DiagramEstablish(DataRow row)
        {
            // Loads straight from the row, so every column LoadFromRow reads, PersistStatus
            // included, must exist in the row's table.
            LoadFromRow(row);
        }

        /// <summary>
        /// 通过DataSet确定DiagramEstablish
        /// </summary>
        /// <param name="ds">Ds.</param>
        public DiagramEstablish(DataSet ds)
        {
            // An empty first table returns without loading, leaving DS_ID and CharDeaphaneity at 0
            // and every string null. Only row 0 is ever read, and any further rows are ignored.
            if (ds.Tables[0].Rows.Count == 0)
                return;
            LoadFromRow(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// 从DataRow生成DiagramEstablish的对象
        /// </summary>
        /// <param name="row">数据库返回的记录</param>
        public void LoadFromRow(DataRow row)
        {
            // Each column is copied only when it is not DBNull, so a null column leaves the
            // property at its current value rather than clearing it. Every listed column must
            // exist in the row's table, or the indexer throws. Convert.ToInt32 also accepts
            // numeric strings; for example, the string "7" gives 7.
            if (!row["DS_ID"].Equals(DBNull.Value))
                this.DS_ID = Convert.ToInt32(row["DS_ID"]);
            if (!row["DS_Width"].Equals(DBNull.Value))
                this.DS_Width = Convert.ToString(row["DS_Width"]);
            if (!row["DS_Height"].Equals(DBNull.Value))
                this.DS_Height = Convert.ToString(row["DS_Height"]);
            if (!row["DS_Type"].Equals(DBNull.Value))
                this.DS_Type = Convert.ToString(row["DS_Type"]);
            if (!row["DS_PictureDocument"].Equals(DBNull.Value))
                this.DS_PictureDocument = Convert.ToString(row["DS_PictureDocument"]);
            if (!row["DS_Transparent"].Equals(DBNull.Value))
                this.DS_Transparent = Convert.ToString(row["DS_Transparent"]);
            if (!row["DS_Writing"].Equals(DBNull.Value))
                this.DS_Writing = Convert.ToString(row["DS_Writing"]);
            if (!row["DS_Position"].Equals(DBNull.Value))
                this.DS_Position = Convert.ToString(row["DS_Position"]);
            if (!row["DS_CharDeaphaneity"].Equals(DBNull.Value))
                this.CharDeaphaneity = Convert.ToInt32(row["DS_CharDeaphaneity"]);
            // PersistStatus is read without a DBNull check and unboxed straight to
            // EnumPersistStatus. The column must hold that enum or its underlying integer type;
            // DBNull or another type throws InvalidCastException.
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }

        /// <summary>
        /// 填充除identity类型之外的字段到DataRow中
        /// </summary>
        /// <param name="newRow">要保存DiagramEstablish对象的数据行</param>
        public void FillDataRow(DataRow newRow)
        {
            // Writes PersistStatus first and then every mapped property, DS_ID included, so the
            // target row's table must have all ten columns.
            newRow["PersistStatus"] = PersistStatus;
            newRow["DS_ID"] = DS_ID;
            newRow["DS_Width"] = DS_Width;
            newRow["DS_Height"] = DS_Height;
            newRow["DS_Type"] = DS_Type;
            newRow["DS_PictureDocument"] = DS_PictureDocument;
            newRow["DS_Transparent"] = DS_Transparent;
            newRow["DS_Writing"] = DS_Writing;
            newRow["DS_Position"] = DS_Position;
            newRow["DS_CharDeaphaneity"] = CharDeaphaneity; 
        }
    }
}
