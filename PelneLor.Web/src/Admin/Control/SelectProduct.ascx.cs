/*
 * A product picker control that keeps a selected product id and name across requests by reading
 * form fields named after its own ClientID plus "Name" and "Code" during OnInit. Assigning PID is
 * the only path that fills the name: a non-zero id triggers a product lookup through
 * PelneLor.BLL.Product, and zero clears both values. ReadOnly is kept in ViewState and survives
 * postbacks, while width, title, onChange, DsType and PName are plain fields that hold only what
 * the page sets during the current request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;



namespace PelneLor.Web.Admin.Control
{
    public class SelectProduct : System.Web.UI.UserControl
    {
        string _width;
        #region 字段
        /// <summary>
        /// Zero means no product is selected, and the PID setter keeps the id and name consistent
        /// with that rule.
        /// </summary>
        int _PID = 0;
        string _title = "选择产品";
        string dsType = "1"; //客户类型1|客户2|供应商
        string _onchange;
        string _PName;
        #endregion
 
        #region Properties
        /// <summary>
        /// 宽度
        /// </summary>
        public string width
        {
            get
            {
                // The getter turns null into an empty string, so markup that concatenates this
                // value never prints nothing-versus-null differences; the same pattern is used by
                // onChange, PName and title.
                return (_width == null ? "" : _width);
            }
            set
            {
                _width = value;
            }
        }

        /// <summary>
        /// ////客户类型1|客户2|供应商
        /// </summary>
        public string DsType
        {
            get { return dsType; }
            set { dsType = value; }
        }
        
         /// <summary>
        /// onChange事件
        /// </summary>
        public string onChange
        {
            get
            {
                return (_onchange == null ? "" : _onchange);
            }
            set
            {
                _onchange = value;
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string PName
        {
            get
            {
                return (_PName == null ? "" : _PName);
            }
            set
            {
                _PName = value;
            }
        }
        /// <summary>
        /// 产品ID
        /// </summary>
        public int PID
        {
            get
            {
                return _PID;
            }
            set
            {
                // Only a non-zero id costs a database lookup; zero resets both the id and the name
                // without touching the BLL.
                if (value != 0)
                {
                    PelneLor.BLL.Product bll = new  PelneLor.BLL.Product();
                    List<PelneLor.Model.Product> listPro=bll.GetId(value);
                    // The id is stored even when no product matches, so PID = 42 with no matching
                    // row leaves PID 42 and PName empty.
                    if (listPro.Count>0)
                    {
                        _PName = listPro[0].Pro_Name;
                       
                    }
                    else
                    {
                        _PName = String.Empty;
                        
                    }
                    _PID = value;
                  
                }
                else
                {
                    _PID = 0;
                    _PName = String.Empty;
                   
                }
            }
        }
        public string title
        {
            get
            {
                return (_title == null ? "" : _title);
            }
            set
            {
                _title = value;
            }
        }
        public bool ReadOnly
        {
            get
            {
                // When the key was never set in ViewState the control counts as editable.
                if (this.ViewState["ReadOnly"] == null)
                {
                    return false;
                }
                else
                {
                    return (bool)this.ViewState["ReadOnly"];
                }
            }
            set
            {
                this.ViewState["ReadOnly"] = value;
            }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected override void OnInit(EventArgs e)
        {

            base.OnInit(e);
            #region 加载数据
            // This posted name never survives the method, because both branches below go through
            // the PID setter, which always overwrites _PName.
            _PName = Request[this.ClientID + "Name"];
            if (Request[this.ClientID + "Code"] != null && Request[this.ClientID + "Code"] != String.Empty)
            {
                // A non-numeric Code value makes int.Parse throw FormatException during OnInit.
                PID = int.Parse(Request[this.ClientID + "Code"]);
            }
            else
            {
                PID = 0;
            }
            #endregion
        }
        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);

        }
    }
}
