/*
 * Holds the invoice details of one order, keyed by OrderId, with nullable int codes for
 * InvoiceType, InvoicePerAndCom and InvoiceContent, plus the InvoiceRise, CompanyName,
 * TaxpayerNumber, RegionAddress, RegionTel, AccountBack and BackNumber strings. An instance is
 * either built empty and filled through its setters, or built from a DataRow, whose constructor
 * runs the protected LoadFromRow. That loader copies each column only when it is not DBNull, so
 * null columns leave the defaults in place. It then requires a PersistStatus column that it can
 * cast to EnumPersistStatus.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class OrderInvoice : ModelBase
    {
        private string orderId;
        private int? invoiceType;
        private string invoiceRise;
        private int? invoicePerAndCom;
        private string companyName;
        private string taxpayerNumber;
        private string regionAddress;
        /// <summary>
        /// Starts as an empty string, so RegionTel reads as "" rather than null on a new instance
        /// and after loading a row whose RegionTel is DBNull. Every other string field starts as
        /// null.
        /// </summary>
        private string regionTel = string.Empty;
        private string accountBack;
        private string backNumber;
        private int?
            invoiceContent;

        public OrderInvoice()
        {
        }

        /// <summary>
        /// Each column that LoadFromRow reads, PersistStatus included, must exist in the row's
        /// table, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public OrderInvoice(DataRow row)
        {
            LoadFromRow(row);
        }

        public string OrderId
        {
            set
            {
                this.orderId = value;
            }
            get
            {
                return this.orderId;
            }
        }

        public int? InvoiceType
        {
            set
            {
                this.invoiceType = value;
            }
            get
            {
                return this.invoiceType;
            }
        }

        public string InvoiceRise
        {
            set
            {
                this.invoiceRise = value;
            }
            get
            {
                return this.invoiceRise;
            }
        }

        public int? InvoicePerAndCom
        {
            set
            {
                this.invoicePerAndCom = value;
            }
            get
            {
                return this.invoicePerAndCom;
            }
        }

        public string CompanyName
        {
            set
            {
                this.companyName = value;
            }
            get
            {
                return this.companyName;
            }
        }

        public string TaxpayerNumber
        {
            set
            {
                this.taxpayerNumber = value;
            }
            get
            {
                return this.taxpayerNumber;
            }
        }

        public string RegionAddress
        {
            set
            {
                this.regionAddress = value;
            }
            get
            {
                return this.regionAddress;
            }
        }

        public string RegionTel
        {
            set
            {
                this.regionTel = value;
            }
            get
            {
                return this.regionTel;
            }
        }

        public string AccountBack
        {
            set
            {
                this.accountBack = value;
            }
            get
            {
                return this.accountBack;
            }
        }

        public string BackNumber
        {
            set
            {
                this.backNumber = value;
            }
            get
            {
                return this.backNumber;
            }
        }

        public int? InvoiceContent
        {
            get { return invoiceContent; }
            set { invoiceContent = value; }
        }

        /// <summary>
        /// Protected, so outside code loads a row only through the DataRow constructor, while
        /// subclasses may call it again on an existing instance. A second call overwrites only the
        /// properties whose columns are not DBNull.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {

            if (!row["OrderId"].Equals(DBNull.Value)) OrderId = Convert.ToString(row["OrderId"]);
            // Convert.ToInt32 rounds a fractional value to the nearest even integer, for example
            // 3.5 to 4 and 2.5 to 2, and throws FormatException for non-numeric text.
            if (!row["InvoiceType"].Equals(DBNull.Value)) InvoiceType = Convert.ToInt32(row["InvoiceType"]);
            if (!row["InvoiceRise"].Equals(DBNull.Value)) InvoiceRise = Convert.ToString(row["InvoiceRise"]);
            if (!row["InvoicePerAndCom"].Equals(DBNull.Value)) InvoicePerAndCom = Convert.ToInt32(row["InvoicePerAndCom"]);
            if (!row["CompanyName"].Equals(DBNull.Value)) CompanyName = Convert.ToString(row["CompanyName"]);
            if (!row["TaxpayerNumber"].Equals(DBNull.Value)) TaxpayerNumber = Convert.ToString(row["TaxpayerNumber"]);
            if (!row["RegionAddress"].Equals(DBNull.Value)) RegionAddress = Convert.ToString(row["RegionAddress"]);
            if (!row["RegionTel"].Equals(DBNull.Value)) RegionTel = Convert.ToString(row["RegionTel"]);
            if (!row["AccountBack"].Equals(DBNull.Value)) AccountBack = Convert.ToString(row["AccountBack"]);
            if (!row["BackNumber"].Equals(DBNull.Value)) BackNumber = Convert.ToString(row["BackNumber"]);
            if (!row["InvoiceContent"].Equals(DBNull.Value)) InvoiceContent = Convert.ToInt32(row["InvoiceContent"]);
            // Unboxed with no DBNull check, so a null or differently typed PersistStatus value
            // makes this cast throw InvalidCastException, after all other properties have already
            // been set.
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
    }
}
