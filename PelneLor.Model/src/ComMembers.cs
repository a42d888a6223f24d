/*
 * Holds a company member's details, filled from a DataRow. LoadFromRow copies each non-DBNull
 * column into its property and finally sets PersistStatus from the row; this class has no mapping
 * back to a row. Several string fields start as string.Empty and the integral starts at 0. When
 * their columns are DBNull, callers therefore see those defaults rather than null.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class ComMembers : ModelBase
    {
        #region 想关模型
        /// <summary>
        /// Plain int, so a DBNull UID column leaves 0, which cannot be told apart from a stored 0;
        /// comType behaves the same way.
        /// </summary>
        private int uID;
        private string comName;
        private string charterPic;
        private int comType;
        /// <summary>
        /// Starts as string.Empty instead of null, and LoadFromRow leaves it so when the column is
        /// DBNull. The same holds for certificateOrgan, comFax, comWebsite and province.
        /// </summary>
        private string admissionNumber = string.Empty;
        private string corporationPic;
        private string certificateOrgan = string.Empty;
        private string idCard;
        private string taxNo;
        private string comAddress;
        private string comPost;
        private string comPrincipal;
        private string comTel;
        private string comFax = string.Empty;
        private string comEmail;
        private string comWebsite = string.Empty;
        /// <summary>
        /// Defaults to 0, not null. A DBNull ComIntegral column therefore reads back as 0 even
        /// though the property type is nullable.
        /// </summary>
        private int? comIntegral =0;
        /// <summary>
        /// Has no initializer, unlike comIntegral: a DBNull MoneyBalance or ConsumeMoney column
        /// leaves these two null.
        /// </summary>
        private decimal? moneyBalance;
        private decimal? consumeMoney;
        private string province = string.Empty;

        /// <summary>
        /// Only the string.Empty and 0 initializers above are set; every other string is null and
        /// every other number is 0 or null.
        /// </summary>
        public ComMembers() { }

        /// <summary>
        ///  构造方法
        /// </summary>
        /// <param name="row"></param>
        public ComMembers(DataRow row)
        {
            // Field initializers run before this call, so any column found DBNull falls back to
            // those defaults.
            LoadFromRow(row);
        }

        /// <summary>
        /// 编号
        /// </summary>
        public int UID
        {
            set { uID = value; }
            get { return uID; }
        }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string ComName
        {
            set { comName = value; }
            get { return comName; }
        }
        /// <summary>
        /// 营业执照
        /// </summary>
        public string CharterPic
        {
            set { charterPic = value; }
            get { return charterPic; }
        }
        /// <summary>
        /// 公司类型
        /// </summary>
        public int ComType
        {
            set { comType = value; }
            get { return comType; }
        }
        /// <summary>
        /// 工商管理登记证号
        /// </summary>
        public string AdmissionNumber
        {
            set { admissionNumber = value; }
            get { return admissionNumber; }
        }
        /// <summary>
        /// 组织机构代码证号
        /// </summary>
        public string CorporationPic
        {
            set { corporationPic = value; }
            get { return corporationPic; }
        }
        /// <summary>
        /// 机构类别
        /// </summary>
        public string CertificateOrgan
        {
            set { certificateOrgan = value; }
            get { return certificateOrgan; }
        }
        /// <summary>
        /// 法人身份证号
        /// </summary>
        public string IDCard
        {
            set { idCard = value; }
            get { return idCard; }
        }
        /// <summary>
        /// 税务登记证
        /// </summary>
        public string TaxNo
        {
            set { taxNo = value; }
            get { return taxNo; }
        }
        /// <summary>
        /// 公司地址
        /// </summary>
        public string ComAddress
        {
            set { comAddress = value; }
            get { return comAddress; }
        }
        /// <summary>
        /// 公司邮编
        /// </summary>
        public string ComPost
        {
            set { comPost = value; }
            get { return comPost; }
        }
        /// <summary>
        /// 安全法人
        /// </summary>
        public string ComPrincipal
        {
            set { comPrincipal = value; }
            get { return comPrincipal; }
        }
        /// <summary>
        /// 公司电话
        /// </summary>
        public string ComTel
        {
            set { comTel = value; }
            get { return comTel; }
        }
        /// <summary>
        /// 公司传真
        /// </summary>
        public string ComFax
        {
            set { comFax = value; }
            get { return comFax; }
        }
        /// <summary>
        /// 联系邮箱
        /// </summary>
        public string ComEmail
        {
            set { comEmail = value; }
            get { return comEmail; }
        }
        /// <summary>
        /// 公司网站
        /// </summary>
        public string ComWebsite
        {
            set { comWebsite = value; }
            get { return comWebsite; }
        }
        /// <summary>
        /// 积分
        /// </summary>
        public int? ComIntegral
        {
            set { comIntegral = value; }
            get { return comIntegral; }
        }
        /// <summary>
        /// 现金余额
        /// </summary>
        public decimal? MoneyBalance
        {
            set { moneyBalance = value; }
            get { return moneyBalance; }
        }
        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal? ConsumeMoney
        {
            set { consumeMoney = value; }
            get { return consumeMoney; }
        }
        /// <summary>
        /// 省份列表
        /// </summary>
        public string Province
        {
            set { province = value; }
            get { return province; }
        }

        /// <summary>
        /// 从行里加载数据
        /// </summary>
        /// <param name="row"></param>
        public void LoadFromRow(DataRow row)
        {
            // Each column named below must exist in the row's table or the indexer throws. DBNull
            // columns are skipped, so calling this public method again on a filled instance keeps
            // the earlier values for those columns.
            if (!row["UID"].Equals(System.DBNull.Value))
                UID = Convert.ToInt32(row["UID"]);
            if (!row["ComName"].Equals(System.DBNull.Value))
                ComName = Convert.ToString(row["ComName"]);
            if (!row["CharterPic"].Equals(System.DBNull.Value))
                CharterPic = Convert.ToString(row["CharterPic"]);
            if (!row["ComType"].Equals(System.DBNull.Value))
                ComType = Convert.ToInt32(row["ComType"]);
            if (!row["AdmissionNumber"].Equals(System.DBNull.Value))
                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]);
            if (!row["CorporationPic"].Equals(System.DBNull.Value))
                CorporationPic = Convert.ToString(row["CorporationPic"]);
            if (!row["CertificateOrgan"].Equals(System.DBNull.Value))
                CertificateOrgan = Convert.ToString(row["CertificateOrgan"]);
            if (!row["IDCard"].Equals(System.DBNull.Value))
                IDCard = Convert.ToString(row["IDCard"]);
            if (!row["TaxNo"].Equals(System.DBNull.Value))
                TaxNo = Convert.ToString(row["TaxNo"]);
            if (!row["ComAddress"].Equals(System.DBNull.Value))
                ComAddress = Convert.ToString(row["ComAddress"]);
            if (!row["ComPost"].Equals(System.DBNull.Value))
                ComPost = Convert.ToString(row["ComPost"]);
            if (!row["ComPrincipal"].Equals(System.DBNull.Value))
                ComPrincipal = Convert.ToString(row["ComPrincipal"]);
            if (!row["ComTel"].Equals(System.DBNull.Value))
                ComTel = Convert.ToString(row["ComTel"]);
            if (!row["ComFax"].Equals(System.DBNull.Value))
                ComFax = Convert.ToString(row["ComFax"]);
            if (!row["ComEmail"].Equals(System.DBNull.Value))
                ComEmail = Convert.ToString(row["ComEmail"]);
            if (!row["ComWebsite"].Equals(System.DBNull.Value))
                ComWebsite = Convert.ToString(row["ComWebsite"]);
            // Convert.ToInt32 accepts any numeric type or numeric text. A value outside the int
            // range throws OverflowException, and non-numeric text throws FormatException.
            if (!row["ComIntegral"].Equals(System.DBNull.Value))
                ComIntegral = Convert.ToInt32(row["ComIntegral"]);
            // Convert.ToDecimal keeps the stored scale; for example, a column value of 12.50
            // becomes 12.50m, not 12.5m.
            if (!row["MoneyBalance"].Equals(System.DBNull.Value))
                MoneyBalance = Convert.ToDecimal(row["MoneyBalance"]);
            if (!row["ConsumeMoney"].Equals(System.DBNull.Value))
                ConsumeMoney = Convert.ToDecimal(row["ConsumeMoney"]);
            if (!row["Province"].Equals(System.DBNull.Value))
                Province = Convert.ToString(row["Province"]);

            // Runs after all fields are set and has no DBNull check. The row must hold
            // EnumPersistStatus itself or exactly its underlying integer type, or the unboxing
            // cast throws.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
        #endregion
    }
}
