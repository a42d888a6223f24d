/*
 * Holds mail server settings: SMTP server, port kept as a string, sender address and password,
 * keyed by an integer ID. It copies them to and from a DataRow. Both data constructors funnel into
 * LoadFromRow, and FillDataRow writes the same six columns, PersistStatus included.
 */
using System;

namespace PelneLor.Model
{
    /// <summary>
    /// 邮箱设置Model
    /// </summary>
    public class MailEstablish : ModelBase
    {

        public MailEstablish()
        { }

        #region Model
        private int _ms_id;
        private string _ms_serversmtp;
        /// <summary>
        /// The port is text, so a value like "25" is stored and returned as the string "25" with no
        /// numeric check here.
        /// </summary>
        private string _ms_port;
        private string _ms_email;
        private string _ms_pwd;

        public string Ms_pwd
        {
            get { return _ms_pwd; }
            set { _ms_pwd = value; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int MS_ID
        {
            set { _ms_id = value; }
            get { return _ms_id; }
        }
        /// <summary>
        /// 服务器
        /// </summary>
        public string Ms_ServerSmtp
        {
            set { _ms_serversmtp = value; }
            get { return _ms_serversmtp; }
        }
        /// <summary>
        /// 端口
        /// </summary>
        public string Ms_Port
        {
            set { _ms_port = value; }
            get { return _ms_port; }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Ms_Email
        {
            set { _ms_email = value; }
            get { return _ms_email; }
        }

        #endregion Model

        public MailEstablish(System.Data.DataRow row)
        {
            this.LoadFromRow(row);
        }

        public MailEstablish(System.Data.DataSet ds)
        {
            // Only the first row of the first table is read. An empty table leaves all properties
            // at their defaults, and a DataSet with no tables throws on Tables[0].
            if (ds.Tables[0].Rows.Count == 0)
                return;

            this.LoadFromRow(ds.Tables[0].Rows[0]);
        }

        public void LoadFromRow(System.Data.DataRow row)
        {
            if (!row["MS_ID"].Equals(DBNull.Value))
            {
                MS_ID = Convert.ToInt32(row["MS_ID"]);
            }
            if (!row["Ms_ServerSmtp"].Equals(DBNull.Value))
            {
                Ms_ServerSmtp = Convert.ToString(row["Ms_ServerSmtp"]);
            }
            if (!row["Ms_Port"].Equals(DBNull.Value))
            {
                Ms_Port = Convert.ToString(row["Ms_Port"]);
            }
            if (!row["Ms_Email"].Equals(DBNull.Value))
            {
                Ms_Email = Convert.ToString(row["Ms_Email"]);
            }
            // The password is read from the column named MS_Pwd, the same name FillDataRow writes.
            if (!row["MS_Pwd"].Equals(DBNull.Value))
            {
                Ms_pwd = Convert.ToString(row["MS_Pwd"]);
            }
            // This is an unboxing cast, so a DBNull PersistStatus throws.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }


        public void FillDataRow(System.Data.DataRow newRow)
        {
            newRow["PersistStatus"] = PersistStatus;
            newRow["MS_ID"] = MS_ID;
            newRow["Ms_ServerSmtp"] = Ms_ServerSmtp;
            newRow["Ms_Port"] = Ms_Port;
            newRow["Ms_Email"] = Ms_Email;
            newRow["MS_Pwd"] = Ms_pwd;
        }
    }
}
