/*
 * Describes a group-buy activity, read from a DataRow in a single constructor. Unlike the other
 * entities here it does not derive from ModelBase and has no PersistStatus. Each numeric or date
 * column is parsed from its string form, but only when that string is non-empty. Each text column
 * is copied as its string form, so a DBNull text column becomes an empty string, never null.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
	//PelneLor_GroupBuy1
	public class PelneLor_GroupBuy1//团购(活动)
	{

        #region 构造
        /// <summary>
        /// All fields keep their defaults: non-nullable numbers 0, nullables null, PicUrl empty,
        /// other strings null.
        /// </summary>
        public PelneLor_GroupBuy1()
		{}
        public PelneLor_GroupBuy1(DataRow dRow)
        {
			// DBNull.ToString() returns an empty string, so this test skips both DBNull and
			// empty-string values.
			if (dRow["ActiviPers"].ToString()!="")
			{
				this.ActiviPers = Convert.ToInt32(dRow["ActiviPers"]);
			}
			if (dRow["Id"].ToString()!="")
			{
				// int.Parse works on the string form and throws FormatException on non-integer
				// text; for example, a stored 12.0 becomes "12.0" and fails.
				this.Id=int.Parse(dRow["Id"].ToString());
			}
			if (dRow["MemID"].ToString()!="")
			{
				this.MemID=int.Parse(dRow["MemID"].ToString());
			}
			// There is no empty check here, so a DBNull MemName becomes "" rather than null.
			this.MemName=dRow["MemName"].ToString();
			if (dRow["ProID"].ToString()!="")
			{
				this.ProID=int.Parse(dRow["ProID"].ToString());
			}
			this.ProName=dRow["ProName"].ToString();
			if (dRow["AimNum"].ToString()!="")
			{
				this.AimNum=int.Parse(dRow["AimNum"].ToString());
			}
			if (dRow["BailScalar"].ToString()!="")
			{
				// ToString and decimal.Parse both use the current culture, so a value such as 0.3
				// parses back to 0.3 as long as the culture does not change in between.
				this.BailScalar=decimal.Parse(dRow["BailScalar"].ToString());
			}
			this.Area=dRow["Area"].ToString();
			this.TitleStr=dRow["TitleStr"].ToString();
			this.DescribeStr=dRow["DescribeStr"].ToString();
			this.ContentStr=dRow["ContentStr"].ToString();
			this.PicUrl=dRow["PicUrl"].ToString();
			if (dRow["StateStr"].ToString()!="")
			{
				this.StateStr=int.Parse(dRow["StateStr"].ToString());
			}
			if (dRow["CreateTime"].ToString()!="")
			{
				// The date is turned into text and parsed back under the current culture. The
				// default text form has no fractions of a second, so milliseconds are lost.
				this.CreateTime=DateTime.Parse(dRow["CreateTime"].ToString());
			}
			this.CreateIP=dRow["CreateIP"].ToString();
			if (dRow["ActivityTime1"].ToString()!="")
			{
				this.ActivityTime1=DateTime.Parse(dRow["ActivityTime1"].ToString());
			}
			if (dRow["ActivityTime2"].ToString()!="")
			{
				this.ActivityTime2=DateTime.Parse(dRow["ActivityTime2"].ToString());
			}
			if (dRow["ActiviPers"].ToString()!="")
			{
				// Reads ActiviPers a second time, so PerNum ends up equal to ActiviPers; for
				// example, an integer value of 30 sets both properties to 30.
				this.PerNum=Int32.Parse(dRow["ActiviPers"].ToString());
			}
			// DBNull becomes "" here too, not null.
			this.ActivityQq = dRow["ActivityQq"].ToString();
        }
        #endregion

        #region Model
        /// <summary>
        /// Nullable, like ActiviPers, so an empty or DBNull column leaves it null.
        /// </summary>
        private int? _PerNum;
        public int? PerNum
        {
            get { return _PerNum; }
            set { _PerNum = value; }
        }
        private int? _ActiviPers;
        public int? ActiviPers
        {
            get { return _ActiviPers; }
            set { _ActiviPers = value; }
        }
        private string _ActivityQq;
        public string ActivityQq
        {
            get { return _ActivityQq; }
            set { _ActivityQq = value; }
        }
		/// <summary>
		/// Non-nullable: an empty or DBNull Id, MemID, ProID, AimNum, BailScalar or StateStr column
		/// leaves the value at 0.
		/// </summary>
		private int _id;
		private int _memid;
        private string _memname;
		private int _proid;
        private string _proname;
		private int _aimnum;
		private decimal _bailscalar;
        private string _area;
		private string _titlestr;
		private string _describestr;
		private string _contentstr;
		/// <summary>
		/// Starts empty, but the DataRow constructor always overwrites it with the column's string
		/// form.
		/// </summary>
		private string _picurl = string.Empty;
		private int _statestr;
		private DateTime? _createtime;
		private string _createip;
		private DateTime? _activitytime1;
		private DateTime? _activitytime2;

		/// <summary>
		/// 自增ID
		/// </summary>
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 发起人ID
		/// </summary>
		public int MemID
		{
			set{ _memid=value;}
			get{return _memid;}
		}
		/// <summary>
		/// 发起人用户名
		/// </summary>
		public string MemName
		{
			set{ _memname=value;}
			get{return _memname;}
		}
		/// <summary>
		/// 产品ID
		/// </summary>
		public int ProID
		{
			set{ _proid=value;}
			get{return _proid;}
		}
		/// <summary>
		/// 产品名称
		/// </summary>
		public string ProName
		{
			set{ _proname=value;}
			get{return _proname;}
		}
		/// <summary>
		/// 目标数量
		/// </summary>
		public int AimNum
		{
			set{ _aimnum=value;}
			get{return _aimnum;}
		}
		/// <summary>
		/// 团购保证金比例 
		/// </summary>
		public decimal BailScalar
		{
			set{ _bailscalar=value;}
			get{return _bailscalar;}
		}
		/// <summary>
		/// 团购地区
		/// </summary>
		public string Area
		{
			set{ _area=value;}
			get{return _area;}
		}
		/// <summary>
		/// 团购标题
		/// </summary>
		public string TitleStr
		{
			set{ _titlestr=value;}
			get{return _titlestr;}
		}
		/// <summary>
		/// 活动说明内容
		/// </summary>
		public string DescribeStr
		{
			set{ _describestr=value;}
			get{return _describestr;}
		}
		/// <summary>
		/// 基本信息内容
		/// </summary>
		public string ContentStr
		{
			set{ _contentstr=value;}
			get{return _contentstr;}
		}
		/// <summary>
		/// 图片URL
		/// </summary>
		public string PicUrl
		{
			set{ _picurl=value;}
			get{return _picurl;}
		}
		/// <summary>
		/// 活动状态1：进行中 2：活动结束：准备抽奖 3：抽奖中 4：已发放奖品 
		/// </summary>
		public int StateStr
		{
			set{ _statestr=value;}
			get{return _statestr;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 发起团购IP
		/// </summary>
		public string CreateIP
		{
			set{ _createip=value;}
			get{return _createip;}
		}
		/// <summary>
		/// 活动起始时间
		/// </summary>
		public DateTime? ActivityTime1
		{
			set{ _activitytime1=value;}
			get{return _activitytime1;}
		}
		/// <summary>
		/// 活动结束时间
		/// </summary>
		public DateTime? ActivityTime2
		{
			set{ _activitytime2=value;}
			get{return _activitytime2;}
		}
		#endregion Model

	}
}
