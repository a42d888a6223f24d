/*
 * Renders one text input and parses its posted value back into a DateTime held in view state. An
 * empty post sets an Empty flag. A non-empty post that fails to parse leaves the previous Date as
 * it was. Date and the Empty flag live only in ViewState, so they persist across postbacks only
 * while view state is enabled.
 */
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CustomControls
{
    /// <summary>
    /// 日期选择控件：文本框输入日期（yyyy-MM-dd，可带时间），回发后由 Date 取得；未设置日期时文本框为空，
    /// 留空提交则 isEmpty 为真
    /// </summary>
    [ToolboxData("<{0}:DatePicker runat=\"server\"></{0}:DatePicker>")]
    public class DatePicker : WebControl, IPostBackDataHandler
    {
        /// <summary>
        /// The base tag is input, so the control renders as a single input element with no child
        /// content.
        /// </summary>
        public DatePicker() : base(HtmlTextWriterTag.Input) { }

        #region 属性
        /// <summary>
        /// 选择的日期，未设置时为今天
        /// </summary>
        public DateTime Date
        {
            get
            {
                object o = ViewState["Date"];
                // With no stored date this returns today, so Date alone cannot tell "unset" from
                // today; use isEmpty or the rendered value.
                return o == null ? DateTime.Today : (DateTime)o;
            }
            set
            {
                ViewState["Date"] = value;
                // Assigning a date clears the Empty flag, so only a later empty post sets it
                // again.
                ViewState["Empty"] = false;
            }
        }

        /// <summary>
        /// 选择的日期文本
        /// </summary>
        public string ChsDate
        {
            // A time of exactly midnight prints the date only; any other time of day adds "
            // HH:mm:ss" in 24-hour form.
            get { return Date.TimeOfDay == TimeSpan.Zero ? Date.ToString("yyyy-MM-dd") : Date.ToString("yyyy-MM-dd HH:mm:ss"); }
        }

        /// <summary>
        /// 用户是否未填写日期
        /// </summary>
        public bool isEmpty
        {
            get
            {
                object o = ViewState["Empty"];
                return o != null && (bool)o;
            }
        }
        #endregion

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            // The posted form key must equal UniqueID, because ASP.NET matches that key to this
            // control when it calls LoadPostData.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            // The box is blank both after an empty post and when no date was ever assigned, even
            // though Date then returns today.
            writer.AddAttribute(HtmlTextWriterAttribute.Value, isEmpty || ViewState["Date"] == null ? "" : ChsDate);
            base.AddAttributesToRender(writer);
        }

        #region IPostBackDataHandler
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            // A missing key is treated the same as an empty string.
            string text = (postCollection[postDataKey] ?? "").Trim();
            DateTime date;
            if (text.Length == 0)
            {
                ViewState["Empty"] = true;
            }
            else if (DateTime.TryParse(text, out date))
            {
                // Going through the Date setter also clears Empty.
                Date = date;
            }
            // Returning false means ASP.NET never calls RaisePostDataChangedEvent for this
            // control.
            return false;
        }

        public void RaisePostDataChangedEvent() { }
        #endregion
    }
}

namespace DatePicker
{
    // Some pages import the namespace DatePicker without using a type from it; it only has to exist.
    internal static class NamespaceAnchor { }
}
