/*
 * Holds a member's profile, contact, identity, work and account-balance data as plain properties,
 * grouped into regions of fields followed by matching properties. The DataRow constructor hands
 * the row to LoadFromDataRow, which reads every column by name and converts it through its
 * ToString text. String columns are copied as that text, while numeric and date columns are parsed
 * only when the text is non-empty. Unlike the other models it does not derive from ModelBase and
 * carries no persist status. Province, City, Borough and PeriodOfValidity sit in the account
 * region, but their backing fields are declared among the constructors.
 */
namespace PelneLor.Model
{

    using System;
    using System.Data;


    /// <summary>
    /// MemberInfo 的摘要说明
    /// </summary>
    public class MemberInfo
    {
        #region 基础信息分类
        /// <summary>
        /// Numeric and date fields are nullable and start null, meaning no value was loaded.
        /// LoadFromDataRow leaves them null when the column text is empty, which is what
        /// DBNull.Value.ToString() yields.
        /// </summary>
        private int? _uid;
        private int? _ugroupid;
        private int? _uprivacysettings;
        /// <summary>
        /// String fields start as string.Empty rather than null. LoadFromDataRow assigns them the
        /// column text, which for DBNull is an empty string.
        /// </summary>
        private string _uphotoaddr = string.Empty;
        private int? _uphotoh;
        private int? _uphotow;
        private string _uidiograph = string.Empty;
        #endregion


        #region  联系信息分类
        /// <summary>
        /// The contact fields are all strings, copied from same-named columns with no trimming or
        /// validation.
        /// </summary>
        private string _ctruename = string.Empty;
        private string _cprefixal = string.Empty;
        private string _caddrinfo = string.Empty;
        private string _cofficephone = string.Empty;
        private string _chomephone = string.Empty;
        private string _cmobilephone = string.Empty;
        private string _cfaxnumber = string.Empty;
        private string _cphsnumber = string.Empty;
        private string _cpersonindex = string.Empty;
        private string _cqqnumber = string.Empty;
        private string _cmsnnumber = string.Empty;
        private string _cicqnumber = string.Empty;
        private string _cucnumber = string.Empty;
        #endregion

        #region  身份信息分类
        /// <summary>
        /// Only the birthday, sex and marriage fields are typed. The remaining identity fields,
        /// including the monthly income, are kept as text.
        /// </summary>
        private DateTime? _pbirthday;
        private string _ppaperstype = string.Empty;
        private string _ppapersnumber = string.Empty;
        private string _pah = string.Empty;
        private string _pnation = string.Empty;
        private int? _psex;
        private int? _pmarriage;
        private string _peb = string.Empty;
        private string _pnos = string.Empty;
        private string _plah = string.Empty;
        private string _pcah = string.Empty;
        private string _peal = string.Empty;
        private string _ppah = string.Empty;
        private string _paah = string.Empty;
        private string _pmonthlyincome = string.Empty;
        private string _pfamilyinfo = string.Empty;
        #endregion


        #region 工作信息分类
        private string _dincname = string.Empty;
        private string _ddepartment = string.Empty;
        private string _dposition = string.Empty;
        private string _doperation = string.Empty;
        private string _dincaddr = string.Empty;
        #endregion

        #region 结算信息分类
        /// <summary>
        /// Balances and totals are nullable decimals or ints. A row with an empty value leaves null
        /// here, which is distinct from zero.
        /// </summary>
        private decimal? _fsurpluscapital;
        private decimal? _fusablestamps;
        /// <summary>
        /// Points are held as a nullable int and parsed with int.Parse, so fractional text cannot
        /// be loaded into it.
        /// </summary>
        private int? _fintegral;
        //购物消费金额
        private decimal? _fcostfund;
        //点卷消费
        private decimal? _fcoststamps;
        //积分消费
        private int? _fcostintegral;
        //最后的一次签到时间
        private DateTime? _flastsigntime;
        //最后的一次签到IP
        private string _flastsignip = string.Empty;
        //个人会员开通的时间
        private DateTime? _fregistertime;
        //签到统计，统计用户的签到次数
        private int? _fsignintimes;
        /// <summary>
        /// Nullable int read with int.Parse, so the column text must be a plain integer.
        /// </summary>
        private int? _fmemberstate;
        private string _fnote = string.Empty;
        private int? _fdelnotescalar;
        private int? _fleavedays;
        #endregion

