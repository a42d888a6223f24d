/*
 * Holds one shop record as a set of mostly nullable properties and fills them from a DataRow,
 * either through the row constructor or by calling LoadFromRow on an existing instance.
 * LoadFromRow copies each non-null column into the matching property, leaves DBNull columns at
 * whatever the field already holds, and finally sets the PersistStatus inherited from ModelBase
 * from the row. The row must carry every column named there except shopjj, which is optional.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 商家信息的实体类
    /// </summary>	
    public class PelneLor_Shop : ModelBase
    {
        #region ---------- model define ----------
        /// <summary>
        /// Starts at 0 rather than null, so SID reads 0 on a new instance and stays 0 after loading
        /// a row whose SID column is DBNull.
        /// </summary>
        private int? _sid = 0;
        private int? _uid;
        private string _shopname;
        private int? _shoptype;
        private int? _categories;
        private int? _shoprank;
        private string _affiche;
        private string _discription;
        private DateTime? _startdate;
        private DateTime? _enddate;
        private int? _state;
        private string _shopsign;
        private int? _shopstyle;
        private string _twodomainname;
        private string _attestationpic;
        private int? _attestationstate;
        /// <summary>
        /// Unlike most fields this one is a plain int, so PrestigeRank is 0 when unset or when its
        /// column is DBNull, and is never null.
        /// </summary>
        private int _prestigerank;
        private int? _visitno;
        private string _attribute;
        private DateTime? _addtime;
        private DateTime? _updatetime;
        private int? _shopState;
        private string _shopnum;
        private string _AreatID;
        private string _shopjj;

        /// <summary>
        /// Leaves every field at its initializer: SID and PrestigeRank at 0 and all other fields
        /// null, with PersistStatus left to ModelBase.
        /// </summary>
        public PelneLor_Shop() { }

        public PelneLor_Shop(DataRow dRow)
        {
            // Delegates all population to LoadFromRow, so the row needs the same columns that
            // method reads, PersistStatus included.
            LoadFromRow(dRow);
        }

        public string AreatID
        {
            get { return _AreatID; }
            set { _AreatID = value; }
        }

        public string ShopNum
        {
            get { return _shopnum; }
            set { _shopnum = value; }
        }

        /// <summary>
        /// Nullable int, but LoadFromRow fills it through a 16-bit conversion, so loaded values are
        /// limited to the Int16 range.
        /// </summary>
        public int? ShopState
        {
            get { return _shopState; }
            set { _shopState = value; }
        }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int? SID
        {
            get { return _sid; }
            set { _sid = value; }
        }

        /// <summary>
        /// 所属用户ID
        /// </summary>
        public int? UID
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary> 
        /// 店铺名
        /// </summary>
        public string ShopName
        {
            get { return _shopname; }
            set { _shopname = value; }
        }

        /// <summary> 
        /// 店铺类型
        /// </summary>
        public int? ShopType
        {
            get { return _shoptype; }
            set { _shoptype = value; }
        }

        /// <summary> 
        /// 所属类目
        /// </summary>
        public int? Categories
        {
            get { return _categories; }
            set { _categories = value; }
        }

        /// <summary> 
        /// 店铺等级
        /// </summary>
        public int? ShopRank
        {
            get { return _shoprank; }
            set { _shoprank = value; }
        }

        /// <summary> 
        /// 公告
        /// </summary>
        public string Affiche
        {
            get { return _affiche; }
            set { _affiche = value; }
        }

        /// <summary> 
        /// 宝贝描述
        /// </summary>
        public string Discription
        {
            get { return _discription; }
            set { _discription = value; }
        }

        /// <summary> 
        /// 开店起始时间
        /// </summary>
        public DateTime? StartDate
        {
            get { return _startdate; }
            set { _startdate = value; }
        }

        /// <summary> 
        /// 开店截止时间
        /// </summary>
        public DateTime? EndDate
        {
            get { return _enddate; }
            set { _enddate = value; }
        }

        /// <summary> 
        /// 经营状态
        /// </summary>
        public int? State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary> 
        /// 店铺标志
        /// </summary>
        public string ShopSign
        {
            get { return _shopsign; }
            set { _shopsign = value; }
        }

        /// <summary> 
        /// 顶部风格
        /// </summary>
        public int? ShopStyle
        {
            get { return _shopstyle; }
            set { _shopstyle = value; }
        }

        /// <summary> 
        /// 二级域名
        /// </summary>
        public string TWODomainName
        {
            get { return _twodomainname; }
            set { _twodomainname = value; }
        }

        /// <summary> 
        /// 店铺认证图片
        /// </summary>
        public string AttestationPic
        {
            get { return _attestationpic; }
            set { _attestationpic = value; }
        }

        /// <summary> 
        /// 店铺认证状态
        /// </summary>
        public int? AttestationState
        {
            get { return _attestationstate; }
            set { _attestationstate = value; }
        }

        /// <summary> 
        /// 店铺信誉度
        /// </summary>
        public int PrestigeRank
        {
            get { return _prestigerank; }
            set { _prestigerank = value; }
        }

        /// <summary> 
        /// 访问量
        /// </summary>
        public int? VisitNo
        {
            get { return _visitno; }
            set { _visitno = value; }
        }

        /// <summary> 
        /// 属性
        /// </summary>
        public string Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        /// <summary> 
        /// 记录插入时间
        /// </summary>
        public DateTime? AddTime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }

        /// <summary> 
        /// 记录最后更新时间
        /// </summary>
        public DateTime? UpDateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

        /// <summary> 
        /// 店铺简介
        /// </summary>
        public string shopjj
        {
            get { return _shopjj; }
            set { _shopjj = value; }
        }
        #endregion ---------- model define ----------

        #region ---------- LoadFromRow ----------
        /// <summary>
        /// Copies columns by name into properties; each guard compares against DBNull.Value so a
        /// null column skips its assignment and the property keeps its previous value rather than
        /// being cleared. Because of that, reloading an instance with a second row can leave values
        /// from the first row in place. Indexing a column the row's table lacks throws
        /// ArgumentException, which propagates for every column except shopjj.
        /// </summary>
        public void LoadFromRow(DataRow row)
        {
            if (!row["SID"].Equals(DBNull.Value)) SID = Convert.ToInt32(row["SID"]);
            if (!row["UID"].Equals(DBNull.Value)) UID = Convert.ToInt32(row["UID"]);
            if (!row["ShopName"].Equals(DBNull.Value)) ShopName = Convert.ToString(row["ShopName"]);
            if (!row["ShopType"].Equals(DBNull.Value)) ShopType = Convert.ToInt32(row["ShopType"]);
            if (!row["Categories"].Equals(DBNull.Value)) Categories = Convert.ToInt32(row["Categories"]);
            if (!row["ShopRank"].Equals(DBNull.Value)) ShopRank = Convert.ToInt32(row["ShopRank"]);
            if (!row["Affiche"].Equals(DBNull.Value)) Affiche = Convert.ToString(row["Affiche"]);
            if (!row["Discription"].Equals(DBNull.Value)) Discription = Convert.ToString(row["Discription"]);
            // Convert.ToDateTime takes a stored DateTime value directly; a string value would be
            // parsed with the current culture.
            if (!row["StartDate"].Equals(DBNull.Value)) StartDate = Convert.ToDateTime(row["StartDate"]);
            if (!row["EndDate"].Equals(DBNull.Value)) EndDate = Convert.ToDateTime(row["EndDate"]);
            if (!row["State"].Equals(DBNull.Value)) State = Convert.ToInt32(row["State"]);
            if (!row["ShopSign"].Equals(DBNull.Value)) ShopSign = Convert.ToString(row["ShopSign"]);
            if (!row["ShopStyle"].Equals(DBNull.Value)) ShopStyle = Convert.ToInt32(row["ShopStyle"]);
            if (!row["TWODomainName"].Equals(DBNull.Value)) TWODomainName = Convert.ToString(row["TWODomainName"]);
            if (!row["AttestationPic"].Equals(DBNull.Value)) AttestationPic = Convert.ToString(row["AttestationPic"]);
            if (!row["AttestationState"].Equals(DBNull.Value)) AttestationState = Convert.ToInt32(row["AttestationState"]);
            if (!row["PrestigeRank"].Equals(DBNull.Value)) PrestigeRank = Convert.ToInt32(row["PrestigeRank"]);
            if (!row["VisitNo"].Equals(DBNull.Value)) VisitNo = Convert.ToInt32(row["VisitNo"]);
            if (!row["Attribute"].Equals(DBNull.Value)) Attribute = Convert.ToString(row["Attribute"]);
            if (!row["AddTime"].Equals(DBNull.Value)) AddTime = Convert.ToDateTime(row["AddTime"]);
            if (!row["UpDateTime"].Equals(DBNull.Value)) UpDateTime = Convert.ToDateTime(row["UpDateTime"]);
            // ShopState goes through Convert.ToInt16 and is then widened to int?, so a stored
            // value outside -32768..32767, such as 40000, raises OverflowException here even
            // though the property itself could hold it.
            if (!row["ShopState"].Equals(DBNull.Value)) ShopState = Convert.ToInt16(row["ShopState"]);
            if (!row["ShopNum"].Equals(DBNull.Value)) ShopNum = Convert.ToString(row["ShopNum"]);
            if (!row["AreatID"].Equals(DBNull.Value)) AreatID = Convert.ToString(row["AreatID"]);

            // shopjj is read inside try/catch so a row from a query without that column still
            // loads; the empty catch also absorbs any other failure on this column, and shopjj
            // then keeps its prior value.
            try
            {
                if (!row["shopjj"].Equals(DBNull.Value)) shopjj = Convert.ToString(row["shopjj"]);
            }
            catch { }

            // Runs last and is not guarded against DBNull: the unboxing cast needs the column to
            // hold a boxed EnumPersistStatus or a value of its underlying type, and DBNull or a
            // different type throws InvalidCastException after all other properties have already
            // been set.
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
        #endregion ---------- LoadFromRow ----------

    }
}
