/*
 * Holds one supplier account record (ID, permission and count values, login name and password
 * text, and an optional creation time) and fills it from a DataRow. Loading happens through the
 * DataRow constructor, or by calling LoadFromDataRow on an existing instance. There is no method
 * here that writes back to a row, and PersistStatus from ModelBase is not read.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 供应商表
    /// </summary>
    public class GarrenixHy : ModelBase
    {
        /// <summary>
        /// The integer fields all start at 0, so an ID, Legalpower, hairnumber or GarrenixID column
        /// that is DBNull leaves 0 on a new object.
        /// </summary>
        private int _id = 0;//--编号     
        /// <summary>
        /// 供应商登样权限
        /// </summary>
        private int _Legalpower = 0;
        /// <summary>
        /// 可提供版样的货号的数量
        /// </summary>
        private int _hairnumber = 0;
        /// <summary>
        /// 供应商货号
        /// </summary>
        private int _garrenixid;
        /// <summary>
        /// 登录名
        /// </summary>
        private string _member;
        /// <summary>
        /// 登录密码
        /// </summary>
        private string _pass;
        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime? _datetime;

        public GarrenixHy() { }

        /// <summary>
        /// 编号
        /// </summary>
        /// <value>The ID.</value>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 供应商登样权限
        /// </summary>
        /// <value>The Legalpower.</value>
        public int Legalpower
        {
            get { return _Legalpower; }
            set { _Legalpower = value; }
        }
        /// <summary>
        /// 可提供版样的货号的数量
        /// </summary>
        /// <value>The hairnumber.</value>
        public int hairnumber
        {
            get { return _hairnumber; }
            set { _hairnumber = value; }
        }
        /// <summary>
        /// 供应商货号
        /// </summary>
        /// <value>The GarrenixID.</value>
        public int GarrenixID
        {
            get { return _garrenixid; }
            set { _garrenixid = value; }
        }
        /// <summary>
        /// 登录名
        /// </summary>
        /// <value>The Member.</value>
        public string Member
        {
            get { return _member; }
            set { _member = value; }
        }
        /// <summary>
        /// 登录密码
        /// </summary>
        /// <value>The Pass.</value>
        public string Pass
        {
            get { return _pass; }
            set { _pass = value; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        /// <value>The Datetime.</value>
        public DateTime? Datetime1
        {
            // Nullable, so a creation time that is DBNull in the Datetime1 column stays null
            // instead of becoming a default DateTime.
            get { return _datetime; }
            set { _datetime = value; }
        }

        /// <summary>
        /// Loads straight from the row. The row must contain all seven columns named in
        /// LoadFromDataRow, since each is looked up by name and a missing one makes the indexer
        /// throw.
        /// </summary>
        public GarrenixHy(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }

        /// <summary>
        /// 加载DataRow
        /// </summary>
        /// <param name="row">The row.</param>
        public void LoadFromDataRow(DataRow row)
        {
            // Each column is assigned only when it is not DBNull, so on a reused instance a DBNull
            // value keeps the earlier value instead of resetting it. The order of the checks does
            // not matter, since no value depends on another.
            if (!row["ID"].Equals(DBNull.Value))
            {
                this.ID = Convert.ToInt32(row["ID"]);
            }

            if (!row["GarrenixID"].Equals(DBNull.Value))
            {
                this.GarrenixID = Convert.ToInt32(row["GarrenixID"]);
            }

            if (!row["Member"].Equals(DBNull.Value))
            {
                this.Member = Convert.ToString(row["Member"]);
            }

            if (!row["Pass"].Equals(DBNull.Value))
            {
                this.Pass = Convert.ToString(row["Pass"]);
            }

            if (!row["Datetime1"].Equals(DBNull.Value))
            {
                // Convert.ToDateTime takes a DateTime column value as is and parses a string value
                // with the current culture, so text dates depend on the machine's culture
                // settings.
                this.Datetime1 = Convert.ToDateTime(row["Datetime1"]);
            }
            if (!row["Legalpower"].Equals(DBNull.Value))
            {
                this.Legalpower = Convert.ToInt32(row["Legalpower"]);
            }
            if (!row["hairnumber"].Equals(DBNull.Value))
            {
                this.hairnumber = Convert.ToInt32(row["hairnumber"]);
            }

        }
    }
}
