/*
 * Holds one product record with catalogue, category, pricing, stock, SEO, scheduling and
 * supplier-link values, and fills it from a DataRow. It is built empty or through the DataRow
 * constructor, which calls LoadFromRow. LoadFromRow treats four category and listing columns, and
 * PersistStatus, as optional by wrapping each in a try/catch. Every other column it reads must be
 * present in the row. There is no method here that writes a product back to a row, so loading is
 * one way.
 */
using System;
using System.Data;
namespace PelneLor.Model
{
	/// <summary>
	/// 商品信息表实体类(完成)
	/// </summary>
	public class Product:ModelBase
	{
        /// <summary>
        /// Starts as an empty string rather than null, so a product whose Pro_Area column is DBNull
        /// reports "" while the other string properties report null.
        /// </summary>
        private string pro_Area = string.Empty;

        /// <summary>
        /// 默认构造函数
        /// </summary>
		public Product()
		{		   
		}
        /// <summary>
        /// Delegates to LoadFromRow. Any exception from a required column propagates out of the
        /// constructor, so no object is returned.
        /// </summary>
        public Product(DataRow row)
        {
            LoadFromRow(row);
        }

        #region = Private Fields =

        /// <summary>
        /// Explicitly 0. The other non-nullable int fields (_ProC_ID, _pdid, _ProC_OrderID,
        /// _pro_salenum) also default to 0, so unlike the nullable ones these properties cannot
        /// show a missing value.
        /// </summary>
        private int _pro_id=0;//--编号     
     
        /// <summary>
        /// 产品分类ID
        /// </summary>
        private int _ProC_ID;
		/// <summary>
		/// 商品属性ID
		/// </summary>
		private string _prop_id;
		/// <summary>
		/// 商品属性值
		/// </summary>
		private string _pro_pvalues;
		/// <summary>
		/// 商品类型
		/// </summary>
		private string _pro_cid;
		/// <summary>
		/// 商品品牌
		/// </summary>
		private int? _brand_id;
		/// <summary>
		/// 商品名称
		/// </summary>
		private string _pro_name;
		/// <summary>
		/// 商品型号
		/// </summary>
		private string _pro_model;
		/// <summary>
		/// 商品编号
		/// </summary>
		private string _pro_no;
		/// <summary>
		/// 产品关键词
		/// </summary>
		private string _pro_keyword;
		/// <summary>
		/// 商品简介
		/// </summary>
		private string _pro_description;
		/// <summary>
		/// 本店价
		/// </summary>
		private decimal? _pro_shopprice;
		/// <summary>
		/// 市场供货价
		/// </summary>
		private decimal? _pro_marketprice;
		/// <summary>
		/// 本店折扣
		/// </summary>
		private string _pro_ratingdiscount;
		/// <summary>
		/// 购买产品赠送虚拟币
		/// </summary>
		private decimal? _pro_virtualcurrencies;
		/// <summary>
		/// 购买产品赠送积分
		/// </summary>
		private decimal? _pro_integral;
		/// <summary>
		/// 商品小图片
		/// </summary>
		private string _pro_smallimages;
		/// <summary>
		/// 商品标识图片
		/// </summary>
		private string _pro_markpic;
		/// <summary>
		/// 商品描述
		/// </summary>
		private string _pro_content;
		/// <summary>
		/// Meta关键词
		/// </summary>
		private string _pro_metakeywords;
		/// <summary>
		/// Meta描述
		/// </summary>
		private string _pro_metadescription;
		/// <summary>
		/// Meta标题
		/// </summary>
		private string _pro_metatitle;
		/// <summary>
		/// 商品重量
		/// </summary>
		private decimal? _pro_weight;
		/// <summary>
		/// 商品重量单位
		/// </summary>
		private int? _pro_weightunit;
		/// <summary>
		/// 商品库存
		/// </summary>
		private int? _pro_stock;
		/// <summary>
		/// 库存告警
		/// </summary>
		private int? _pro_alarm;
		/// <summary>
		/// 仅查看－浏览
		/// </summary>
		private int? _pro_auditcount;
		/// <summary>
		/// 审核
		/// </summary>
		private int? _pro_audit;
		/// <summary>
		/// 是否上架
		/// </summary>
		private string _pro_state;
		/// <summary>
		/// 商品类型属性标识：A－推荐 B－热销 C－飚升
		/// </summary>
		private string _pro_designation;
		/// <summary>
		/// 关联产品ID
		/// </summary>
		private string _pro_relatingproid;
		/// <summary>
		/// 关联文章ID
		/// </summary>
		private string _pro_relatingartid;
		/// <summary>
		/// 商品录入时间
		/// </summary>
		private DateTime? _pro_createtime;
		/// <summary>
		/// 商品最后修改时间
		/// </summary>
		private DateTime? _pro_updatetime;
		/// <summary>
		/// 商品浏览量
		/// </summary>
		private int? _pro_onclicks;
		/// <summary>
		/// 是否允许评论
		/// </summary>
		private int? _pro_isallowcomment;
		/// <summary>
		/// 销量
		/// </summary>
		private int _pro_salenum=0;
		/// <summary>
		/// 成本价格
		/// </summary>
		private decimal? _pro_costprice;
		/// <summary>
		/// 自动上架时间
		/// </summary>
		private DateTime? _pro_autoup;
		/// <summary>
		/// 自动下架时间
		/// </summary>
		private DateTime? _pro_autodown;
		/// <summary>
		/// 是否已启动定时上架下架
		/// </summary>
		private int? _pro_isauto;
		/// <summary>
		/// 单位编号
		/// </summary>
		private int? _ProU_ID;
        /// <summary>
        /// PIN
        /// </summary>
        private int _pdid;
        /// <summary>
        /// 产品分类排序
        /// </summary>
        private int _ProC_OrderID;
        /// <summary>
        /// 产品分类名称
        /// </summary>
        private string _ProC_Name;

