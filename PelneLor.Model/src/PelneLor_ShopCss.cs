/*
 * Holds one style-sheet record on top of ModelBase: IDs, name, path, content, state and picture.
 * It can be filled from a DataRow. LoadFromRow copies only the non-DBNull columns and then sets
 * the inherited PersistStatus from the row, so the row must also carry that extra column.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// ShopCss:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class PelneLor_ShopCss : ModelBase
    {
        #region 构造函数

        public PelneLor_ShopCss()
        { }

        /// <summary>
        /// Fails unless the row has all seven data columns plus PersistStatus; a missing name
        /// throws ArgumentException.
        /// </summary>
        public PelneLor_ShopCss(DataRow row)
        {
            LoadFromRow(row);
        }

        #endregion

        #region 实体属性

        private int scID;
        public int SCID
        {
            set { scID = value; }
            get { return scID; }
        }

        private int tID;
        public int TID
        {
            set { tID = value; }
            get { return tID; }
        }

        private string scName;
        public string SCName
        {
            set { scName = value; }
            get { return scName; }
        }

        private string scPath;
        public string SCPath
        {
            set { scPath = value; }
            get { return scPath; }
        }

        private string scContent;
        public string SCContent
        {
            set { scContent = value; }
            get { return scContent; }
        }

        private int scState;
        public int SCState
        {
            set { scState = value; }
            get { return scState; }
        }

        private string sCPic;
        public string SCPic
        {
            set { sCPic = value; }
            get { return sCPic; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Non-null columns are converted with System.Convert. Null columns leave the property
        /// unchanged, which on a new object means 0 or null.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["SCID"].Equals(DBNull.Value)) this.SCID = System.Convert.ToInt32(row["SCID"]);
            if (!row["TID"].Equals(DBNull.Value)) this.TID = System.Convert.ToInt32(row["TID"]);
            if (!row["SCName"].Equals(DBNull.Value)) this.SCName = System.Convert.ToString(row["SCName"]);
            if (!row["SCPath"].Equals(DBNull.Value)) this.SCPath = System.Convert.ToString(row["SCPath"]);
            if (!row["SCContent"].Equals(DBNull.Value)) this.SCContent = System.Convert.ToString(row["SCContent"]);
            if (!row["SCState"].Equals(DBNull.Value)) this.SCState = System.Convert.ToInt32(row["SCState"]);
            if (!row["SCPic"].Equals(DBNull.Value)) this.SCPic = System.Convert.ToString(row["SCPic"]);
            // Unlike the other columns, PersistStatus is not checked for DBNull, and this cast is
            // an unboxing conversion. The cell must hold the enum or a boxed value of its exact
            // underlying type; otherwise InvalidCastException is thrown.
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }

        #endregion
    }
}