        #region 附加信息
        /// <summary>
        /// Declared in its own region, but its property post sits among the basic properties and is
        /// loaded right after uGroupId.
        /// </summary>
        private string _post = string.Empty;
        #endregion

        #region 基础信息分类
        /// <summary>
        /// Every property below passes straight through to its field with no validation; setters
        /// accept null for strings and nullable values alike.
        /// </summary>
        public int? Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        public int? uGroupId
        {
            get { return _ugroupid; }
            set { _ugroupid = value; }
        }

        public string post
        {
            get { return _post; }
            set { _post = value; }
        }
        public int? uPrivacySettings
        {
            get { return _uprivacysettings; }
            set { _uprivacysettings = value; }
        }
        public string uPhotoAddr
        {
            get { return _uphotoaddr; }
            set { _uphotoaddr = value; }
        }

        public int? uPhotoH
        {
            get { return _uphotoh; }
            set { _uphotoh = value; }
        }
        public int? uPhotoW
        {
            get { return _uphotow; }
            set { _uphotow = value; }
        }
        public string uIdiograph
        {
            get { return _uidiograph; }
            set { _uidiograph = value; }
        }

        #endregion


        #region 联系信息分类
        /// <summary>
        /// Each contact property is filled from the column of the same name in LoadFromDataRow.
        /// </summary>
        public string cTrueName
        {
            get { return _ctruename; }
            set { _ctruename = value; }
        }
        public string cPrefixal
        {
            get { return _cprefixal; }
            set { _cprefixal = value; }
        }
        public string cAddrInfo
        {
            get { return _caddrinfo; }
            set { _caddrinfo = value; }
        }
        public string cOfficePhone
        {
            get { return _cofficephone; }
            set { _cofficephone = value; }
        }
        public string cHomePhone
        {
            get { return _chomephone; }
            set { _chomephone = value; }

        }

        public string cMobilePhone
        {
            get { return _cmobilephone; }
            set { _cmobilephone = value; }
        }

        public string cFaxNumber
        {
            get { return _cfaxnumber; }
            set { _cfaxnumber = value; }
        }
        public string cPHSNumber
        {
            get { return _cphsnumber; }
            set { _cphsnumber = value; }
        }
        public string cPersonIndex
        {
            get { return _cpersonindex; }
            set { _cpersonindex = value; }
        }
        public string cQQNumber
        {
            get { return _cqqnumber; }
            set { _cqqnumber = value; }
        }
        public string cMSNNumber
        {
            get { return _cmsnnumber; }
            set { _cmsnnumber = value; }
        }
        public string cICQNumber
        {
            get { return _cicqnumber; }
            set { _cicqnumber = value; }
        }
        public string cUCNumber
        {
            get { return _cucnumber; }
            set { _cucnumber = value; }
        }
        #endregion


