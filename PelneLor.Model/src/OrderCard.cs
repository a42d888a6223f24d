/*
 * Holds one card record as private fields behind get/set properties, filled by hand or from a
 * DataRow through LoadFromRow, which the DataRow constructor calls. The stored password passes
 * through a TryCode.SymmetricMethod instance on read: OCW_Password returns it run through EnCode,
 * and JOCW_Password returns it run through DeCode. Both setters store the given text unchanged in
 * one shared field. LoadFromRow reads every column without a guard, so a row missing any of them
 * throws out of the load. A value that will not convert also throws.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class OrderCard : ModelBase
    {
        /// <summary>
        /// A new instance is created for each OrderCard; only the two password getters below use
        /// it.
        /// </summary>
        TryCode.SymmetricMethod pw = new TryCode.SymmetricMethod();
        #region Model
        private int ocw_ID;
        private int? ocw_OCOrPro;
        private int? pro_ID;
        private int ocw_WhetherSale;
        private string ocw_Type;
        private string ocw_CardNumber;
        /// <summary>
        /// The single store for both password properties. LoadFromRow fills it through the
        /// OCW_Password setter, so it holds the column text exactly as read.
        /// </summary>
        private string ocw_Password;
        /// <summary>
        /// Nullable, so a DBNull face value leaves null rather than 0 on a new instance; the same
        /// holds for the other nullable fields.
        /// </summary>
        private decimal? ocw_FaceValue;
        private string ocw_Point;
        private string ocw_Unit;
        private DateTime? ocw_ExpirationDate;
        private string ocw_BusinessAgent;
        private DateTime? ocw_CreateDate;
        private DateTime? ocw_UpdateDate;
        private int ocw_Appearance;
        private decimal? ocw_Price;
        private int? ocw_WhetherRelease;
        private string ocw_UserName;
        private DateTime? ocw_FullMoneyDate;
        public OrderCard()
        { }

        public OrderCard(DataRow row)
        {
            LoadFromRow(row);
        }

        public int OCW_ID
        {
            set { ocw_ID = value; }
            get { return ocw_ID; }
        }
        /// <summary>
        /// null 网上预约 1线下预约
        /// </summary>
        public int? OCW_OCOrPro
        {
            set { ocw_OCOrPro = value; }
            get { return ocw_OCOrPro; }
        }
        public int? Pro_ID
        {
            set { pro_ID = value; }
            get { return pro_ID; }
        }
        public int OCW_WhetherSale
        {
            set { ocw_WhetherSale = value; }
            get { return ocw_WhetherSale; }
        }
        public string OCW_Type
        {
            set { ocw_Type = value; }
            get { return ocw_Type; }
        }
        public string OCW_CardNumber
        {
            set { ocw_CardNumber = value; }
            get { return ocw_CardNumber; }
        }
        /// <summary>
        /// The getter transforms the value but the setter does not reverse it. Reading this
        /// property and assigning the result back stores the EnCode output, not the original text,
        /// and the next read runs EnCode on that output.
        /// </summary>
        public string OCW_Password
        {
            get { return pw.EnCode(ocw_Password); }
            set { ocw_Password = value; }
        }
        /// <summary>
        /// Its setter writes the same field as OCW_Password, so setting either property changes
        /// what both of them return.
        /// </summary>
        public string JOCW_Password
        {
            get { return pw.DeCode(ocw_Password); }
            set { ocw_Password = value; }
        }
        public decimal? OCW_FaceValue
        {
            set { ocw_FaceValue = value; }
            get { return ocw_FaceValue; }
        }
        public string OCW_Point
        {
            set { ocw_Point = value; }
            get { return ocw_Point; }
        }
        public string OCW_Unit
        {
            set { ocw_Unit = value; }
            get { return ocw_Unit; }
        }
        public DateTime? OCW_ExpirationDate
        {
            set { ocw_ExpirationDate = value; }
            get { return ocw_ExpirationDate; }
        }
        public string OCW_BusinessAgent
        {
            set { ocw_BusinessAgent = value; }
            get { return ocw_BusinessAgent; }
        }
        public DateTime? OCW_CreateDate
        {
            set { ocw_CreateDate = value; }
            get { return ocw_CreateDate; }
        }
        public decimal? OCW_Price
        {
            set { ocw_Price = value; }
            get { return ocw_Price; }
        }
        public int? OCW_WhetherRelease
        {
            set { ocw_WhetherRelease = value; }
            get { return ocw_WhetherRelease; }
        }
        public int OCW_Appearance
        {
            set { ocw_Appearance = value; }
            get { return ocw_Appearance; }
        }
        public DateTime? OCW_UpdateDate
        {
            set { ocw_UpdateDate = value; }
            get { return ocw_UpdateDate; }
        }
        public string OCW_UserName
        {
            set { ocw_UserName = value; }
            get { return ocw_UserName; }
        }
        public DateTime? OCW_FullMoneyDate
        {
            set { ocw_FullMoneyDate = value; }
            get { return ocw_FullMoneyDate; }
        }
        #endregion Model

        /// <summary>
        /// It is protected, so outside code loads through the DataRow constructor. Columns are read
        /// in order, so a throw part way leaves earlier properties set and later ones at their
        /// previous values.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {

            if (!row["OCW_ID"].Equals(DBNull.Value))
                this.OCW_ID = Convert.ToInt32(row["OCW_ID"]);
            if (!row["OCW_OCOrPro"].Equals(DBNull.Value))
                this.OCW_OCOrPro = Convert.ToInt32(row["OCW_OCOrPro"]);
            if (!row["Pro_ID"].Equals(DBNull.Value))
                this.Pro_ID = Convert.ToInt32(row["Pro_ID"]);
            if (!row["OCW_WhetherSale"].Equals(DBNull.Value))
                this.OCW_WhetherSale = Convert.ToInt32(row["OCW_WhetherSale"]);
            if (!row["OCW_Type"].Equals(DBNull.Value))
                this.OCW_Type = Convert.ToString(row["OCW_Type"]);
            if (!row["OCW_CardNumber"].Equals(DBNull.Value))
                this.OCW_CardNumber = Convert.ToString(row["OCW_CardNumber"]);
            if (!row["OCW_Password"].Equals(DBNull.Value))
                this.OCW_Password = Convert.ToString(row["OCW_Password"]);
            // This goes through the value's string form. ToString and Decimal.Parse both use the
            // current culture, so a decimal column round-trips. A string column must already be in
            // that culture's number format, or Parse throws FormatException.
            if (!row["OCW_FaceValue"].Equals(DBNull.Value))
                this.OCW_FaceValue = Decimal.Parse(row["OCW_FaceValue"].ToString());
            // ToString is called first, so Convert.ToString receives a string; the result is the
            // same text as converting the boxed value directly.
            if (!row["OCW_Point"].Equals(DBNull.Value))
                this.OCW_Point = Convert.ToString(row["OCW_Point"].ToString());
            if (!row["OCW_Unit"].Equals(DBNull.Value))
                this.OCW_Unit = Convert.ToString(row["OCW_Unit"].ToString());
            if (!row["OCW_ExpirationDate"].Equals(DBNull.Value))
                this.OCW_ExpirationDate = Convert.ToDateTime(row["OCW_ExpirationDate"]);
            if (!row["OCW_BusinessAgent"].Equals(DBNull.Value))
                this.OCW_BusinessAgent = Convert.ToString(row["OCW_BusinessAgent"]);
            if (!row["OCW_CreateDate"].Equals(DBNull.Value))
                this.OCW_CreateDate = Convert.ToDateTime(row["OCW_CreateDate"]);
            if (!row["OCW_Appearance"].Equals(DBNull.Value))
                this.OCW_Appearance = Convert.ToInt32(row["OCW_Appearance"]);
            // Unlike the face value above, this converts the boxed value directly, so any numeric
            // column type is accepted without going through text.
            if (!row["OCW_Price"].Equals(DBNull.Value))
                this.OCW_Price = Convert.ToDecimal(row["OCW_Price"]);
            if (!row["OCW_WhetherRelease"].Equals(DBNull.Value))
                this.OCW_WhetherRelease = Convert.ToInt32(row["OCW_WhetherRelease"]);
            if (!row["OCW_UpdateDate"].Equals(DBNull.Value))
                this.OCW_UpdateDate = Convert.ToDateTime(row["OCW_UpdateDate"]);
            if (!row["OCW_UserName"].Equals(DBNull.Value))
                this.OCW_UserName = Convert.ToString(row["OCW_UserName"]);
            if (!row["OCW_FullMoneyDate"].Equals(DBNull.Value))
                this.OCW_FullMoneyDate = Convert.ToDateTime(row["OCW_FullMoneyDate"]);
            // This unboxing cast needs the enum or its underlying integer type. DBNull or a
            // missing column throws, unlike GarrenixEstablish, which ignores that failure.
            this.PersistStatus = (ModelBase.EnumPersistStatus)row["PersistStatus"];
        }
    }
}
