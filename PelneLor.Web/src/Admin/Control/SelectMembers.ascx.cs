/*
 * Holds the employee selected on the client. On every request it restores that selection in OnInit
 * from posted form fields named ClientID plus "Name", "Code" and "Depart". Setting UID or UCODE
 * loads the user through UserCommon.GetListByColumn by UID, which keeps _UID, _UCode and _UName in
 * step. UCODE carries the same UID as a string. The string properties return "" rather than null,
 * and ReadOnly lives in ViewState so it survives postbacks.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Control
{
    public class SelectMembers : System.Web.UI.UserControl
    {
        private string _width;
        public string width
        {
            get
            {
                if (_width == null)
                    return "";
                return _width;
            }
            set { _width = value; }
        }

        private string _onchange;
        public string onChange
        {
            get
            {
                if (_onchange == null)
                    return "";
                return _onchange;
            }
            set { _onchange = value; }
        }

        private string _UName;
        public string UName
        {
            get
            {
                if (_UName == null)
                    return "";
                return _UName;
            }
            set { _UName = value; }
        }
        /// <summary>
        /// -1 means nothing has been set; 0 means the selection was explicitly cleared through UID.
        /// </summary>
        private int _UID = -1;
        public int UID
        {
            get
            {
                return _UID;
            }
            set
            {
                // Any nonzero value, including negatives, triggers a lookup. For example, UID = 5
                // loads that user, sets _UName to their name and sets _UCode to "5". Index 0 is
                // read, so the user must exist.
                if (value != 0)
                {
                    UserCommon user = new UserCommon();
                    List<PelneLor.Model.UserCommon> lsUser = user.GetListByColumn("UID", value);
                    _UName = lsUser[0].UserName;
                    _UID = value;
                    _UCode = lsUser[0].UID.ToString();
                }
                else
                {
                    _UID = 0;
                    _UCode = String.Empty;
                }
            }
        }
        private string _UCode = string.Empty;
        public string UCODE
        {
            get
            {
                return _UCode;
            }
            set
            {
                // The lookup runs only for a non-empty value that differs from the current code,
                // which avoids a repeat query. An empty or null value stores only the code and
                // leaves _UID and _UName unchanged.
                if (value != string.Empty && value != null && value != _UCode)
                {
                    UserCommon user = new UserCommon();
                    List<PelneLor.Model.UserCommon> lsUser = user.GetListByColumn("UID", value);
                    _UName = lsUser[0].UserName;
                    _UID = Convert.ToInt32(lsUser[0].UID);
                }
                _UCode = value;
            }
        }

        private string _title = "选择员工";
        public string title
        {
            get
            {
                if (_title == null)
                    return "";
                return _title;
            }
            set { _title = value; }
        }

        /// <summary>
        /// Stays -1 unless a non-empty department value is posted.
        /// </summary>
        public int Depart = -1;

        public bool ReadOnly
        {
            get
            {
                if (ViewState["ReadOnly"] == null)
                    return false;
                else
                    return (bool)ViewState["ReadOnly"];
            }
            set
            {
                ViewState["ReadOnly"] = value;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The posted name is taken first. A non-empty posted code then runs through the UCODE
            // setter, and because _UCode starts empty this always differs, so the name is replaced
            // with the one loaded from the database.
            _UName = Request[ClientID + "Name"];
            if (Request[ClientID + "Code"] != null && Request[ClientID + "Code"] != string.Empty)//隐藏域的值存在则赋值，不再获取选中的员工ID
                UCODE = Request[ClientID + "Code"];
            else
                UCODE = string.Empty;
            // int.Parse raises FormatException when the posted department value is not an integer.
            if (Request[ClientID + "Depart"] != null && Request[ClientID + "Depart"] != string.Empty)
                Depart = int.Parse(Request[ClientID + "Depart"]);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }  
    }
}