        #region 身份信息分类
        /// <summary>
        /// Nullable date, parsed with DateTime.Parse from the column's current-culture text.
        /// </summary>
        public DateTime? pBirthday
        {
            get { return _pbirthday; }
            set { _pbirthday = value; }
        }
        public string pPapersType
        {
            get { return _ppaperstype; }
            set { _ppaperstype = value; }
        }
        public string pPapersNumber
        {
            get { return _ppapersnumber; }
            set { _ppapersnumber = value; }
        }
        public string pAH
        {
            get { return _pah; }
            set { _pah = value; }
        }
        public string pNation
        {
            get { return _pnation; }
            set { _pnation = value; }
        }
        public int? pSex
        {
            get { return _psex; }
            set { _psex = value; }
        }
        public int? pMarriage
        {
            get { return _pmarriage; }
            set { _pmarriage = value; }
        }
        public string pEB
        {
            get { return _peb; }
            set { _peb = value; }
        }
        public string pNos
        {
            get { return _pnos; }
            set { _pnos = value; }
        }
        public string pLaH
        {
            get { return _plah; }
            set { _plah = value; }
        }
        public string pCaH
        {
            get { return _pcah; }
            set { _pcah = value; }
        }
        public string pEaL
        {
            get { return _peal; }
            set { _peal = value; }
        }
        public string pPaH
        {
            get { return _ppah; }
            set { _ppah = value; }
        }
        public string pAaH
        {
            get { return _paah; }
            set { _paah = value; }
        }
        public string pMonthlyIncome
        {
            get { return _pmonthlyincome; }
            set { _pmonthlyincome = value; }
        }
        public string pFamilyInfo
        {
            get { return _pfamilyinfo; }
            set { _pfamilyinfo = value; }
        }
        #endregion


        #region 工作信息分类
        public string dIncName
        {
            get { return _dincname; }
            set { _dincname = value; }
        }
        public string dDepartment
        {
            get { return _ddepartment; }
            set { _ddepartment = value; }
        }
        public string dPosition
        {
            get { return _dposition; }
            set { _dposition = value; }
        }
        public string dOperation
        {
            get { return _doperation; }
            set { _doperation = value; }
        }
        public string dIncAddr
        {
            get { return _dincaddr; }
            set { _dincaddr = value; }
        }
        #endregion

        #region 结算信息分类
        /// <summary>
        /// Parsed with decimal.Parse from the cell's text; for example, 1234.50 comes back as
        /// 1234.50 when the same culture formats and parses it.
        /// </summary>
        public decimal? fSurplusCapital
        {
            get { return _fsurpluscapital; }
            set { _fsurpluscapital = value; }
        }

        public decimal? fUsableStamps
        {
            get { return _fusablestamps; }
            set { _fusablestamps = value; }
        }

        public int? fIntegral
        {
            get { return _fintegral; }
            set { _fintegral = value; }
        }

