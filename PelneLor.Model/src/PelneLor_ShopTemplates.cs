/*
 * Holds one shop template record: an id, the TID it belongs to, a page type, a name, content and a
 * display state. It is filled by hand, or through LoadFromRow, which the DataRow constructor
 * calls.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class PelneLor_ShopTemplates : ModelBase
    {
        #region Model

        private int stID;
        private int tID;
        private int stPageID;
        private string stName;
        private string stContent;
        private int stState;

        /// <summary>
        /// Leaves the ints at 0, which StPageID and STState read as a home-page template that is
        /// not shown.
        /// </summary>
        public PelneLor_ShopTemplates()
        {
        }


        public PelneLor_ShopTemplates(DataRow row)
        {
            LoadFromRow(row);
        }
        #endregion Model
        public int STID
        {
            set { stID = value; }
            get { return stID; }
        }
        public int TID
        {
            set { tID = value; }
            get { return tID; }
        }
        /// <summary>
        /// 页面类型 主页：0，分类页：1，栏目页：2，商品页：3，文章详细页：4
        /// </summary>
        public int StPageID
        {
            set { stPageID = value; }
            get { return stPageID; }
        }
        public string STName
        {
            set { stName = value; }
            get { return stName; }
        }
        public string STContent
        {
            set { stContent = value; }
            get { return stContent; }
        }
        /// <summary>
        /// 模板状态，值 0、不显示，1、显示
        /// </summary>
        public int STState
        {
            set { stState = value; }
            get { return stState; }
        }

        #region public function
        /// <summary>
        /// Six columns plus PersistStatus are read. A missing column makes the DataRow indexer
        /// throw ArgumentException, and a DBNull column leaves its property unchanged.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["STID"].Equals(DBNull.Value))
                this.STID = Convert.ToInt32(row["STID"]);
            if (!row["TID"].Equals(DBNull.Value))
                this.TID = Convert.ToInt32(row["TID"]);
            if (!row["STName"].Equals(DBNull.Value))
                this.STName = Convert.ToString(row["STName"]);
            if (!row["STContent"].Equals(DBNull.Value))
                this.STContent = Convert.ToString(row["STContent"]);
            if (!row["STState"].Equals(DBNull.Value))
                this.STState = Convert.ToInt32(row["STState"]);
            // This assigns the backing field directly rather than going through StPageID; since
            // that setter only stores the value, the effect is the same.
            if (!row["stPageID"].Equals(DBNull.Value))
                this.stPageID = Convert.ToInt32(row["stPageID"]);
            // This is an unboxing cast, so the column must hold the enum or its underlying integer
            // type; DBNull or a missing column throws after all other fields are set.
            this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
        #endregion
    }
}