        /// <summary>
        /// 产区
        /// </summary>
        public string Pro_Area
        {
            // Setting null here is accepted and replaces the empty-string default. LoadFromRow
            // fills it from the Pro_Area column.
            get { return pro_Area; }
            set { pro_Area = value; }
        }
        /// <summary>
        /// 销售类型：0：正常销售  1:捆绑 2为组合销售
        /// </summary>
        private int? _Pro_SaleType;
        /// <summary>
        /// 积分兑换
        /// </summary>
        private decimal? _Pro_IntegralPrice;

		#endregion

		#region = Public Properties =



		/// <summary>
		/// Filled from the required Pro_ID column. It stays 0 only when that column is DBNull or
		/// the object was built empty.
		/// </summary>
		public int Pro_ID
		{
			get{ return _pro_id; }
			set{ _pro_id = value; }
		}
        /// <summary>
        /// 产品分类Id
        /// </summary>
        public int ProC_ID
        {
            // A plain int, so when the ProC_ID column is absent or fails to convert, the try/catch
            // in LoadFromRow leaves it at 0.
            get { return _ProC_ID; }
            set { _ProC_ID = value; }
        }
		/// <summary>
		/// 商品属性ID
		/// </summary>
		public string ProP_ID
		{
			// ProP_ID and Pro_PValues are strings copied as they come from the row; their contents
			// are not parsed or checked here.
			get{ return _prop_id; }
			set{ _prop_id = value; }
		}
		/// <summary>
		/// 商品属性值
		/// </summary>
		public string Pro_PValues
		{
			get{ return _pro_pvalues; }
			set{ _pro_pvalues = value; }
		}
		/// <summary>
		/// 商品类型
		/// </summary>
		public string Pro_CID
		{
			// Pro_CID is a string read from its own column and is separate from the integer
			// ProC_ID above. Neither value is derived from the other.
			get{ return _pro_cid; }
			set{ _pro_cid = value; }
		}
		/// <summary>
		/// 商品品牌
		/// </summary>
		public int? Brand_ID
		{
			// Nullable, so a DBNull Brand_ID column keeps it null rather than 0.
			get{ return _brand_id; }
			set{ _brand_id = value; }
		}
		/// <summary>
		/// 商品名称
		/// </summary>
		public string Pro_Name
		{
			get{ return _pro_name; }
			set{ _pro_name = value; }
		}
		/// <summary>
		/// 商品型号
		/// </summary>
		public string Pro_MOdel
		{
			get{ return _pro_model; }
			set{ _pro_model = value; }
		}
		/// <summary>
		/// 商品编号
		/// </summary>
		public string Pro_NO
		{
			get{ return _pro_no; }
			set{ _pro_no = value; }
		}
		/// <summary>
		/// 产品关键词
		/// </summary>
		public string Pro_KeyWord
		{
			get{ return _pro_keyword; }
			set{ _pro_keyword = value; }
		}
		/// <summary>
		/// 商品简介
		/// </summary>
		public string Pro_Description
		{
			get{ return _pro_description; }
			set{ _pro_description = value; }
		}
		/// <summary>
		/// 本店价
		/// </summary>
		public decimal? Pro_ShopPrice
		{
			// Prices are nullable decimals filled through Convert.ToDecimal. A DBNull price column
			// leaves null, which is distinct from a price of 0.
			get{ return _pro_shopprice; }
			set{ _pro_shopprice = value; }
		}
		/// <summary>
		/// 市场供货价
		/// </summary>
		public decimal? Pro_MarketPrice
		{
			get{ return _pro_marketprice; }
			set{ _pro_marketprice = value; }
		}
		/// <summary>
		/// 本店折扣
		/// </summary>
		public string Pro_RatingDiscount
		{
			// Held as a string, so a caller doing arithmetic with the discount must parse it
			// first.
			get{ return _pro_ratingdiscount; }
			set{ _pro_ratingdiscount = value; }
		}
		/// <summary>
		/// 购买产品赠送虚拟币
		/// </summary>
		public decimal? Pro_VirtualCurrencies
		{
			get{ return _pro_virtualcurrencies; }
			set{ _pro_virtualcurrencies = value; }
		}
		/// <summary>
		/// 购买产品赠送积分
		/// </summary>
		public decimal? Pro_Integral
		{
			get{ return _pro_integral; }
			set{ _pro_integral = value; }
		}
		/// <summary>
		/// 商品小图片
		/// </summary>
		public string Pro_SmallImages
		{
			get{ return _pro_smallimages; }
			set{ _pro_smallimages = value; }
		}
		/// <summary>
		/// 商品标识图片
		/// </summary>
		public string Pro_MarkPic
		{
			get{ return _pro_markpic; }
			set{ _pro_markpic = value; }
		}
		/// <summary>
		/// 商品描述
		/// </summary>
		public string Pro_Content
		{
			get{ return _pro_content; }
			set{ _pro_content = value; }
		}
		/// <summary>
		/// Meta关键词
		/// </summary>
		public string Pro_MetaKeywords
		{
			get{ return _pro_metakeywords; }
			set{ _pro_metakeywords = value; }
		}
		/// <summary>
		/// Meta描述
		/// </summary>
		public string Pro_MetaDescription
		{
			get{ return _pro_metadescription; }
			set{ _pro_metadescription = value; }
		}
		/// <summary>
		/// Meta标题
		/// </summary>
		public string Pro_MetaTitle
		{
			get{ return _pro_metatitle; }
			set{ _pro_metatitle = value; }
		}
		/// <summary>
		/// 商品重量
		/// </summary>
		public decimal? Pro_Weight
		{
			get{ return _pro_weight; }
			set{ _pro_weight = value; }
		}
		/// <summary>
		/// 商品重量单位
		/// </summary>
		public int? Pro_WeightUnit
		{
			// A nullable int read from the Pro_WeightUnit column. Nothing here links it to ProU_ID
			// or to a Pro_Unit record.
			get{ return _pro_weightunit; }
			set{ _pro_weightunit = value; }
		}
		/// <summary>
		/// 商品库存
		/// </summary>
		public int? Pro_Stock
		{
			// Nullable, so a stock level that was never loaded stays null rather than 0.
			get{ return _pro_stock; }
			set{ _pro_stock = value; }
		}
		/// <summary>
		/// 库存告警
		/// </summary>
		public int? Pro_Alarm
		{
			get{ return _pro_alarm; }
			set{ _pro_alarm = value; }
		}
		/// <summary>
		/// 仅查看－浏览
		/// </summary>
		public int? Pro_AuditCount
		{
			get{ return _pro_auditcount; }
			set{ _pro_auditcount = value; }
		}
		/// <summary>
		/// 审核
		/// </summary>
		public int? Pro_Audit
		{
			get{ return _pro_audit; }
			set{ _pro_audit = value; }
		}
		/// <summary>
		/// 是否上架
		/// </summary>
		public string Pro_State
		{
			get{ return _pro_state; }
			set{ _pro_state = value; }
		}
		/// <summary>
		/// 商品类型属性标识：A－推荐 B－热销 C－飚升
		/// </summary>
		public string Pro_Designation
		{
			get{ return _pro_designation; }
			set{ _pro_designation = value; }
		}
		/// <summary>
		/// 关联产品ID
		/// </summary>
		public string Pro_RelatingProID
		{
			// Pro_RelatingProID and Pro_RelatingArtID are held as whole strings and are not split
			// or validated here.
			get{ return _pro_relatingproid; }
			set{ _pro_relatingproid = value; }
		}
		/// <summary>
		/// 关联文章ID
		/// </summary>
		public string Pro_RelatingArtID
		{
			get{ return _pro_relatingartid; }
			set{ _pro_relatingartid = value; }
		}
		/// <summary>
		/// 商品录入时间
		/// </summary>
		public DateTime? Pro_CreateTime
		{
			get{ return _pro_createtime; }
			set{ _pro_createtime = value; }
		}
		/// <summary>
		/// 商品最后修改时间
		/// </summary>
		public DateTime? Pro_UpdateTime
		{
			get{ return _pro_updatetime; }
			set{ _pro_updatetime = value; }
		}
		/// <summary>
		/// 商品浏览量
		/// </summary>
		public int? Pro_onClicks
		{
			get{ return _pro_onclicks; }
			set{ _pro_onclicks = value; }
		}
		/// <summary>
		/// 是否允许评论
		/// </summary>
		public int? Pro_IsAllowComment
		{
			get{ return _pro_isallowcomment; }
			set{ _pro_isallowcomment = value; }
		}
		/// <summary>
		/// 销量
		/// </summary>
		public int Pro_SaleNum
		{
			// Non-nullable and starting at 0, so a DBNull Pro_SaleNum column reads as 0.
			get{ return _pro_salenum; }
			set{ _pro_salenum = value; }
		}
		/// <summary>
		/// 成本价格
		/// </summary>
		public decimal? Pro_CostPrice
		{
			get{ return _pro_costprice; }
			set{ _pro_costprice = value; }
		}
		/// <summary>
		/// 自动上架时间
		/// </summary>
		public DateTime? Pro_AutoUp
		{
			// Pro_AutoUp and Pro_AutoDown are independent nullable times. Nothing here checks
			// their order or ties them to Pro_IsAuto.
			get{ return _pro_autoup; }
			set{ _pro_autoup = value; }
		}
		/// <summary>
		/// 自动下架时间
		/// </summary>
		public DateTime? Pro_AutoDown
		{
			get{ return _pro_autodown; }
			set{ _pro_autodown = value; }
		}
		/// <summary>
		/// 是否已启动定时上架下架
		/// </summary>
		public int? Pro_IsAuto
		{
			get{ return _pro_isauto; }
			set{ _pro_isauto = value; }
		}
		/// <summary>
		/// 单位编号
		/// </summary>
		public int? ProU_ID
		{
			get{ return _ProU_ID; }
			set{ _ProU_ID = value; }
		}
        /// <summary>
        /// 销售类型：0：正常销售  1:捆绑 2为组合销售
        /// </summary>
        public int? Pro_SaleType
        {
            // LoadFromRow stores whatever integer the column holds; no check limits it to the
            // listed values.
            get { return _Pro_SaleType; }
            set { _Pro_SaleType = value; }
        }
        /// <summary>
        /// 积分兑换
        /// </summary>
        public decimal? Pro_IntegralPrice
        {
            get { return _Pro_IntegralPrice; }
            set { _Pro_IntegralPrice = value; }
        }
        /// <summary>
        /// PIN
        /// </summary>
        public int PDID
        {
            // Loaded only when present (see the try/catch in LoadFromRow), so a row lacking the
            // PDID column leaves it 0.
            get { return _pdid; }
            set { _pdid = value; }
        }
        /// <summary>
        /// 产品分类排序
        /// </summary>
        public int ProC_OrderID
        {
            get { return _ProC_OrderID; }
            set { _ProC_OrderID = value; }
        }
        /// <summary>
        /// 产品分类名称
        /// </summary>
        public string ProC_Name
        {
            // Null when the ProC_Name column is absent or DBNull.
            get { return _ProC_Name; }
            set { _ProC_Name = value; }
        }
        /// <summary>
        /// 供应助理id
        /// </summary>
        public int? Pro_PutoutID { get; set; }

