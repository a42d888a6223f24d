/*
 * Holds one applicant entry as a plain object that does not derive from ModelBase, so it carries
 * no PersistStatus. The DataRow constructor reads each column by name, parses the numeric and date
 * columns from their string form, and skips any column whose string form is empty.
 * DBNull.ToString() returns an empty string, so null columns keep their defaults: 0 for id, gbID
 * and propBail, and null for the nullable fields. String columns are assigned without a check, so
 * DBNull becomes "" rather than null.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// PelneLor_ProposerList:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class PelneLor_ProposerList
    {
        public PelneLor_ProposerList()
        { }
        /// <summary>
        /// Parsing goes through ToString, so int.Parse, decimal.Parse and DateTime.Parse follow the
        /// current culture. A non-empty value they cannot read throws FormatException. For example,
        /// a propBail of 12.5 turns into "12.5" and parses back as 12.5 under a culture that uses
        /// '.' as the decimal separator, but may fail under one that uses ','.
        /// </summary>
        public PelneLor_ProposerList(DataRow dRow)
        {
            if (dRow["id"].ToString() != "")
            {
                this.id = int.Parse(dRow["id"].ToString());
            }
            if (dRow["gbID"].ToString() != "")
            {
                this.gbID = int.Parse(dRow["gbID"].ToString());
            }
            if (dRow["propID"].ToString() != "")
            {
                this.propID = int.Parse(dRow["propID"].ToString());
            }
            // No empty check is needed for string columns, because a DBNull value converts to ""
            // rather than null.
            this.propName = dRow["propName"].ToString();
            if (dRow["propBail"].ToString() != "")
            {
                this.propBail = decimal.Parse(dRow["propBail"].ToString());
            }
            if (dRow["CreateTime"].ToString() != "")
            {
                this.CreateTime = DateTime.Parse(dRow["CreateTime"].ToString());
            }
            this.AirmNum = dRow["AirmNum"].ToString();
            if (dRow["State"].ToString() != "")
            {
                this.State = int.Parse(dRow["State"].ToString());
            }
            if (dRow["perNum"].ToString() != "")
            {
                this.PerNum = int.Parse(dRow["perNum"].ToString());
            }
            if (dRow["perSex"].ToString() != "")
            {
                this.PerSex = int.Parse(dRow["perSex"].ToString());
            }
            this.PerPhone = dRow["perPhone"].ToString();
            this.PerContanct = dRow["perContanct"].ToString();
            this.PerSay = dRow["perSay"].ToString();
        }
        private string _perContanct;
        public string PerContanct
        {
            set { _perContanct = value; }
            get { return _perContanct; }
        }
        private string _perSay;
        public string PerSay
        {
            set { _perSay = value; }
            get { return _perSay; }
        }
        private string _perPhone;
        public string PerPhone
        {
            set { _perPhone = value; }
            get { return _perPhone; }
        }
        private int? _persex;
        public int? PerSex
        {
            set { _persex = value; }
            get { return _persex; }
        }
        private int? _pernum;
        public int? PerNum
        {
            set { _pernum = value; }
            get { return _pernum; }
        }
        private int _id;
        /// <summary>
        /// Not nullable, so an empty gbID column leaves 0.
        /// </summary>
        private int _gbid;
        private int? _propid;
        private string _propname;
        /// <summary>
        /// Not nullable, so a row with no bail value reads as 0 rather than null.
        /// </summary>
        private decimal _propbail;
        private DateTime? _createtime;
        private string _airmnum;
        private int? _state;
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        public int gbID
        {
            set { _gbid = value; }
            get { return _gbid; }
        }
        public int? propID
        {
            set { _propid = value; }
            get { return _propid; }
        }
        public string propName
        {
            set { _propname = value; }
            get { return _propname; }
        }
        public decimal propBail
        {
            set { _propbail = value; }
            get { return _propbail; }
        }
        public DateTime? CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        public string AirmNum
        {
            set { _airmnum = value; }
            get { return _airmnum; }
        }
        public int? State
        {
            set { _state = value; }
            get { return _state; }
        }
    }
}
