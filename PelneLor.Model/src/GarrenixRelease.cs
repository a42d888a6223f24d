/*
 * Holds one published article of a topic, linked to that topic through GarrenixID, and is filled
 * from a DataRow by LoadFromDataRow, which the DataRow constructor calls. Each column is copied
 * only when it is not DBNull, so on a new instance a null column leaves ID at 0 and the other
 * properties at null. Unlike the loaders of Garrenix, OrderInvoice, PelneLor_ShopThemes and
 * TerraceManage, it reads no PersistStatus column, so PersistStatus keeps whatever value it had
 * before loading.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
	/// <summary>
	/// 专题发布
	///</summary>
    public class GarrenixRelease : ModelBase
    {
        /// <summary>
        /// 构造函数()
        ///</summary>
        public GarrenixRelease()
        {
        }

        private int _id;
        /// <summary>
        /// ID
        ///<summary>
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        private string _member;

        /// <summary>
        /// 会员姓名
        ///<summary>
        public string Member
        {
            get
            {
                return _member;
            }
            set
            {
                _member = value;
            }
        }
        /// <summary>
        /// Nullable so that a release whose GarrenixID column is DBNull holds no topic ID, rather
        /// than 0.
        /// </summary>
        private int? _garrenixid;
        /// <summary>
        /// 专题ID
        ///<summary>
        public int? GarrenixID
        {
            get
            {
                return _garrenixid;
            }
            set
            {
                _garrenixid = value;
            }
        }
        
        private string _headline;
        /// <summary>
        /// 头条内容
        ///<summary>
        public string Headline
        {
            get
            {
                return _headline;
            }
            set
            {
                _headline = value;
            }
        }
        private string _contents;
        /// <summary>
        /// 文章内容
        ///<summary>
        public string Contents
        {
            get
            {
                return _contents;
            }
            set
            {
                _contents = value;
            }
        }
        private string _picture;
        /// <summary>
        /// 头条图片
        ///<summary>
        public string Picture
        {
            get
            {
                return _picture;
            }
            set
            {
                _picture = value;
            }
        }
        /// <summary>
        /// Nullable so that a missing date stays null instead of becoming DateTime.MinValue.
        /// </summary>
        private DateTime? _Sctime;
        /// <summary>
        /// 发布日期
        ///<summary>
        public DateTime? Sctime
        {
            get
            {
                return _Sctime;
            }
            set
            {
                _Sctime = value;
            }
        }

        /// <summary>
        /// Nullable weight, which stays null when the Number column is DBNull.
        /// </summary>
        private int? _number;
        /// <summary>
        /// 权重
        ///<summary>
        public int? Number
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <summary>
        /// Every column read in LoadFromDataRow must exist in the row's table, or the DataRow
        /// indexer throws ArgumentException.
        /// </summary>
        public GarrenixRelease(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }
        /// <summary>
        /// 装载实体
        /// </summary>
        /// <param name="row"></param>
        public void LoadFromDataRow(DataRow row)
        {
            if (!row["ID"].Equals(DBNull.Value)) ID = Convert.ToInt32(row["ID"]);
            if (!row["GarrenixID"].Equals(DBNull.Value)) GarrenixID = Convert.ToInt32(row["GarrenixID"]);
            if (!row["Member"].Equals(DBNull.Value)) Member = Convert.ToString(row["Member"]);
            if (!row["Headline"].Equals(DBNull.Value)) Headline = Convert.ToString(row["Headline"]);
            if (!row["Contents"].Equals(DBNull.Value)) Contents = Convert.ToString(row["Contents"]);
            if (!row["Picture"].Equals(DBNull.Value)) Picture = Convert.ToString(row["Picture"]);
            // Convert.ToDateTime returns a DateTime column value unchanged and parses a string
            // column using the current culture, so how a text date is read depends on that
            // culture.
            if (!row["Sctime"].Equals(DBNull.Value)) Sctime = Convert.ToDateTime(row["Sctime"]);
            if (!row["Number"].Equals(DBNull.Value)) Number = Convert.ToInt32(row["Number"]);
        }
    }
}
