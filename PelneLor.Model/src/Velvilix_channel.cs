/*
 * Holds one channel record as a serializable object: an id, two names, a type, an open flag, link
 * and picture strings, a directory, units and three template strings. The four constructors cover
 * the cases with or without an id and with or without a link. None of them sets picUrl or
 * channelUnits, which can only be set through their properties. The fields are protected, so a
 * subclass can read and write them directly without going through the properties.
 */
using System;

namespace PelneLor.Model
{
    //Velvilix_channel:实体类(属性说明自动提取数据库字段的描述信息)
    [Serializable]
    public class Velvilix_channel
    {
        #region Private members

        /// <summary>
        /// Each field backs the lower-case property of the same name below.
        /// </summary>
        protected int _id;
        protected string _channelName;
        protected string _channelShortNam;
        protected int _channelType;
        protected bool _isOpen;
        protected string _linkUrl;
        protected string _channelNote;
        protected string _picUrl;
        protected string _channelDir;
        protected string _channelUnits;
        protected string _channelDefTemp;
        protected string _channelLstTemp;
        protected string _channelCntTemp;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every string null, id and channelType at 0, and isOpen false.
        /// </summary>
        public Velvilix_channel()
        {
        }

        /// <summary>
        /// Sets every field except linkUrl, picUrl and channelUnits, which stay null.
        /// </summary>
        public Velvilix_channel(int id, string channelName, string channelShortNam, int channelType, bool isOpen, string channelNote, string channelDir, string channelDefTemp, string channelLstTemp, string channelCntTemp)
        {
            this._id = id;
            this._channelName = channelName;
            this._channelShortNam = channelShortNam;
            this._channelType = channelType;
            this._isOpen = isOpen;
            this._channelNote = channelNote;
            this._channelDir = channelDir;
            this._channelDefTemp = channelDefTemp;
            this._channelLstTemp = channelLstTemp;
            this._channelCntTemp = channelCntTemp;
        }

        /// <summary>
        /// Like the constructor above, but also stores linkUrl.
        /// </summary>
        public Velvilix_channel(int id, string channelName, string channelShortNam, int channelType, bool isOpen, string channelNote, string channelDir, string linkUrl, string channelDefTemp, string channelLstTemp, string channelCntTemp)
        {
            this._id = id;
            this._channelName = channelName;
            this._channelShortNam = channelShortNam;
            this._channelType = channelType;
            this._isOpen = isOpen;
            this._channelNote = channelNote;
            this._channelDir = channelDir;
            // The parameter linkUrl hides the property of the same name, so this. is needed to
            // reach the property, whose setter stores into _linkUrl. Without it, the parameter
            // would be assigned to itself.
            this.linkUrl = linkUrl;
            this._channelDefTemp = channelDefTemp;
            this._channelLstTemp = channelLstTemp;
            this._channelCntTemp = channelCntTemp;
        }

        public Velvilix_channel(string channelName, string channelShortNam, int channelType, bool isOpen, string channelNote, string channelDir, string channelDefTemp, string channelLstTemp, string channelCntTemp)
        {
            // No parameter is called id here, so id resolves to the property, which returns _id.
            // The line stores _id back into itself, and the id stays 0 until the property is set.
            this._id = id;
            this._channelName = channelName;
            this._channelShortNam = channelShortNam;
            this._channelType = channelType;
            this._isOpen = isOpen;
            this._channelNote = channelNote;
            this._channelDir = channelDir;
            this._channelDefTemp = channelDefTemp;
            this._channelLstTemp = channelLstTemp;
            this._channelCntTemp = channelCntTemp;
        }

        /// <summary>
        /// Same as the constructor above with a linkUrl argument added, and the id again stays 0.
        /// </summary>
        public Velvilix_channel(string channelName, string channelShortNam, int channelType, bool isOpen, string channelNote, string channelDir, string linkUrl, string channelDefTemp, string channelLstTemp, string channelCntTemp)
        {
            this._id = id;
            this._channelName = channelName;
            this._channelShortNam = channelShortNam;
            this._channelType = channelType;
            this._isOpen = isOpen;
            this._channelNote = channelNote;
            this._channelDir = channelDir;
            this.linkUrl = linkUrl;
            this._channelDefTemp = channelDefTemp;
            this._channelLstTemp = channelLstTemp;
            this._channelCntTemp = channelCntTemp;
        }


        #endregion

        #region Public Properties

        /// <summary>
        /// Property names equal the constructor parameter names, so inside a constructor a bare
        /// name means the parameter when one exists and the property otherwise.
        /// </summary>
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string channelName
        {
            get { return _channelName; }
            set { _channelName = value; }
        }
        public string channelShortNam
        {
            get { return _channelShortNam; }
            set { _channelShortNam = value; }
        }
        public int channelType
        {
            get { return _channelType; }
            set { _channelType = value; }
        }
        public bool isOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }
        public string linkUrl
        {
            get { return _linkUrl; }
            set { _linkUrl = value; }
        }
        public string channelNote
        {
            get { return _channelNote; }
            set { _channelNote = value; }
        }
        public string picUrl
        {
            get { return _picUrl; }
            set { _picUrl = value; }
        }
        public string channelDir
        {
            get { return _channelDir; }
            set { _channelDir = value; }
        }
        public string channelUnits
        {
            get { return _channelUnits; }
            set { _channelUnits = value; }
        }
        public string channelDefTemp
        {
            get { return _channelDefTemp; }
            set { _channelDefTemp = value; }
        }
        public string channelLstTemp
        {
            get { return _channelLstTemp; }
            set { _channelLstTemp = value; }
        }
        public string channelCntTemp
        {
            get { return _channelCntTemp; }
            set { _channelCntTemp = value; }
        }

        #endregion
    }

}