        public decimal? fCostFund
        {
            get { return _fcostfund; }
            set { _fcostfund = value; }
        }
        public decimal? fCostStamps
        {
            get { return _fcoststamps; }
            set { _fcoststamps = value; }
        }
        public int? fCostIntegral
        {
            get { return _fcostintegral; }
            set { _fcostintegral = value; }
        }
        public DateTime? fLastSignTime
        {
            get { return _flastsigntime; }
            set { _flastsigntime = value; }
        }
        public string fLastSignIP
        {
            get { return _flastsignip; }
            set { _flastsignip = value; }
        }
        public DateTime? fRegisterTime
        {
            get { return _fregistertime; }
            set { _fregistertime = value; }
        }
        public int? fSignInTimes
        {
            get { return _fsignintimes; }
            set { _fsignintimes = value; }
        }
        public int? fMemberState
        {
            get { return _fmemberstate; }
            set { _fmemberstate = value; }
        }
        public string fNote
        {
            get { return _fnote; }
            set { _fnote = value; }
        }
        public int? fDelNoteScalar
        {
            get { return _fdelnotescalar; }
            set { _fdelnotescalar = value; }
        }
        public int? fLeaveDays
        {
            get { return _fleavedays; }
            set { _fleavedays = value; }
        }
        /// <summary>
        /// Province, City and Borough are plain strings loaded without an empty check, so a DBNull
        /// cell reads as an empty string.
        /// </summary>
        public string Province
        {
            get { return province; }
            set { province = value; }
        }
        public string City
        {
            get { return city; }
            set { city = value; }
        }
        public string Borough
        {
            get { return borough; }
            set { borough = value; }
        }
        /// <summary>
        /// The one value loaded inside a try block. If the column is missing, DBNull or not
        /// convertible, the property keeps its previous value.
        /// </summary>
        public DateTime? PeriodOfValidity
        {
            get { return periodOfValidity; }
            set { periodOfValidity = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves every field at its initializer: strings empty, nullable values null.
        /// </summary>
        public MemberInfo()
        {
        }

        /// <summary>
        /// Field initializers run before any constructor body regardless of where they are
        /// declared, so these four are set even though they follow the properties that use them.
        /// </summary>
        private string province = string.Empty;
        private string city = string.Empty;
        private string borough = string.Empty;
        private DateTime? periodOfValidity;


        /// <summary>
        /// Initializes a new instance of the <see cref="MemberInfo"/> class.
        /// </summary>
        /// <param name="dRow">The d row.</param>
        public MemberInfo(DataRow dRow)
        {
            // Loads every column at once. Any parse or missing-column error propagates out of the
            // constructor, except for PeriodOfValidity.
            this.LoadFromDataRow(dRow);
        }
        #endregion

        /// <summary>
        /// Public, so it can refill an existing instance. In that case string fields are
        /// overwritten, but nullable fields whose column text is empty keep their old values
        /// instead of resetting to null. Columns are read by name, and a missing column throws
        /// ArgumentException for every column outside the final try block. An exception partway
        /// through leaves the fields assigned before it in place.
        /// </summary>
        public void LoadFromDataRow(DataRow dRow)
        {
            // Empty text means DBNull or an empty string, and skips the assignment. Non-empty text
            // must parse as an integer in the current culture: "12" gives 12, while "12.0" throws
            // FormatException.
            if (dRow["uGroupId"].ToString() != "")
                this.uGroupId = int.Parse(dRow["uGroupId"].ToString());
            // Assigned without a check, so a DBNull post becomes an empty string.
            this.post = dRow["post"].ToString();
            if (dRow["UID"].ToString() != "")
                this.Uid = int.Parse(dRow["UID"].ToString());

            if (dRow["uPrivacySettings"].ToString() != "")
                this.uPrivacySettings = int.Parse(dRow["uPrivacySettings"].ToString());

            this.uPhotoAddr = dRow["uPhotoAddr"].ToString();

            if (dRow["uPhotoH"].ToString() != "")
                this.uPhotoH = int.Parse(dRow["uPhotoH"].ToString());

            if (dRow["uPhotoW"].ToString() != "")
                this.uPhotoW = int.Parse(dRow["uPhotoW"].ToString());

            this.uIdiograph = dRow["uIdiograph"].ToString();

            this.cTrueName = dRow["cTrueName"].ToString();
            this.cPrefixal = dRow["cPrefixal"].ToString();
            this.cAddrInfo = dRow["cAddrInfo"].ToString();
            this.cOfficePhone = dRow["cOfficePhone"].ToString();
            this.cHomePhone = dRow["cHomePhone"].ToString();
            this.cMobilePhone = dRow["cMobilePhone"].ToString();
            this.cFaxNumber = dRow["cFaxNumber"].ToString();
            this.cPHSNumber = dRow["cPHSNumber"].ToString();
            this.cPersonIndex = dRow["cPersonIndex"].ToString();
            this.cQQNumber = dRow["cQQNumber"].ToString();
            this.cMSNNumber = dRow["cMSNNumber"].ToString();
            this.cICQNumber = dRow["cICQNumber"].ToString();
            this.cUCNumber = dRow["cUCNumber"].ToString();

            // If the cell holds a DateTime, its default text form keeps the time to the second but
            // drops fractions, so 08:30:15.250 comes back as 08:30:15.
            if (dRow["pBirthday"].ToString() != "")
                this.pBirthday = DateTime.Parse(dRow["pBirthday"].ToString());
            this.pPapersType = dRow["pPapersType"].ToString();
            this.pPapersNumber = dRow["pPapersNumber"].ToString();
            this.pAH = dRow["pAH"].ToString();
            this.pNation = dRow["pNation"].ToString();

            if (dRow["pSex"].ToString() != "")
                this.pSex = int.Parse(dRow["pSex"].ToString());

            if (dRow["pMarriage"].ToString() != "")
                this.pMarriage = int.Parse(dRow["pMarriage"].ToString());

            this.pEB = dRow["pEB"].ToString();
            this.pNos = dRow["pNos"].ToString();
            this.pLaH = dRow["pLaH"].ToString();
            this.pCaH = dRow["pCaH"].ToString();
            this.pEaL = dRow["pEaL"].ToString();
            this.pPaH = dRow["pPaH"].ToString();
            this.pAaH = dRow["pAaH"].ToString();
            this.pMonthlyIncome = dRow["pMonthlyIncome"].ToString();
            this.pFamilyInfo = dRow["pFamilyInfo"].ToString();

            this.dIncName = dRow["dIncName"].ToString();
            this.dDepartment = dRow["dDepartment"].ToString();
            this.dPosition = dRow["dPosition"].ToString();
            this.dOperation = dRow["dOperation"].ToString();
            this.dIncAddr = dRow["dIncAddr"].ToString();

            // Parsed with decimal.Parse. For a decimal cell the text keeps its scale, so 100.50
            // parses back to 100.50.
            if (dRow["fSurplusCapital"].ToString() != "")
                this.fSurplusCapital = decimal.Parse(dRow["fSurplusCapital"].ToString());

            if (dRow["fUsableStamps"].ToString() != "")
                this.fUsableStamps = decimal.Parse(dRow["fUsableStamps"].ToString());

            // int.Parse rejects text with a decimal part, so this column's text must be a whole
            // number.
            if (dRow["fIntegral"].ToString() != "")
                this.fIntegral = int.Parse(dRow["fIntegral"].ToString());

            if (dRow["fCostFund"].ToString() != "")
                this.fCostFund = decimal.Parse(dRow["fCostFund"].ToString());

            if (dRow["fCostStamps"].ToString() != "")
                this.fCostStamps = decimal.Parse(dRow["fCostStamps"].ToString());

            if (dRow["fCostIntegral"].ToString() != "")
                this.fCostIntegral = int.Parse(dRow["fCostIntegral"].ToString());

            // The same text round trip as pBirthday applies to the last sign-in time and the
            // registration time.
            if (dRow["fLastSignTime"].ToString() != "")
                this.fLastSignTime = DateTime.Parse(dRow["fLastSignTime"].ToString());
            this.fLastSignIP = dRow["fLastSignIP"].ToString();

            if (dRow["fRegisterTime"].ToString() != "")
                this.fRegisterTime = DateTime.Parse(dRow["fRegisterTime"].ToString());

            if (dRow["fSignInTimes"].ToString() != "")
                this.fSignInTimes = int.Parse(dRow["fSignInTimes"].ToString());

            if (dRow["fMemberState"].ToString() != "")
                this.fMemberState = int.Parse(dRow["fMemberState"].ToString());
            this.fNote = dRow["fNote"].ToString();

            if (dRow["fDelNoteScalar"].ToString() != "")
                this.fDelNoteScalar = int.Parse(dRow["fDelNoteScalar"].ToString());
            if (dRow["fLeaveDays"].ToString() != "")
                this.fLeaveDays = int.Parse(dRow["fLeaveDays"].ToString());

            // The location strings are copied as text; a DBNull cell becomes an empty string.
            this.Province = dRow["Province"].ToString();
            this.City = dRow["City"].ToString();
            this.Borough = dRow["Borough"].ToString();
            // The only guarded read. A missing PeriodOfValidity column, a DBNull value
            // (Convert.ToDateTime throws InvalidCastException for it) or unconvertible text is
            // swallowed. The property is then left unchanged, which is null on a fresh instance.
            try
            {
                // Converts the cell object directly rather than its text, so a DateTime cell keeps
                // its full precision, unlike the parsed dates above.
                this.PeriodOfValidity = System.Convert.ToDateTime(dRow["PeriodOfValidity"]);
            }
            catch { }
        }
    }
}
