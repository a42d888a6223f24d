/*
 * Plain data holder with an int ID, four strings and five flags, built either empty or from all
 * ten values at once. Unlike the other models in this namespace, it does not derive from ModelBase
 * and has no DataRow loading or writing.
 */
namespace PelneLor.Model
{
    public class Velvilix_clas
    {
        /// <summary>
        /// Fields are protected, so subclasses can read and write them directly, bypassing the
        /// properties.
        /// </summary>
        protected int _iD;
        protected string _classNam;
        protected bool _isOpen;
        protected string _arrParentID;
        protected string _classInstro;
        protected bool _openInNew;
        protected bool _isBannerShow;
        protected bool _showChild;
        protected bool _isOtherClass;
        protected string _otherClassUrl;


        /// <summary>
        /// Leaves ID at 0, every string null and every flag false.
        /// </summary>
        public Velvilix_clas()
        {
        }

        /// <summary>
        /// Copies the ten arguments one to one into the matching fields. Nothing is validated, so
        /// null strings are stored as given.
        /// </summary>
        public Velvilix_clas(int iD, string classNam, bool isOpen, string arrParentID, string classInstro, bool openInNew, bool isBannerShow, bool showChild, bool isOtherClass, string otherClassUrl)
        {
            this._iD = iD;
            this._classNam = classNam;
            this._isOpen = isOpen;
            this._arrParentID = arrParentID;
            this._classInstro = classInstro;
            this._openInNew = openInNew;
            this._isBannerShow = isBannerShow;
            this._showChild = showChild;
            this._isOtherClass = isOtherClass;
            this._otherClassUrl = otherClassUrl;
        }

        /// <summary>
        /// Each property reads and writes its field with no conversion, so values set here or
        /// through the constructor come back unchanged.
        /// </summary>
        public int ID
        {
            get { return this._iD; }
            set { this._iD = value; }
        }

        public string classNam
        {
            get { return this._classNam; }
            set { this._classNam = value; }
        }

        public bool isOpen
        {
            get { return this._isOpen; }
            set { this._isOpen = value; }
        }

        /// <summary>
        /// Stored as a single string; this class does not parse or split it.
        /// </summary>
        public string arrParentID
        {
            get { return this._arrParentID; }
            set { this._arrParentID = value; }
        }

        public string classInstro
        {
            get { return this._classInstro; }
            set { this._classInstro = value; }
        }

        public bool openInNew
        {
            get { return this._openInNew; }
            set { this._openInNew = value; }
        }

        public bool isBannerShow
        {
            get { return this._isBannerShow; }
            set { this._isBannerShow = value; }
        }

        public bool showChild
        {
            get { return this._showChild; }
            set { this._showChild = value; }
        }

        public bool isOtherClass
        {
            get { return this._isOtherClass; }
            set { this._isOtherClass = value; }
        }

        public string otherClassUrl
        {
            get { return this._otherClassUrl; }
            set { this._otherClassUrl = value; }
        }
    }

}
