/*
 * Holds one registration record for an item as settable properties, with no loading or validation
 * code. The type, time and review fields use nullable types, so an unset value is distinguishable
 * from 0 or a default date.
 */
using System;
namespace PelneLor.Model
{
	/// <summary>
	/// 缺货登记表中的商品区域
	/// </summary>
	public class PelneLor_QueHuoShop
	{
		/// <summary>
		/// Qshop_ID is a plain int, so an unset identifier reads as 0, not null.
		/// </summary>
		private int _qshop_id;
		private int? _qshop_type;
		private string _qshop_shopname;
		private string _qshop_username;
		private string _qshop_tel;
		private string _qshop_email;
		private string _qshop_beizu;
		/// <summary>
		/// Being DateTime?, an unrecorded time is null instead of DateTime.MinValue.
		/// </summary>
		private DateTime? _qshop_tiem;
		/// <summary>
		/// This flag is int? rather than bool. It can hold null or any integer, and nothing here
		/// restricts the value to 0 and 1.
		/// </summary>
		private int? _qshop_isshenhe;

        /// <summary>
        /// 缺货商品区域属性
        /// </summary>
		public PelneLor_QueHuoShop()
		{
		}

        /// <summary>
        /// 自增列标识ID
        /// </summary>
		public int Qshop_ID
		{
			set{ _qshop_id=value;}
			get{return _qshop_id;}
		}

        /// <summary>
        /// 商品类型
        /// </summary>
		public int? Qshop_Type
		{
			set{ _qshop_type=value;}
			get{return _qshop_type;}
		}
         
        /// <summary>
        /// 商品名称
        /// </summary>
		public string Qshop_Shopname
		{
			set{ _qshop_shopname=value;}
			get{return _qshop_shopname;}
		}

        /// <summary>
        /// 登记用户名
        /// </summary>
		public string Qshop_Username
		{
			set{ _qshop_username=value;}
			get{return _qshop_username;}
		}

        /// <summary>
        /// 游客电话
        /// </summary>
		public string Qshop_Tel
		{
			set{ _qshop_tel=value;}
			get{return _qshop_tel;}
		}

        /// <summary>
        /// 游客邮箱
        /// </summary>
		public string Qshop_Email
		{
			set{ _qshop_email=value;}
			get{return _qshop_email;}
		}

        /// <summary>
        /// 备注文字
        /// </summary>
		public string Qshop_Beizu
		{
			set{ _qshop_beizu=value;}
			get{return _qshop_beizu;}
		}

        /// <summary>
        /// 登记时间
        /// </summary>
		public DateTime? Qshop_Tiem
		{
			set{ _qshop_tiem=value;}
			get{return _qshop_tiem;}
		}

        /// <summary>
        /// 商品是否审核
        /// </summary>
		public int? Qshop_isShenHe
		{
			set{ _qshop_isshenhe=value;}
			get{return _qshop_isshenhe;}
		}
	}
}
