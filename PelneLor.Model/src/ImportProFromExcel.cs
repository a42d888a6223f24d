/*
 * Carries one product row for import: its ID text, two numeric IDs, name, number, prices, weight,
 * quantities, producer and descriptions. The DataRow constructor passes the row to
 * LoadFromDataRow, which copies only the columns that are not DBNull and converts them with
 * Convert. Numeric properties are nullable and strings default to null. After loading, a null
 * property therefore means the column was empty.
 */
using System;
using System.Data;

/// <summary>
///ImportProFromExcel 的摘要说明
/// </summary>
public class ImportProFromExcel
{
    /// <summary>
    /// Leaves every property null.
    /// </summary>
    public ImportProFromExcel()
    {
    }

    public ImportProFromExcel(DataRow dRow)
    {
        LoadFromDataRow(dRow);
    }

    /// <summary>
    /// Each column is tested against DBNull.Value before it is converted, and a skipped column
    /// leaves its property null. For example, an empty ProWeight cell gives ProWeight == null
    /// rather than 0. Unlike models that go through ToString, the strings here stay null, not "",
    /// for empty cells.
    /// </summary>
    private void LoadFromDataRow(DataRow dRow)
    {
        if (!dRow["ProID"].Equals(DBNull.Value))
            ProID = dRow["ProID"].ToString();
        if (!dRow["ProPID"].Equals(DBNull.Value))
            ProPID = Convert.ToInt32( dRow["ProPID"]);
        if (!dRow["ProCID"].Equals(DBNull.Value))
            ProCID = Convert.ToInt32(dRow["ProCID"]);
        if (!dRow["ProName"].Equals(DBNull.Value))
            ProName = dRow["ProName"].ToString();
        if (!dRow["ProNum"].Equals(DBNull.Value))
            ProNum = dRow["ProNum"].ToString();
        if (!dRow["ProUID"].Equals(DBNull.Value))
            ProUID = Convert.ToInt32( dRow["ProUID"]);
        if (!dRow["ProShopPrice"].Equals(DBNull.Value))
            ProShopPrice = Convert.ToDecimal(dRow["ProShopPrice"]);
        if (!dRow["ProMarketPrice"].Equals(DBNull.Value))
            ProMarketPrice = Convert.ToDecimal(dRow["ProMarketPrice"]);
        if (!dRow["ProWeight"].Equals(DBNull.Value))
            ProWeight = Convert.ToDecimal(dRow["ProWeight"]);
        if (!dRow["ProScalar"].Equals(DBNull.Value))
            ProScalar = Convert.ToInt32( dRow["ProScalar"]);
        if (!dRow["ProMinScalar"].Equals(DBNull.Value))
            ProMinScalar = Convert.ToInt32( dRow["ProMinScalar"]);
        if (!dRow["ProProducer"].Equals(DBNull.Value))
            ProProducer = dRow["ProProducer"].ToString();
        if (!dRow["ProSimpleInfo"].Equals(DBNull.Value))
            ProSimpleInfo = dRow["ProSimpleInfo"].ToString();
        if (!dRow["ProInfo"].Equals(DBNull.Value))
            ProInfo = dRow["ProInfo"].ToString();
    }

    #region Property
    /// <summary>
    /// ProID is held as text, not a number, so the identifier is kept exactly as the row's ToString
    /// gave it.
    /// </summary>
    private string _ProID;
    public string ProID
    {
        get { return _ProID; }
        set { _ProID = value; }
    }

    private int? _ProCID;
    public int? ProCID
    {
        get { return _ProCID; }
        set { _ProCID = value; }
    }

    private int? _ProPID;
    public int? ProPID
    {
        get { return _ProPID; }
        set { _ProPID = value; }
    }

    private string _ProName;
    public string ProName
    {
        get { return _ProName; }
        set { _ProName = value; }
    }

    private string _ProNum;
    public string ProNum
    {
        get { return _ProNum; }
        set { _ProNum = value; }
    }

    private int? _ProUID;
    public int? ProUID
    {
        get { return _ProUID; }
        set { _ProUID = value; }
    }

    private decimal? _ProShopPrice;
    public decimal? ProShopPrice
    {
        get { return _ProShopPrice; }
        set { _ProShopPrice = value; }
    }

    private decimal? _ProMarketPrice;
    public decimal? ProMarketPrice
    {
        get { return _ProMarketPrice; }
        set { _ProMarketPrice = value; }
    }

    private decimal? _ProWeight;
    public decimal? ProWeight
    {
        get { return _ProWeight; }
        set { _ProWeight = value; }
    }

    private int? _ProScalar;
    public int? ProScalar
    {
        get { return _ProScalar; }
        set { _ProScalar = value; }
    }

    private int? _ProMinScalar;
    public int? ProMinScalar
    {
        get { return _ProMinScalar; }
        set { _ProMinScalar = value; }
    }

    private string _ProProducer;
    public string ProProducer
    {
        get { return _ProProducer; }
        set { _ProProducer = value; }
    }

    private string _ProSimpleInfo;
    public string ProSimpleInfo
    {
        get { return _ProSimpleInfo; }
        set { _ProSimpleInfo = value; }
    }

    private string _ProInfo;
    public string ProInfo
    {
        get { return _ProInfo; }
        set { _ProInfo = value; }
    }

    
    #endregion
}