        /// <summary>
        /// 供应助理类型id(1：供应商，2：打版师，3：专家)
        /// </summary>
        public int? Pro_PutoutTypeId { get; set; }
		#endregion

        #region = Public Methods =


        /// <summary>
        /// 从一行记录读取Model
        /// </summary>
        /// <param name="row">结果集的一行</param>
        public void LoadFromRow(DataRow row)
        {
            // The first four columns are optional. Each lookup and conversion sits in its own
            // try/catch that swallows any exception. A row without PDID, ProC_OrderID, ProC_Name
            // or ProC_ID, or with a value that will not convert, leaves that property unchanged
            // and loading continues.
            try
            {
                if (!row["PDID"].Equals(DBNull.Value))
                    this.PDID = Convert.ToInt32(row["PDID"]);
            }
            catch { }
            try
            {
                if (!row["ProC_OrderID"].Equals(DBNull.Value))
                    this.ProC_OrderID = Convert.ToInt32(row["ProC_OrderID"]);
            }
            catch { }
            try
            {
                if (!row["ProC_Name"].Equals(DBNull.Value))
                    this.ProC_Name = Convert.ToString(row["ProC_Name"]);
            }
            catch { }
            try
            {
                if (!row["ProC_ID"].Equals(DBNull.Value))
                    this.ProC_ID = Convert.ToInt32(row["ProC_ID"]);
            }
            catch { }
            // From here every column is required. The DataRow indexer throws ArgumentException for
            // a missing column, and Convert throws on an unconvertible value. Either one aborts
            // the method with the earlier properties already assigned. Each column is copied only
            // when it is not DBNull, so on a reused instance a DBNull value keeps the earlier
            // value.
            if (!row["Pro_ID"].Equals(DBNull.Value))
                this.Pro_ID = Convert.ToInt32(row["Pro_ID"]);
            if (!row["ProP_ID"].Equals(DBNull.Value))
                this.ProP_ID = Convert.ToString(row["ProP_ID"]);
            if (!row["Pro_PValues"].Equals(DBNull.Value))
                this.Pro_PValues = Convert.ToString(row["Pro_PValues"]);
            if (!row["Pro_CID"].Equals(DBNull.Value))
                this.Pro_CID = Convert.ToString(row["Pro_CID"]);
            // Brand_ID must convert to int; a non-numeric string value throws FormatException and
            // stops the load here.
            if (!row["Brand_ID"].Equals(DBNull.Value))
                this.Brand_ID = Convert.ToInt32(row["Brand_ID"]);
            if (!row["Pro_Name"].Equals(DBNull.Value))
                this.Pro_Name = Convert.ToString(row["Pro_Name"]);
            if (!row["Pro_MOdel"].Equals(DBNull.Value))
                this.Pro_MOdel = Convert.ToString(row["Pro_MOdel"]);
            if (!row["Pro_NO"].Equals(DBNull.Value))
                this.Pro_NO = Convert.ToString(row["Pro_NO"]);
            if (!row["Pro_KeyWord"].Equals(DBNull.Value))
                this.Pro_KeyWord = Convert.ToString(row["Pro_KeyWord"]);
            if (!row["Pro_Description"].Equals(DBNull.Value))
                this.Pro_Description = Convert.ToString(row["Pro_Description"]);
            if (!row["Pro_ShopPrice"].Equals(DBNull.Value))
                this.Pro_ShopPrice = Convert.ToDecimal(row["Pro_ShopPrice"]);
            if (!row["Pro_MarketPrice"].Equals(DBNull.Value))
                this.Pro_MarketPrice = Convert.ToDecimal(row["Pro_MarketPrice"]);
            // Convert.ToString formats a numeric column with the current culture, so decimal 0.85
            // becomes "0.85" or "0,85" depending on the machine.
            if (!row["Pro_RatingDiscount"].Equals(DBNull.Value))
                this.Pro_RatingDiscount = Convert.ToString(row["Pro_RatingDiscount"]);
            if (!row["Pro_VirtualCurrencies"].Equals(DBNull.Value))
                this.Pro_VirtualCurrencies = Convert.ToDecimal(row["Pro_VirtualCurrencies"]);
            if (!row["Pro_Integral"].Equals(DBNull.Value))
                this.Pro_Integral = Convert.ToDecimal(row["Pro_Integral"]);
            if (!row["Pro_SmallImages"].Equals(DBNull.Value))
                this.Pro_SmallImages = Convert.ToString(row["Pro_SmallImages"]);
            if (!row["Pro_MarkPic"].Equals(DBNull.Value))
                this.Pro_MarkPic = Convert.ToString(row["Pro_MarkPic"]);
            if (!row["Pro_Content"].Equals(DBNull.Value))
                this.Pro_Content = Convert.ToString(row["Pro_Content"]);
            if (!row["Pro_MetaKeywords"].Equals(DBNull.Value))
                this.Pro_MetaKeywords = Convert.ToString(row["Pro_MetaKeywords"]);
            if (!row["Pro_MetaDescription"].Equals(DBNull.Value))
                this.Pro_MetaDescription = Convert.ToString(row["Pro_MetaDescription"]);
            if (!row["Pro_MetaTitle"].Equals(DBNull.Value))
                this.Pro_MetaTitle = Convert.ToString(row["Pro_MetaTitle"]);
            if (!row["Pro_Weight"].Equals(DBNull.Value))
                this.Pro_Weight = Convert.ToDecimal(row["Pro_Weight"]);
            if (!row["Pro_WeightUnit"].Equals(DBNull.Value))
                this.Pro_WeightUnit = Convert.ToInt32(row["Pro_WeightUnit"]);
            // Convert.ToInt32 rounds a fractional value to the nearest even integer on a tie. For
            // example, a stock value of 2.5 gives 2 and 3.5 gives 4.
            if (!row["Pro_Stock"].Equals(DBNull.Value))
                this.Pro_Stock = Convert.ToInt32(row["Pro_Stock"]);
            if (!row["Pro_Alarm"].Equals(DBNull.Value))
                this.Pro_Alarm = Convert.ToInt32(row["Pro_Alarm"]);
            if (!row["Pro_AuditCount"].Equals(DBNull.Value))
                this.Pro_AuditCount = Convert.ToInt32(row["Pro_AuditCount"]);
            if (!row["Pro_Audit"].Equals(DBNull.Value))
                this.Pro_Audit = Convert.ToInt32(row["Pro_Audit"]);
            if (!row["Pro_State"].Equals(DBNull.Value))
                this.Pro_State = Convert.ToString(row["Pro_State"]);
            if (!row["Pro_Designation"].Equals(DBNull.Value))
                this.Pro_Designation = Convert.ToString(row["Pro_Designation"]);
            if (!row["Pro_RelatingProID"].Equals(DBNull.Value))
                this.Pro_RelatingProID = Convert.ToString(row["Pro_RelatingProID"]);
            if (!row["Pro_RelatingArtID"].Equals(DBNull.Value))
                this.Pro_RelatingArtID = Convert.ToString(row["Pro_RelatingArtID"]);
            // Convert.ToDateTime takes a DateTime column value as is and parses a string value
            // with the current culture.
            if (!row["Pro_CreateTime"].Equals(DBNull.Value))
                this.Pro_CreateTime = Convert.ToDateTime(row["Pro_CreateTime"]);
            if (!row["Pro_UpdateTime"].Equals(DBNull.Value))
                this.Pro_UpdateTime = Convert.ToDateTime(row["Pro_UpdateTime"]);
            if (!row["Pro_onClicks"].Equals(DBNull.Value))
                this.Pro_onClicks = Convert.ToInt32(row["Pro_onClicks"]);
            if (!row["Pro_IsAllowComment"].Equals(DBNull.Value))
                this.Pro_IsAllowComment = Convert.ToInt32(row["Pro_IsAllowComment"]);
            if (!row["Pro_SaleNum"].Equals(DBNull.Value))
                this.Pro_SaleNum = Convert.ToInt32(row["Pro_SaleNum"]);
            if (!row["Pro_CostPrice"].Equals(DBNull.Value))
                this.Pro_CostPrice = Convert.ToDecimal(row["Pro_CostPrice"]);
            if (!row["Pro_AutoUp"].Equals(DBNull.Value))
                this.Pro_AutoUp = Convert.ToDateTime(row["Pro_AutoUp"]);
            if (!row["Pro_AutoDown"].Equals(DBNull.Value))
                this.Pro_AutoDown = Convert.ToDateTime(row["Pro_AutoDown"]);
            if (!row["Pro_IsAuto"].Equals(DBNull.Value))
                this.Pro_IsAuto = Convert.ToInt32(row["Pro_IsAuto"]);
            if (!row["ProU_ID"].Equals(DBNull.Value))
                this.ProU_ID = Convert.ToInt32(row["ProU_ID"]);
            if (!row["Pro_SaleType"].Equals(DBNull.Value))
                this.Pro_SaleType = Convert.ToInt32(row["Pro_SaleType"]);
            if (!row["Pro_IntegralPrice"].Equals(DBNull.Value))
                this.Pro_IntegralPrice = Convert.ToDecimal(row["Pro_IntegralPrice"]);
            // Pro_Area is required like the columns above it. A DBNull value keeps the
            // empty-string default instead of setting null.
            if (!row["Pro_Area"].Equals(DBNull.Value))
                this.Pro_Area = Convert.ToString(row["Pro_Area"]);
            // Pro_PutoutID and Pro_PutoutTypeId are read independently, so nothing here requires a
            // type when an ID is present.
            if (!row["Pro_PutoutID"].Equals(DBNull.Value))
                this.Pro_PutoutID = Convert.ToInt32(row["Pro_PutoutID"]);
            if (!row["Pro_PutoutTypeId"].Equals(DBNull.Value))
                this.Pro_PutoutTypeId = Convert.ToInt32(row["Pro_PutoutTypeId"]);
            
            // PersistStatus is optional. The column lookup and the unchecked unbox to
            // EnumPersistStatus sit in a try/catch, so a missing, DBNull or mistyped value leaves
            // PersistStatus as it was.
            try { this.PersistStatus = (EnumPersistStatus)row["PersistStatus"]; }
            catch { }
        }

        #endregion
    }
}
