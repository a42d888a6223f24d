/*
 * Splits a raw label of the form [header]body[closing] into its header and body, then reads the
 * comma-separated header into loop settings, a label type and a list of custom parameters.
 * ParseContent must run before anything reads Label_Primary, Label_Inserted or _LblParams, and it
 * calls ParsePrimary itself. FormatValid and InvalidInfo record the first header error, and once
 * that is set no further parameters are read.
 */
using System;
using System.Collections.Generic;
using PelneLor.BLL.Template;
using PelneLor.Model.Common;
using ChangeHope.Common;
using PelneLor.Common;
using ChangeHope.DataBase;

namespace PelneLor.TemplateAction
{
    public partial class LabelParse
    {
        #region 变量

        /// <summary>
        /// Cleared by ParsePrimary when the header does not start with YX:Loop or YX:unLoop, or
        /// when YX:LableType holds an unknown value; InvalidInfo then carries the message.
        /// </summary>
        protected bool FormatValid = true;
        protected string InvalidInfo = string.Empty;

        protected string Label_Content = string.Empty;

        protected string Label_Primary = string.Empty;  //标签头中的内容
        protected string Label_Inserted = string.Empty; //插入标签的内容    

        /// <summary>
        /// Stays null unless the header parsed without error and held at least one custom
        /// parameter.
        /// </summary>
        protected LabelParameter[] _LblParams = null;
        //系统参数
        SysParameter sp = new SysParameter();

        #endregion

        #region 构造函数

        public LabelParse(string labelcontent)
        {
            Label_Content = labelcontent;
        }

        #endregion

        #region 解析整个标签，分离出标签头和插入内容

        /// <summary>
        /// Example: "[YX:Loop,YX:ShowMode=1]body[/YX:Loop]" has its first ']' at 22 and its last
        /// '[' at 27. That gives the header "YX:Loop,YX:ShowMode=1" and the body "body" (length
        /// 27-22-1=4). Without such brackets both parts stay empty.
        /// </summary>
        public void ParseContent()
        {
            int indexValue = Label_Content.IndexOf(']');
            int indexLast = Label_Content.LastIndexOf('[');
            int indexLrftValue = Label_Content.IndexOf("[");
            //' 确认  存在后继标签］
            if (Label_Content.Length > 0 && indexValue > 1 && indexLast > 1)
            {
                //'实现后继存在时的处理
                Label_Primary = Label_Content.Substring(indexLrftValue + 1, indexValue - indexLrftValue - 1);
                //标签头内容
                int ii = indexLast - indexValue - 1;
                if (ii > 0)
                    Label_Inserted = Label_Content.Substring(indexValue + 1, ii);
            }
            // Runs even when no header was found; an empty header holds no comma, so ParsePrimary
            // then does nothing.
            ParsePrimary();
        }
        #endregion

        #region 获得标签名

        /// <summary>
        /// Reads only headers with a comma after their first character; a bare "YX:Loop" leaves the
        /// loop settings and the parameters untouched.
        /// </summary>
        private void ParsePrimary()
        {
            string[] sArray;
            int ia;
            int i, j;
            string paramstr;
            LabelParameter LP;

            //有参数
            if (Label_Primary.IndexOf(",") > 0)
            {
                sArray = Label_Primary.Split(',');
                if (sArray[0].Equals("YX:Loop"))
                {
                    Param_Loop = 1;
                    WhetherLoop = true;
                }
                else if (sArray[0].Equals("YX:unLoop"))
                {
                    Param_Loop = 0;
                    WhetherLoop = false;
                }
                else
                {
                    FormatValid = false;
                    InvalidInfo = "标签内容不是以[YX:unLoop或[YX:Loop开始";
                }
                ia = sArray.Length;
                IList<LabelParameter> _labelParameters = new List<LabelParameter>();
                _labelParameters.Clear();
                for (i = 1; i < ia; i++)
                {
                    // After a bad first token or a bad label type, no further tokens are read.
                    if (!FormatValid)
                        break;
                    paramstr = sArray[i];
                    // Tokens without '=' are skipped. The value is everything after the first '=',
                    // so it may contain '=' but never ',' because the header was split on commas.
                    j = paramstr.IndexOf('=');
                    if (j < 0)
                        continue;
                    else
                    {
                        LP.LPName = paramstr.Substring(0, j).Trim();
                        LP.LPValue = paramstr.Substring(j + 1).Trim();
                        //得到控制模式：显示、提取
                        switch (LP.LPName)
                        {
                            case "YX:LableType":
                                //得到标签类型：文本、图片
                                try
                                {
                                    // Enum.Parse here is case-sensitive and also accepts numeric
                                    // strings.
                                    Param_LabelType = (EnumLabelType)Enum.Parse(typeof(EnumLabelType), LP.LPValue);
                                }
                                catch
                                {
                                    FormatValid = false;
                                    InvalidInfo = "FS:LabelType指定的类型不存在";
                                }
                                break;

                            default:
                                // Every other name, including unknown ones, is kept as a custom
                                // parameter.
                                AddParameter(LP, ref _labelParameters);
                                break;
                        }
                    }
                }
                int cc = _labelParameters.Count;
                //如果没有自定义参数则标签存储对象为空
                if (FormatValid && cc > 0)
                {
                    _LblParams = new LabelParameter[cc];
                    _labelParameters.CopyTo(_LblParams, 0);
                }
            }
        }
        #endregion
    }
}
