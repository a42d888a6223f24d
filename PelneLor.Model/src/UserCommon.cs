/*
 * Holds one user's login account: name, password, recovery question and answer, e-mail,
 * timestamps, activation state and IP. Its DataRow constructor calls LoadFromRow, which copies
 * each non-DBNull column through Convert and then sets the PersistStatus inherited from ModelBase.
 * Values whose column is DBNull keep their field initializers.
 */
using System;

namespace PelneLor.Model
{
    /// <summary>
    /// 用户基本表
    /// </summary>
    public class UserCommon : ModelBase
    {
        private int uID;

        /// <summary>
        /// 用户标识
        /// </summary>
        public int UID
        {
            get { return uID; }
            set { uID = value; }
        }
        /// <summary>
        /// Nullable, so a DBNull UserType stays null, distinct from any numeric type code.
        /// </summary>
        private int? userType;

        /// <summary>
        /// 用户类型(会员，总经销商，品牌经销商，区域经销商)
        /// </summary>
        public int? UserType
        {
            get { return userType; }
            set { userType = value; }
        }
        private string userName;

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        /// <summary>
        /// Held as a plain string, copied as-is from the PassWord column.
        /// </summary>
        private string passWord;

        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get { return passWord; }
            set { passWord = value; }
        }
        private string uQuestion;

        /// <summary>
        /// 提问
        /// </summary>
        public string UQuestion
        {
            get { return uQuestion; }
            set { uQuestion = value; }
        }
        private string uSolution;

        /// <summary>
        /// 回答
        /// </summary>
        public string USolution
        {
            get { return uSolution; }
            set { uSolution = value; }
        }
        private string uEmail;

        /// <summary>
        /// 电子邮件
        /// </summary>
        public string UEmail
        {
            get { return uEmail; }
            set { uEmail = value; }
        }
        /// <summary>
        /// Initialised to the local time at which the object is constructed. A new instance
        /// therefore carries a creation time before anything is set, and a row whose UCeateDate is
        /// DBNull keeps that construction time instead of null.
        /// </summary>
        private DateTime? uCeateDate = DateTime.Now;

        /// <summary>
        /// 建立时间
        /// </summary>
        public DateTime? UCeateDate
        {
            get { return uCeateDate; }
            set { uCeateDate = value; }
        }
        /// <summary>
        /// Has no initializer, unlike uCeateDate, so it stays null until set or loaded.
        /// </summary>
        private DateTime? uUpdate;

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime? UUpdate
        {
            get { return uUpdate; }
            set { uUpdate = value; }
        }
        /// <summary>
        /// Starts at 0, the not-activated value in the property comment, so a DBNull UState reads
        /// as not activated.
        /// </summary>
        private int uState = 0;

        /// <summary>
        /// 是否激活(1激活0未激活)
        /// </summary>
        public int UState
        {
            get { return uState; }
            set { uState = value; }
        }

        /// <summary>
        /// Starts empty while the other strings start null, so a DBNull UIP leaves it empty.
        /// </summary>
        private string _uIP = string.Empty;
        /// <summary>
        /// 用户IP
        /// </summary>
        public string UIP
        {
            get { return _uIP; }
            set { _uIP = value; }
        }




        #region 构造函数
        public UserCommon()
        { }
        /// <summary>
        ///  初始化对象
        /// </summary>
        /// <param name="row"></param>
        public UserCommon(System.Data.DataRow row)
        {
            this.LoadFromRow(row);
        }
        #endregion

        /// <summary>
        /// Public, so it can reload an existing instance; DBNull columns leave the current value
        /// rather than clearing it. Every named column must be present in the row, or DataRow
        /// throws ArgumentException. Values must also convert; for example, text such as "yes" in
        /// UState throws FormatException.
        /// </summary>
        public void LoadFromRow(System.Data.DataRow row)
        {
            if (!(row["UID"].Equals(System.DBNull.Value))) UID = Convert.ToInt32(row["UID"]);
            if (!(row["UserType"].Equals(System.DBNull.Value))) UserType = Convert.ToInt32(row["UserType"]);
            if (!(row["UserName"].Equals(System.DBNull.Value))) UserName = Convert.ToString(row["UserName"]);
            if (!(row["PassWord"].Equals(System.DBNull.Value))) PassWord = Convert.ToString(row["PassWord"]);
            if (!(row["UQuestion"].Equals(System.DBNull.Value))) UQuestion = Convert.ToString(row["UQuestion"]);
            if (!(row["USolution"].Equals(System.DBNull.Value))) USolution = Convert.ToString(row["USolution"]);
            if (!(row["UEmail"].Equals(System.DBNull.Value))) UEmail = Convert.ToString(row["UEmail"]);
            if (!(row["UCeateDate"].Equals(System.DBNull.Value))) UCeateDate = Convert.ToDateTime(row["UCeateDate"]);
            if (!(row["UUpdate"].Equals(System.DBNull.Value))) UUpdate = Convert.ToDateTime(row["UUpdate"]);
            if (!(row["UState"].Equals(System.DBNull.Value))) UState = Convert.ToInt32(row["UState"]);
            if (!(row["UIP"].Equals(System.DBNull.Value))) UIP = Convert.ToString(row["UIP"]);
            // Not checked for DBNull, so the row must carry a PersistStatus value the cast
            // accepts. Otherwise this throws after all the fields above have been set.
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
    }
}
