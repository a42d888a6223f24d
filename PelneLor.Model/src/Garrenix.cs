/*
 * Holds one topic record, filled either through its setters or from a DataRow by LoadFromDataRow,
 * which the DataRow constructor calls. Each column is copied only when it is not DBNull, so a null
 * column leaves the property at its current value: 0 for ID, and null for the strings and nullable
 * ints on a new instance. The row must also carry a PersistStatus column, which is cast straight
 * to EnumPersistStatus.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
	/// <summary>
	/// 专题
	///</summary>
    public class Garrenix : ModelBase
    {
        /// <summary>
        /// 构造函数()
        ///</summary>
        public Garrenix()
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
        private string _ts_name;

        /// <summary>
        /// 专题名称
        ///<summary>
        public string Ts_name
        {
            get
            {
                return _ts_name;
            }
            set
            {
                _ts_name = value;
            }
        }
        private string _ts_Describe;
        /// <summary>
        /// 专题描述
        ///<summary>
        public string Ts_Describe
        {
            get
            {
                return _ts_Describe;
            }
            set
            {
                _ts_Describe = value;
            }
        }
        

        /// <summary>
        /// 产品分类编号
        ///<summary>
        private string _ts_flid;
        public string Ts_Flid
        {
            get
            {
                return _ts_flid;
            }
            set
            {
                _ts_flid = value;
            }
        }
        
        /// <summary>
        /// Nullable so that a DBNull Ts_id column can stay null instead of becoming 0.
        /// </summary>
        private int? _ts_id;
        /// <summary>
        /// 专题ID
        ///<summary>
        public int? Ts_id
        {
            get
            {
                return _ts_id;
            }
            set
            {
                _ts_id = value;
            }
        }
        private int? _ts_lineup;

        /// <summary>
        /// 权重
        ///<summary>
        public int? Ts_Lineup
        {
            get
            {
                return _ts_lineup;
            }
            set
            {
                _ts_lineup = value;
            }
        }

        /// <summary>
        /// Every column that LoadFromDataRow reads, PersistStatus included, must exist in the row's
        /// table, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public Garrenix(DataRow dRow)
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
            if (!row["Ts_name"].Equals(DBNull.Value)) Ts_name = Convert.ToString(row["Ts_name"]);
            if (!row["Ts_Flid"].Equals(DBNull.Value)) Ts_Flid = Convert.ToString(row["Ts_Flid"]);
            // Convert.ToInt32 throws FormatException for non-numeric text and rounds a fractional
            // number to the nearest even integer, so 2.5 becomes 2.
            if (!row["Ts_id"].Equals(DBNull.Value)) Ts_id = Convert.ToInt32(row["Ts_id"]);
            if (!row["Ts_Lineup"].Equals(DBNull.Value)) Ts_Lineup = Convert.ToInt32(row["Ts_Lineup"]);
            if (!row["Ts_Describe"].Equals(DBNull.Value)) Ts_Describe = Convert.ToString(row["Ts_Describe"]);
            // This is an unboxing cast with no DBNull check, so the column must hold the enum or
            // its underlying type, or an InvalidCastException is thrown.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
    }
}
