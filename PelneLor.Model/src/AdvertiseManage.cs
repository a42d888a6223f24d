/*
 * Maps one row of an advertisement table to a ModelBase entity and back. A DataRow, or the first
 * row of a DataSet's first table, goes through LoadFromRow, which copies each non-DBNull column
 * into the matching property and then sets PersistStatus. FillDataRow writes the same properties,
 * plus PersistStatus, into a row the caller supplies. Nullable properties become DBNull on the way
 * out, and the size and height strings read back as "0" when they hold an empty string.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
public class AdvertiseManage : ModelBase//广告
{
  /// <summary>
  /// Leaves _ad_id at 0 and every other field null.
  /// </summary>
  public AdvertiseManage()
  {}
  #region Model
    private int _ad_id;
	private string _ad_name;
	/// <summary>
	/// Every numeric and date field except _ad_id is nullable. A column that LoadFromRow skips as
	/// DBNull stays null here, and FillDataRow writes it back as DBNull.
	/// </summary>
	private int? _ad_power;
	private int? _ad_statbrowse;
	private int? _ad_statclick;
	private DateTime? _ad_overduetime;
	private int? _ad_examine;
	private string _ad_upspreadadd;
	private string _ad_sizebreadth;
	private string _ad_hight;
	private string _ad_linkaddress;
	private string _ad_hint;
	private int? _ad_backgortarget;
	private string _ad_advertisecont;
	private int? _ad_browsecount;
	private int? _ad_clickcount;
	private int? _ad_lx;
	public int AD_ID
	{
		set{ _ad_id=value;}
		get{return _ad_id;}
	}
	public string AD_Name
	{
		set{ _ad_name=value;}
		get{return _ad_name;}
	}
	public int? AD_Power
	{
		set{ _ad_power=value;}
		get{return _ad_power;}
	}
	public int? AD_StatBrowse
	{
		set{ _ad_statbrowse=value;}
		get{return _ad_statbrowse;}
	}
	public int? AD_StatClick
	{
		set{ _ad_statclick=value;}
		get{return _ad_statclick;}
	}
	public DateTime? AD_OverdueTime
	{
		set{ _ad_overduetime=value;}
		get{return _ad_overduetime;}
	}
	public int? AD_Examine
	{
		set{ _ad_examine=value;}
		get{return _ad_examine;}
	}
	public string AD_UpspreadAdd
	{
		set{ _ad_upspreadadd=value;}
		get{return _ad_upspreadadd;}
	}
	public string AD_SizeBreadth
	{
		set{ _ad_sizebreadth=value;}
		get{
		// Only an empty string is replaced. Null passes through as null, and a value such as "300"
		// is returned unchanged. Because FillDataRow reads through this getter, a stored empty
		// width is written out as "0".
		return _ad_sizebreadth == string.Empty ? "0" : _ad_sizebreadth;
		}
	}
	public string AD_Hight
	{
		set{ _ad_hight=value;}
        get{
		// Follows the same rule as AD_SizeBreadth: "" reads as "0", null stays null, and other
		// text is returned unchanged.
		return _ad_hight == string.Empty ? "0" : _ad_hight;
		}
	}
	public string AD_LinkAddress
	{
		set{ _ad_linkaddress=value;}
		get{return _ad_linkaddress;}
	}
	public string AD_Hint
	{
		set{ _ad_hint=value;}
		get{return _ad_hint;}
	}
	public int? AD_BackgorTarget
	{
		set{ _ad_backgortarget=value;}
		get{return _ad_backgortarget;}
	}
	public string AD_Advertisecont
	{
		set{ _ad_advertisecont=value;}
		get{return _ad_advertisecont;}
	}
	public int? AD_BrowseCount
	{
		set{ _ad_browsecount=value;}
		get{return _ad_browsecount;}
	}
	public int? AD_ClickCount
	{
		set{ _ad_clickcount=value;}
		get{return _ad_clickcount;}
	}
	public int? AD_lx
	{
		set{ _ad_lx=value;}
		get{return _ad_lx;}
	}
	#endregion Model

    #region 构造函数
    public AdvertiseManage(DataRow row)//行数据
    {
        LoadFromRow(row);
    }
    /// <summary>
    /// The DataSet must contain at least one table, or Tables[0] throws. With zero rows the object
    /// stays as the default constructor leaves it, and any rows after the first are ignored.
    /// </summary>
    public AdvertiseManage(DataSet ds)//数据集
    {
        if (ds.Tables[0].Rows.Count == 0) return;
        LoadFromRow(ds.Tables[0].Rows[0]);
    }
    #endregion

    #region 辅助方法
    public void LoadFromRow(DataRow row)
    {
        // A DBNull column is skipped rather than assigned, so on an instance that already holds
        // data it keeps its earlier value instead of being cleared. Every column named here, and
        // PersistStatus, must exist in the row's table or the indexer throws.
        if (!row["AD_ID"].Equals(System.DBNull.Value))
        AD_ID = Convert.ToInt32(row["AD_ID"]);
        if (!row["AD_Name"].Equals(System.DBNull.Value))
        AD_Name = Convert.ToString(row["AD_Name"]);
        if (!row["AD_Power"].Equals(System.DBNull.Value))
        AD_Power = Convert.ToInt32(row["AD_Power"]);
        if (!row["AD_StatBrowse"].Equals(System.DBNull.Value))
        AD_StatBrowse = Convert.ToInt32(row["AD_StatBrowse"]);
        if (!row["AD_StatClick"].Equals(System.DBNull.Value))
        AD_StatClick = Convert.ToInt32(row["AD_StatClick"]);
        if (!row["AD_OverdueTime"].Equals(System.DBNull.Value))
        AD_OverdueTime = Convert.ToDateTime(row["AD_OverdueTime"]);
        if (!row["AD_Examine"].Equals(System.DBNull.Value))
        AD_Examine = Convert.ToInt32(row["AD_Examine"]);
        if (!row["AD_UpspreadAdd"].Equals(System.DBNull.Value))
        AD_UpspreadAdd = Convert.ToString(row["AD_UpspreadAdd"]);
        if (!row["AD_SizeBreadth"].Equals(System.DBNull.Value))
        AD_SizeBreadth = Convert.ToString(row["AD_SizeBreadth"]);
        if (!row["AD_Hight"].Equals(System.DBNull.Value))
        AD_Hight = Convert.ToString(row["AD_Hight"]);
        if (!row["AD_LinkAddress"].Equals(System.DBNull.Value))
        AD_LinkAddress = Convert.ToString(row["AD_LinkAddress"]);
        if (!row["AD_Hint"].Equals(System.DBNull.Value))
        AD_Hint = Convert.ToString(row["AD_Hint"]);
        if (!row["AD_BackgorTarget"].Equals(System.DBNull.Value))
        AD_BackgorTarget = Convert.ToInt32(row["AD_BackgorTarget"]);
        if (!row["AD_Advertisecont"].Equals(System.DBNull.Value))
        AD_Advertisecont = Convert.ToString(row["AD_Advertisecont"]);
        if (!row["AD_BrowseCount"].Equals(System.DBNull.Value))
        AD_BrowseCount = Convert.ToInt32(row["AD_BrowseCount"]);
        if (!row["AD_ClickCount"].Equals(System.DBNull.Value))
        AD_ClickCount = Convert.ToInt32(row["AD_ClickCount"]);
        if (!row["AD_lx"].Equals(System.DBNull.Value))
        AD_lx = Convert.ToInt32(row["AD_lx"]);
        // Read last and without a DBNull check. The boxed value must be EnumPersistStatus itself
        // or exactly its underlying integer type, otherwise the unboxing cast throws.
        PersistStatus = (EnumPersistStatus)row["PersistStatus"];
    }
    #endregion //辅助方法
    /// <summary>
    /// 将实体写入到指定的DataRow中
    /// </summary>
    /// <param name="newRow"></param>
    public void FillDataRow(DataRow newRow)
    {
        // The target row must have every one of these columns. AD_ID is a plain int, so an
        // instance never loaded writes 0.
        newRow["PersistStatus"] = PersistStatus;
        newRow["AD_ID"] = AD_ID;
        newRow["AD_Name"] = AD_Name;
        // Boxing a null int? gives null, so the ?? stores DBNull.Value. For example, AD_Power null
        // is written as DBNull and AD_Power 5 is written as 5.
        newRow["AD_Power"] = (object)AD_Power ?? DBNull.Value;
        newRow["AD_StatBrowse"] = (object)AD_StatBrowse ?? DBNull.Value;
        newRow["AD_StatClick"] = (object)AD_StatClick ?? DBNull.Value;
        newRow["AD_OverdueTime"] = (object)AD_OverdueTime ?? DBNull.Value;
        newRow["AD_Examine"] = (object)AD_Examine ?? DBNull.Value;
        // String properties are assigned as they stand, with no null-to-DBNull mapping.
        newRow["AD_UpspreadAdd"] = AD_UpspreadAdd;
        // This goes through the getter, so an empty width (and, on the next line, an empty height)
        // is written as "0", not as an empty string.
        newRow["AD_SizeBreadth"] = AD_SizeBreadth;
        newRow["AD_Hight"] = AD_Hight;
        newRow["AD_LinkAddress"] = AD_LinkAddress;
        newRow["AD_Hint"] = AD_Hint;
        newRow["AD_BackgorTarget"] = (object)AD_BackgorTarget ?? DBNull.Value;
        newRow["AD_Advertisecont"] = AD_Advertisecont;
        newRow["AD_BrowseCount"] = (object)AD_BrowseCount ?? DBNull.Value;
        newRow["AD_ClickCount"] = (object)AD_ClickCount ?? DBNull.Value;
        newRow["AD_lx"] = (object)AD_lx ?? DBNull.Value;
    }
}
}
