/*
 * Holds one article: its ids, titles, authorship, keywords, hit count, dates, display flags,
 * content and paging settings, exposed through lower-case properties over protected fields. It is
 * filled through the long constructor, the id-and-title constructor, or by setting properties one
 * at a time; nothing here reads from a DataRow. ArticleUrl is derived from the article id on each
 * read, while PicPath and AreaStr are plain stored values.
 */
namespace PelneLor.Model
{
    using System;
    /// <summary>
    /// Velvilix_ArticleEntity
    /// </summary>
    public class Velvilix_Article
    {
        /// <summary>
        /// Protected, so derived classes can read and write the state directly, bypassing the
        /// properties. Unset fields keep the type defaults: 0 for ints, false for bools, null for
        /// strings and DateTime.MinValue for the two dates.
        /// </summary>
        protected int _articleID;
        protected int _channelID;
        protected int _classID;
        protected string _title;
        protected string _subTitle;
        protected string _author;
        protected string _copyFrom;
        protected string _linkUrl;
        protected string _inputer;
        protected string _editor;
        protected string _keyWord;
        protected int _hits;
        protected string _articleInstr;
        protected DateTime _updateTime;
        protected DateTime _createTime;
        protected bool _onTop;
        protected bool _elite;
        protected string _content;
        protected bool _isPic;
        protected bool _isPageType;
        protected int _maxCharPerPage;
        protected int _stateNow;
        protected string _picTitle;  //图片说明

        private string _ArticleUrl;
        /// <summary>
        /// ArticleUrl
        /// </summary>
        public string ArticleUrl
        {
            // Rebuilds the URL from _articleID on every read and overwrites the stored value, so a
            // value given to the setter is never returned. Example: article 42 gives
            // NewsInfo/Hope-42.html, the default 0 gives NewsInfo/Hope-0.html, and -5 gives
            // NewsInfo/Hope--5.html.
            get
            {
                this._ArticleUrl = string.Format("NewsInfo/Hope{0}.html", "-" + this._articleID);
                return _ArticleUrl;
            }
            set
            {
                // Stored only until the next read replaces it.
                _ArticleUrl = value;
            }
        }

        /// <summary>
        /// Not set by any constructor; it stays null unless assigned through the property.
        /// </summary>
        private string _picPath;
        /// <summary>
        /// PicPath
        /// </summary>
        public string PicPath
        {
            get { return _picPath; }
            set { _picPath = value; }
        }

        private string _AreaStr;
        /// <summary>
        /// 最后一次操作的区域。如: pig_productlist_admin_div2
        /// </summary>
        public string AreaStr { get { return _AreaStr; } set { _AreaStr = value; } }

        public Velvilix_Article()
        { }
        /// <summary>
        /// Argument order matters: createTime comes before updateTime, and the picture title and
        /// area string come last. PicPath is not among the parameters. Every value is stored as
        /// given, with no checks.
        /// </summary>
        public Velvilix_Article(int articleID, int channelID, int classID, string title, string subTitle, string author, string copyFrom, string linkUrl, string inputer, string editor, string keyWord, int hits, string articleInstr, DateTime createTime, DateTime updateTime, bool onTop, bool elite, string content, bool isPic, bool isPageType, int maxCharPerPage, int stateNow, string picTitle, string AreaStr)
        {
            this._articleID = articleID;
            this._channelID = channelID;
            this._classID = classID;
            this._title = title;
            this._subTitle = subTitle;
            this._author = author;
            this._copyFrom = copyFrom;
            this._linkUrl = linkUrl;
            this._inputer = inputer;
            this._editor = editor;
            this._keyWord = keyWord;
            this._hits = hits;
            this._articleInstr = articleInstr;
            this._updateTime = updateTime;
            this._createTime = createTime;
            this._onTop = onTop;
            this._elite = elite;
            this._content = content;
            this._isPic = isPic;
            this._isPageType = isPageType;
            this._maxCharPerPage = maxCharPerPage;
            this._stateNow = stateNow;
            this._picTitle = picTitle;
            this._AreaStr = AreaStr;
        }

        /// <summary>
        /// Sets only the id and title; every other field keeps its type default. ArticleUrl is
        /// usable at once, while both dates read as DateTime.MinValue.
        /// </summary>
        public Velvilix_Article(int articleID, string title)
        {
            this._articleID = articleID;
            this._title = title;
        }

        /// <summary>
        /// The properties below pass straight through to the protected fields with no validation.
        /// </summary>
        public int articleID
        {
            set { _articleID = value; }
            get { return _articleID; }
        }
        public int channelID
        {
            set { _channelID = value; }
            get { return _channelID; }
        }
        public int classID
        {
            set { _classID = value; }
            get { return _classID; }
        }
        public string title
        {
            set { _title = value; }
            get { return _title; }
        }
        public string subTitle
        {
            set { _subTitle = value; }
            get { return _subTitle; }
        }
        public string author
        {
            set { _author = value; }
            get { return _author; }
        }
        public string copyFrom
        {
            set { _copyFrom = value; }
            get { return _copyFrom; }
        }
        public string linkUrl
        {
            set { _linkUrl = value; }
            get { return _linkUrl; }
        }
        public string inputer
        {
            set { _inputer = value; }
            get { return _inputer; }
        }
        public string editor
        {
            set { _editor = value; }
            get { return _editor; }
        }
        public string keyWord
        {
            set { _keyWord = value; }
            get { return _keyWord; }
        }
        /// <summary>
        /// A plain stored count with no increment method here; callers set the new total
        /// themselves.
        /// </summary>
        public int hits
        {
            set { _hits = value; }
            get { return _hits; }
        }
        public string articleInstr
        {
            set { _articleInstr = value; }
            get { return _articleInstr; }
        }
        public DateTime updateTime
        {
            set { _updateTime = value; }
            get { return _updateTime; }
        }
        public DateTime createTime
        {
            set { _createTime = value; }
            get { return _createTime; }
        }
        public bool onTop
        {
            set { _onTop = value; }
            get { return _onTop; }
        }
        public bool elite
        {
            set { _elite = value; }
            get { return _elite; }
        }
        public string content
        {
            set { _content = value; }
            get { return _content; }
        }
        public bool isPic
        {
            set { _isPic = value; }
            get { return _isPic; }
        }
        public bool isPageType
        {
            set { _isPageType = value; }
            get { return _isPageType; }
        }
        /// <summary>
        /// Stored as given; this class applies no range to the value.
        /// </summary>
        public int maxCharPerPage
        {
            set { _maxCharPerPage = value; }
            get { return _maxCharPerPage; }
        }
        public int stateNow
        {
            set { _stateNow = value; }
            get { return _stateNow; }
        }
        /// <summary>
        /// Backs onto _picTitle. The long constructor sets it, but the id-and-title constructor
        /// leaves it null.
        /// </summary>
        public string picTitle
        {
            get { return _picTitle; }
            set { _picTitle = value; }
        }
    }
}
