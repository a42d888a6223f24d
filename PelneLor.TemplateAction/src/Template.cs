/*
 * Expands placeholder tags in page templates into HTML. A Template built from a file path loads
 * the file with GetHTML. ReplaceLabels then finds each {#Type*Name,...#} tag, builds a label
 * object through GetLabel, and has that object fetch its definition with GetContentFromDB and
 * render with MakeHtmlCode, splicing the result (optionally preceded by an edit frame from
 * LableEdi) into FinallyContent. FreeLabel renders a stored style by filling time placeholders,
 * numbered record blocks and repeated loop regions from the rows of its stored SQL query. The edit
 * flag, template file name and template path are shared by every Template in the same request, so
 * GetEidtLable and BackPath need to run before labels are replaced for the edit frames to use
 * them.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.Text;
using PelneLor.Common;
using PelneLor.Model.Templates;
using PelneLor.IDAL.Templates;
using DrabeTra.Common;
using DrabeTra.DataBase;
using PelneLor.BLL.Templates;
using DrabeTra.WebPage;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// Base type for both the page being rendered and the individual label objects. Page instances
    /// come from the path constructor; label instances come from the name and type constructor via
    /// GetLabel and override the virtual hooks.
    /// </summary>
    public class Template
    {

        /// <summary>
        /// Never assigned in the code shown here.
        /// </summary>
        protected string _modelname;
        /// <summary>
        /// File path read by GetHTML; set only by the path constructor and exposed as TempFilePath.
        /// </summary>
        protected string _temppath;

        // These three are kept per request in HttpContext.Items, so that a label-edit request
        // sets neither the edit frames nor the template path of another request.
        protected static Boolean _whethereidtLable { get { return HttpContext.Current.Items["Template._whethereidtLable"] is bool && (bool)HttpContext.Current.Items["Template._whethereidtLable"]; } set { HttpContext.Current.Items["Template._whethereidtLable"] = value; } }
        //模板文件名用于设置标签
        protected static string _templatefilename { get { return HttpContext.Current.Items["Template._templatefilename"] as string ?? string.Empty; } set { HttpContext.Current.Items["Template._templatefilename"] = value; } }
        //模板路径用于设置标签
        protected static string _templatepath { get { return HttpContext.Current.Items["Template._templatepath"] as string ?? string.Empty; } set { HttpContext.Current.Items["Template._templatepath"] = value; } }
        //自由区域用
        protected DataTable _FinalDateTable;

        /// <summary>
        /// 保存标签模板文件名称和页面路径
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="path"></param>
        public void BackPath(string filename, string path)
        {
            // These values are only read by LableEdi when it writes the showlabeltype click
            // handler, so they must be set before labels are replaced.
            _templatefilename = filename;
            _templatepath = path;
        }
        /// <summary>
        /// Filled by GetHTML or by a subclass; both ReplaceLabels and FrontReplaceLabels start from
        /// this text.
        /// </summary>
        protected string _tempcontent = string.Empty; //原始模板代码
        /// <summary>
        /// Output of ReplaceLabels and FrontReplaceLabels; each of them overwrites it from
        /// _tempcontent, so their results do not build on one another.
        /// </summary>
        protected string _tempfinallyconent = string.Empty;   //处理后的模板代码
        protected string _LabelName = string.Empty; //标签的名称
        protected string _LabelType = string.Empty; //标签的类型
        /// <summary>
        /// Set by a subclass's MakeHtmlCode; read through FinalHtmlCode, which substitutes a
        /// placeholder when it is empty.
        /// </summary>
        protected string _FinalHtmlCode = string.Empty; //最终代码

        #region 构造方法

        /// <summary>
        /// Constructor used for label objects; for a FreeLabel the name is the free_name looked up
        /// in GetContentFromDB.
        /// </summary>
        public Template(string labelname, string labeltype)
        {
            this._LabelName = labelname;
            this._LabelType = labeltype;
        }


        #endregion

        #region 属性集合
        /// <summary>
        /// 标签的名称
        /// </summary>
        public string LabelName
        {
            get
            {
                return _LabelName;
            }

        }
        /// <summary>
        /// 标签的类型
        /// </summary>
        public string LabelType
        {
            get
            {
                return _LabelType;
            }

        }

        #endregion



        #region 替换所有前端循环自由标签
        /// <summary>
        /// 替换所有前端循环自由标签
        /// </summary>
        public void FrontReplaceLabels()
        {
            // Matches one whole [YX:Loop,...]...[/YX:Loop] or [YX:unLoop,...]...[/YX:unLoop]
            // block, opening attributes included; the lazy body stops at the first closing tag of
            // the same kind.
            string pattern = "\\[YX:unLoop,[^\\]]+\\][\\s\\S]*?\\[/YX:unLoop\\]|\\[YX:Loop,[^\\]]+\\][\\s\\S]*?\\[/YX:Loop\\]";
            // Starts over from the raw template, so _tempcontent must already be loaded.
            _tempfinallyconent = _tempcontent;
            StringBuilder SB = new StringBuilder();

            MatchCollection mc = Regex.Matches(_tempfinallyconent, pattern);

            foreach (Match MI in mc)
            {
                string result = "";
                result = MI.ToString();
                if (result.ToString() != null)
                {
                    Template TE = null;
                    StringBuilder STB = new StringBuilder();
                    string labelcontent = string.Empty;

                    // Every block is handed to the same kind of label object, built from the fixed
                    // arguments "dd" and "d", which GetLabel turns into a CustomLabel.
                    TE = GetLabel("dd", "d");

                    // The block text is passed in directly rather than read from the database, and
                    // MakeHtmlCode renders it.
                    TE.SetLabelContent(result);
                    TE.MakeHtmlCode();

                    STB.Append(TE.FinalHtmlCode);

                    labelcontent = STB.ToString();
                    // String.Replace swaps every identical copy of the block at once, so a later
                    // duplicate match has nothing left to replace.
                    _tempfinallyconent = _tempfinallyconent.Replace(result.Trim(), labelcontent);
                    SB = SB.Replace(@result, this.FinallyContent);

                }
            }
            // Rendering can leave loop blocks in the output, for example when a block produces
            // another block. The document is therefore scanned again.
            MatchCollection mcc = Regex.Matches(_tempfinallyconent, pattern);

            foreach (Match MI in mcc)
            {
                // Promotes the current output to the input and recurses once for every remaining
                // block; each call restarts from _tempcontent, so the last call's output ends up
                // in _tempfinallyconent.
                _tempcontent = _tempfinallyconent;
                FrontReplaceLabels();
            }

        }
        #endregion

        #region 替换所有标签
        /// <summary>
        /// 替换所有标签
        /// </summary>
        public void ReplaceLabels()
        {
            // Lazy match: "{#A#} x {#B#}" yields two tags, not one spanning both.
            string pattern = "{#[\\s\\S]*?#}";
            // Starts from the raw template loaded by GetHTML, so calling this twice gives the same
            // result rather than expanding twice.
            _tempfinallyconent = _tempcontent;
            StringBuilder SB = new StringBuilder();

            MatchCollection mc = Regex.Matches(_tempfinallyconent, pattern);


            foreach (Match MI in mc)
            {
                string result = "";
                result = MI.ToString();
                // The match always starts with "{#", so startp is 2, and endp is the first "#}",
                // giving the text between the delimiters.
                int startp = result.ToString().IndexOf("{#") + 2;
                int endp = result.ToString().IndexOf("#}");
                // Only tags containing '*' are handled, which guarantees the split below yields at
                // least two parts; tags without '*' are left in the output unchanged.
                if (result.ToString().Substring(startp, endp - startp).ToString() != null && result.IndexOf("*") > -1)
                {
                    string temp = result.ToString().Substring(startp, endp - startp);
                    // Example: "{#PelneLorFreeTag*news,3#}" gives type "PelneLorFreeTag" and name
                    // "news,3".
                    string[] Tempaaaa = temp.Split('*');


                    // These locals shadow the instance fields of the same names, so the page
                    // object's own label name and type are left untouched.
                    string _LabelType = Tempaaaa[0].ToString();
                    string _LabelName = Tempaaaa[1].ToString();
                    // Continuing the example, "news,3" splits into ["news","3"]; only the first
                    // element is used as the label name.
                    string[] tempValue = GetTagID(_LabelName);
                    Template TE = null;
                    StringBuilder STB = new StringBuilder();
                    string labelcontent = string.Empty;
                    // The three cases run the same steps; any other type is not expanded, and its
                    // tag stays in the output as written.
                    switch (_LabelType)
                    {//这是单标记
                        case "PelneLorDefinTag":

                            // Order matters: the label must load its definition before
                            // MakeHtmlCode can render it.
                            TE = GetLabel(Convert.ToString(tempValue[0]), _LabelType);
                            TE.GetContentFromDB();
                            TE.MakeHtmlCode();
                            // The edit frame goes before the label HTML; it is an empty string
                            // unless edit mode is on.
                            STB.Append(LableEdi(_LabelType, Convert.ToString(tempValue[0])));
                            STB.Append(TE.FinalHtmlCode);
                            labelcontent = STB.ToString();
                            _tempfinallyconent = _tempfinallyconent.Replace(result.Trim(), labelcontent);
                            SB = SB.Replace(@result, this.FinallyContent);

                            break;
                        case "PelneLorRivetTag"://固定标签
                            TE = GetLabel(Convert.ToString(tempValue[0]), _LabelType);
                            TE.GetContentFromDB();
                            TE.MakeHtmlCode();
                            STB.Append(LableEdi(_LabelType, Convert.ToString(tempValue[0])));
                            STB.Append(TE.FinalHtmlCode);
                            labelcontent = STB.ToString();
                            _tempfinallyconent = _tempfinallyconent.Replace(result.Trim(), labelcontent);
                            SB = SB.Replace(@result, this.FinallyContent);

                            break;
                        case "PelneLorFreeTag"://自由标签
                            TE = GetLabel(Convert.ToString(tempValue[0]), _LabelType);
                            TE.GetContentFromDB();
                            TE.MakeHtmlCode();
                            STB.Append(LableEdi(_LabelType, Convert.ToString(tempValue[0])));
                            STB.Append(TE.FinalHtmlCode);
                            labelcontent = STB.ToString();
                            _tempfinallyconent = _tempfinallyconent.Replace(result.Trim(), labelcontent);
                            SB = SB.Replace(@result, this.FinallyContent);

                            break;

                    }

                }
            }

        }

        /// <summary>
        /// 替换所有标签
        /// </summary>
        /// <param name="LabelContent"></param>
        public static string ReplaceLabels(string LabelContent)
        {
            // Same expansion as the instance overload, but it works on the given string and
            // returns the result instead of using _tempcontent and _tempfinallyconent.
            string pattern = "{#[\\s\\S]*?#}";
            string _tempfinallyconent = LabelContent;
            StringBuilder SB = new StringBuilder();

            MatchCollection mc = Regex.Matches(_tempfinallyconent, pattern);


            foreach (Match MI in mc)
            {
                string result = "";
                result = MI.ToString();
                int startp = result.ToString().IndexOf("{#") + 2;
                int endp = result.ToString().IndexOf("#}");
                // A tag without '*' is skipped so that index 1 of the split below always exists.
                if (result.ToString().Substring(startp, endp - startp).ToString() != null && result.IndexOf("*") != -1)
                {
                    string temp = result.ToString().Substring(startp, endp - startp);
                    string[] Tempaaaa = temp.Split('*');

                    string _LabelType = Tempaaaa[0].ToString();
                    string _LabelName = Tempaaaa[1].ToString();
                    // The first comma-separated part of the name is the label name; for "news,3"
                    // that is "news".
                    string[] tempValue = GetTagID(_LabelName);
                    Template TE = null;
                    StringBuilder STB = new StringBuilder();
                    string labelcontent = string.Empty;
                    switch (_LabelType)
                    {//这是单标记
                        case "PelneLorDefinTag"://自定标签
                            TE = GetLabel(Convert.ToString(tempValue[0]), _LabelType);
                            TE.GetContentFromDB();
                            TE.MakeHtmlCode();
                            // A fresh builder per tag keeps one label's frame and HTML from
                            // leaking into the next.
                            STB = new StringBuilder();
                            STB.Append(LableEdi(_LabelType, Convert.ToString(tempValue[0])));
                            STB.Append(TE.FinalHtmlCode);
                            labelcontent = STB.ToString();
                            // Replaces every identical copy of the tag in one step.
                            _tempfinallyconent = _tempfinallyconent.Replace(result.Trim(), labelcontent);
                            break;
                        case "PelneLorRivetTag"://固定标签
                            TE = GetLabel(Convert.ToString(tempValue[0]), _LabelType);
                            TE.GetContentFromDB();
                            TE.MakeHtmlCode();
                            STB = new StringBuilder();
                            STB.Append(LableEdi(_LabelType, Convert.ToString(tempValue[0])));
                            STB.Append(TE.FinalHtmlCode);
                            labelcontent = STB.ToString();
                            _tempfinallyconent = _tempfinallyconent.Replace(result.Trim(), labelcontent);
                            break;
                        case "PelneLorFreeTag"://自由标签
                            TE = GetLabel(Convert.ToString(tempValue[0]), _LabelType);
                            TE.GetContentFromDB();
                            TE.MakeHtmlCode();
                            STB = new StringBuilder();
                            STB.Append(LableEdi(_LabelType, Convert.ToString(tempValue[0])));
                            STB.Append(TE.FinalHtmlCode);
                            labelcontent = STB.ToString();
                            _tempfinallyconent = _tempfinallyconent.Replace(result.Trim(), labelcontent);

                            break;
                    }

                }
            }
            // Returns the input unchanged when it contains no expandable tags.
            return _tempfinallyconent;
        }



        #endregion

        #region 标签编辑
        /// <summary>
        /// 标签编辑
        /// </summary>
        public static string LableEdi(string LableType, string LableName)
        {
            // Supplies DummyPaht, the prefix for the frame's position image URL.
            SysParameter parameter = new SysParameter();
            StringBuilder STB = new StringBuilder();
            // Outside edit mode nothing is appended, so the method returns an empty string.
            if (Template._whethereidtLable)//编辑内容时需补充
            {
                switch (LableType)
                {//这是单标记
                    case "PelneLorDefinTag"://自定标签
                        // Builds a translucent absolute-positioned frame whose click calls
                        // showlabeltype with the label type, name, template file name, template
                        // path and the styleId query value. An inner image map with four areas
                        // calls change_po to move the frame up, down, left or right.
                        STB.Append(@"<div id=""listpic"" style=""width:50px;height:30px;position:absolute;z-index:2;border:#ff0000 solid 1.5px;background-color: #0AB801;filter:Alpha(Opacity=50);"" onmouseover=""showlabel(this,'over','article','')"" onmouseout=""showlabel(this,'out','article','')"" onclick=""showlabeltype(this,'click','" + LableType + "','"+LableName.Trim()+"','" + _templatefilename.Trim() + "','" + _templatepath + "','" + ScriptArgument(PageRequest.GetQueryString("styleId")) + "')\"><div style='position:absolute;z-index:6;' onclick='return false;'  onmouseover=\"ckjump(0)\" onmouseout=\"ckjump(1)\"><img src=\"" + parameter.DummyPaht + "admin/images/position.jpg\"  style='width:21px;height:21px;' border=\"0\" usemap=\"#Maplistpic\"  />");
                        STB.Append(@"<map name=""Maplistpic""><area shape=""rect"" coords=""7,0,14,7"" href=""javascript:""  onMouseDown=""change_po('up',1,'listpic');""  onMouseUp=""change_po('up',0,'listpic')""  alt=""向上"" />");
                        STB.Append(@"<area shape=""rect"" coords=""7,14,14,21"" href=""javascript:""  onMouseDown=""change_po('down',1,'listpic')"" onMouseUp=""change_po('down',0,'listpic');""  alt=""向下"" />");
                        STB.Append(@"<area shape=""rect"" coords=""0,7,7,14"" href=""javascript:""  onMouseDown=""change_po('left',1,'listpic')""  onMouseUp=""change_po('left',0,'listpic');""   alt=""向左"" />");
                        STB.Append(@"<area shape=""rect"" coords=""14,7,21,14"" href=""javascript:"" onMouseDown=""change_po('right',1,'listpic')"" onMouseUp=""change_po('right',0,'listpic');""  alt=""向右"" /></map>");
                        STB.Append("</div></div>");

                        break;
                    // There is no case for PelneLorRivetTag, so rivet tags get no frame even in
                    // edit mode.
                    case "PelneLorFreeTag"://自由标签

                        //为标签ID的目的
                        PelneLor.BLL.Templates.FreeLabel FR = new PelneLor.BLL.Templates.FreeLabel();
                        // Single quotes in the name are doubled so the name stays inside the SQL
                        // string literal; an O'Neil name becomes O''Neil.
                        List<PelneLor.Model.Templates.FreeLabel> ModelList = FR.GetListByWhere(" free_name= '" + (LableName ?? string.Empty).Replace("'", "''") + "'");
                        // When a free label with this name exists, its click handler is given the
                        // record Id through showFreelabel; otherwise the frame falls back to the
                        // generic showlabeltype handler.
                        if (ModelList.Count > 0)
                        {
                            STB.Append(@"<div id=""listpic"" style=""width:50px;height:30px;position:absolute;z-index:2;border:#ff0000 solid 1.5px;background-color: #0AB801;filter:Alpha(Opacity=50);"" onmouseover=""showlabel(this,'over','article','');"" onmouseout=""showlabel(this,'out','article','');"" onclick=""showFreelabel(this,'click','" + ModelList[0].Id + "');\"><div style='position:absolute;z-index:6;' onclick='return false;'  onmouseover=\"ckjump(0);\" onmouseout=\"ckjump(1);\"><img src=\"" + parameter.DummyPaht + "admin/images/position.jpg\"  style='width:21px;height:21px;' border=\"0\" usemap=\"#Maplistpic\"  />");
                            STB.Append(@"<map name=""Maplistpic""><area shape=""rect"" coords=""7,0,14,7"" href=""javascript:""  onMouseDown=""change_po('up',1,'listpic');""  onMouseUp=""change_po('up',0,'listpic');""  alt=""向上"" />");
                            STB.Append(@"<area shape=""rect"" coords=""7,14,14,21"" href=""javascript:""  onMouseDown=""change_po('down',1,'listpic');"" onMouseUp=""change_po('down',0,'listpic');""  alt=""向下"" />");
                            STB.Append(@"<area shape=""rect"" coords=""0,7,7,14"" href=""javascript:""  onMouseDown=""change_po('left',1,'listpic');""  onMouseUp=""change_po('left',0,'listpic');""   alt=""向左"" />");
                            STB.Append(@"<area shape=""rect"" coords=""14,7,21,14"" href=""javascript:"" onMouseDown=""change_po('right',1,'listpic');"" onMouseUp=""change_po('right',0,'listpic');""  alt=""向右"" />");
                            STB.Append("</map></div></div>");
                        }
                        else
                        {
                            STB.Append(@"<div id=""listpic"" style=""width:50px;height:30px;position:absolute;z-index:2;border:#ff0000 solid 1.5px;background-color: #0AB801;filter:Alpha(Opacity=50);"" onmouseover=""showlabel(this,'over','article','');"" onmouseout=""showlabel(this,'out','article','');"" onclick=""showlabeltype(this,'click','" + LableType + "','" + LableName + "','" + _templatefilename + "','" + _templatepath + "','" + ScriptArgument(PageRequest.GetQueryString("styleId")) + "');\"><div style='position:absolute;z-index:6;' onclick='return false;'  onmouseover=\"ckjump(0);\" onmouseout=\"ckjump(1);\"><img src=\"" + parameter.DummyPaht + "admin/images/position.jpg\"  style='width:21px;height:21px;' border=\"0\" usemap=\"#Maplistpic\"  />");
                            STB.Append(@"<map name=""Maplistpic""><area shape=""rect"" coords=""7,0,14,7"" href=""javascript:""  onMouseDown=""change_po('up',1,'listpic');""  onMouseUp=""change_po('up',0,'listpic');""  alt=""向上"" />");
                            STB.Append(@"<area shape=""rect"" coords=""7,14,14,21"" href=""javascript:""  onMouseDown=""change_po('down',1,'listpic');"" onMouseUp=""change_po('down',0,'listpic');""  alt=""向下"" />");
                            STB.Append(@"<area shape=""rect"" coords=""0,7,7,14"" href=""javascript:""  onMouseDown=""change_po('left',1,'listpic');""  onMouseUp=""change_po('left',0,'listpic');""   alt=""向左"" />");
                            STB.Append(@"<area shape=""rect"" coords=""14,7,21,14"" href=""javascript:"" onMouseDown=""change_po('right',1,'listpic');"" onMouseUp=""change_po('right',0,'listpic');""  alt=""向右"" />");
                            STB.Append("</map></div></div>");
                        }

                        break;

                }
            }
            // Empty unless edit mode is on and the type is a defined or free tag.
            return STB.ToString();
        }

        /// <summary>
        /// The value ends up as a quoted JavaScript argument inside a double-quoted HTML attribute.
        /// It is therefore JavaScript-string-encoded first and HTML-attribute-encoded second; a
        /// null query value becomes an empty string.
        /// </summary>
        private static string ScriptArgument(string value)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value ?? string.Empty));
        }
        #endregion

        #region 配置标签
        /// <summary>
        /// 配置标签
        /// </summary>
        /// <param name="labelname"></param>
        /// <param name="labelType"></param>
        /// <returns></returns>
        public static Template GetLabel(string labelname, string labelType)
        {
            // Picks the label class and numeric type code from the type name; Regex.Match succeeds
            // on a substring, so a type that merely contains one of these names also matches.
            Template TE = null;
            string labelupName = labelname.ToUpper();
            if (Regex.Match(labelType, "PelneLorDefinTag", RegexOptions.Compiled).Success)
            {

                // Defined tags use CustomLabel with code "1".
                TE = new CustomLabel(labelname, "1");


            }
            else
                if (Regex.Match(labelType, "PelneLorFreeTag", RegexOptions.Compiled).Success)
                {
                    // Free tags are the only ones rendered by FreeLabel, with code "3".
                    TE = new FreeLabel(labelname, "3");


                }
                else
                    if (Regex.Match(labelType, "PelneLorRivetTag", RegexOptions.Compiled).Success)
                    {
                        // Rivet tags also use CustomLabel but with code "2"; any other type
                        // becomes a CustomLabel carrying the type string itself.
                        TE = new CustomLabel(labelname, "2");


                    }
                    else { TE = new CustomLabel(labelname, labelType); }
            // Never null: the last branch covers every other type.
            return TE;
        }

        #endregion

        #region 将参数和期值分离
        /// <summary>
        /// 将参数和期值分离
        /// </summary>
        /// <returns></returns>
        public static string[] GetTagID(string stemp)
        {
            // Stays null when the input is an empty string, so callers get null rather than an
            // empty array.
            string[] stempArr = null;
            try
            {
                if (stemp != "")
                {
                    // "news,3" gives ["news","3"]; a name without commas gives a one-element
                    // array.
                    stempArr = stemp.Split(',');
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return stempArr;
        }
        #endregion

        #region 实例化模型
        /// <summary>
        /// Constructor for the page itself; follow with GetHTML to load the file before replacing
        /// labels.
        /// </summary>
        public Template(string temppath)
        {
            this._temppath = temppath;
        }



        #endregion

        #region 虚方法
        /// <summary>
        /// Hook that loads a label's definition; the base version does nothing.
        /// </summary>
        public virtual void GetContentFromDB() { }
        public virtual string GetLabelContent()
        {
            return String.Empty;
        }
        /// <summary>
        /// Hook that must set _FinalHtmlCode; the base version leaves it empty, so FinalHtmlCode
        /// falls back to its placeholder.
        /// </summary>
        public virtual void MakeHtmlCode() { }

        /// <summary>
        /// Hook for labels whose content is passed in rather than loaded; FrontReplaceLabels uses
        /// it for loop blocks.
        /// </summary>
        public virtual void SetLabelContent(string labelContent) { }
        #endregion

        #region 方法集合
        #region 读取HTML文件源码
        /// <summary>
        /// 读取HTML文件源码
        /// </summary>
        public void GetHTML()
        {
            // Must run before ReplaceLabels or FrontReplaceLabels on a page instance, since both
            // read _tempcontent.
            this._tempcontent = FileHelper.ReadHtml(_temppath);
        }

        #endregion
        #region 是否显示标签方法

        public void GetEidtLable(Boolean ft)
        {
            // Sets the request-wide flag, so it affects every Template rendered later in the same
            // request, not just this instance.
            _whethereidtLable = ft;
        }
        #endregion

        #endregion

        #region 属性集合
        /// <summary>
        /// 最终生成的模板代码
        /// </summary>
        public string FinalHtmlCode
        {
            get
            {
                // A label that rendered any text returns it unchanged.
                if (!string.IsNullOrEmpty(_FinalHtmlCode))
                {
                    return _FinalHtmlCode;
                }
                else
                {
                    // In edit mode an empty label shows the placeholder text "内容暂无", so its frame
                    // has something visible next to it; outside edit mode it renders as nothing.
                    if (_whethereidtLable)
                    {
                        return "内容暂无";
                    }
                    else
                    {
                        return "";
                    }
                }
            }

        }
        /// <summary>
        /// 替换后字符串
        /// </summary>
        public string FinallyContent
        {
            // Holds the replaced template after ReplaceLabels or FrontReplaceLabels; the setter
            // lets callers supply text directly.
            get { return this._tempfinallyconent; }
            set { this._tempfinallyconent = value; }
        }
        /// <summary>
        /// 判断是否需要标签编辑功能
        /// </summary>
        public bool WhethereidtLable
        {
            // Reads the request-wide flag set by GetEidtLable, not a per-instance value.
            get { return _whethereidtLable; }
        }
        /// <summary>
        /// 模板文件路径
        /// </summary>
        public string TempFilePath
        {
            get { return this._temppath; }
        }
        /// <summary>
        /// 源文件
        /// </summary>
        public string OriginalContent
        {
            get { return this._tempcontent; }
        }
        /// <summary>
        /// Rows used by the last FreeLabel render; set only when the query returned at least one
        /// row.
        /// </summary>
        public DataTable FinalDateTable
        {
            get
            {
                return _FinalDateTable;
            }
            set
            {
                _FinalDateTable = value;
            }
        }
        #endregion

    }


    /// <summary>
    /// 自由标签操作类.
    /// </summary>
    public class FreeLabel : Template
    {
        #region 预设数据模型的BLL
        /// <summary>
        /// Created once for the type by the factory and shared by all instances.
        /// </summary>
        public static IFreeLabel IL = DALFactory.DataAccess.CreateFreeLabel();
        #endregion
        #region 属性
        /// <summary>
        /// Filled from StyleContent in GetContentFromDB, the same value as LabelStyle.
        /// </summary>
        private string LabelContent = string.Empty;
        /// <summary>
        /// 标签内容SQL
        /// </summary>
        public string LabelSqlFree
        {
            // The query whose rows fill the style; ParseFields maps placeholders to its column
            // positions.
            get { return LabelSQL; }
            set { LabelSQL = value; }
        }
        private string LabelSQL = string.Empty;
        /// <summary>
        /// 标签样式内容
        /// </summary>
        public string LabelStyleFree
        {
            get { return LabelStyle; }
            set { LabelStyle = value; }
        }
        /// <summary>
        /// The HTML template MakeHtmlCode renders; when empty, the label renders as nothing.
        /// </summary>
        private string LabelStyle = string.Empty;
        /// <summary>
        /// Maps a [*field*] placeholder name to the zero-based position of that column in the
        /// query's select list.
        /// </summary>
        private struct StParam
        {
            /// <summary>
            /// 参数名.
            /// </summary>
            public string name;
            /// <summary>
            /// 参数列号.
            /// </summary>
            public int pos;
        }
        #endregion



        #region 构造方法
        /// <summary>
        /// The name is matched against free_name in GetContentFromDB; the type is "3" when built by
        /// GetLabel.
        /// </summary>
        public FreeLabel(string labelname, string labeltype)
            : base(labelname, labeltype)
        {
        }
        #endregion

        #region 获取自由标签方法
        /// <summary>
        /// 获取自由标签方法
        /// </summary>
        /// <returns></returns>
        public override void GetContentFromDB()
        {
            PelneLor.BLL.Templates.FreeLabel FreeID = new PelneLor.BLL.Templates.FreeLabel();
            // Quotes in the name are doubled before being put into the SQL literal, as in
            // LableEdi.
            List<PelneLor.Model.Templates.FreeLabel> FreeModelList = FreeID.GetListByWhere(" free_name = '" + (_LabelName ?? string.Empty).Replace("'", "''") + "'");
            if (FreeModelList.Count > 0)
            {
                // The first matching record wins; with no match the three fields stay empty and
                // MakeHtmlCode produces empty HTML.
                LabelContent = FreeModelList[0].StyleContent;
                LabelSQL = FreeModelList[0].LabelSql;
                LabelStyle = FreeModelList[0].StyleContent;
            }

        }
        #endregion
        #region 生成自由标签方法
        /// <summary>
        /// 生成自由标签方法
        /// </summary>
        /// <returns></returns>
        public override void MakeHtmlCode()
        {
            // An empty style means nothing to render, so the query is never run.
            if (LabelStyle == string.Empty)
            {
                _FinalHtmlCode = string.Empty;
            }
            else
            {
                string strHTML = LabelStyle;
                #region 插入时间

                // Matches a time placeholder such as [$HH:MI$], where the text between the
                // delimiters contains no '$'.
                string pattern = "\\[\\$[^\\$]+\\$\\]";
                Regex RE = new Regex(pattern, RegexOptions.Compiled);
                Match MA = RE.Match(strHTML);
                // Read once, so every placeholder in one render uses the same moment.
                DateTime tNow = DateTime.Now;
                while (MA.Success)
                {
                    string s = MA.Value;
                    string s1 = MA.Value;
                    // Strips the leading "[$" and trailing "$]", leaving the format text.
                    s1 = System.Text.RegularExpressions.Regex.Replace(s1, @"^\[\$|\$\]$", "");
                    // Remove(0,2) drops the first two digits of the year, giving its last two;
                    // YY04 gives the full year.
                    s1 = s1.Replace("YY02", tNow.Year.ToString().Remove(0, 2));
                    s1 = s1.Replace("YY04", tNow.Year.ToString());
                    // Values are not zero-padded: at 09:05 the placeholder [$HH:MI$] becomes
                    // "9:5". MM is replaced before MI, so a month code is never read as part of a
                    // minute code.
                    s1 = s1.Replace("MM", tNow.Month.ToString());
                    s1 = s1.Replace("DD", tNow.Day.ToString());
                    s1 = s1.Replace("HH", tNow.Hour.ToString());
                    s1 = s1.Replace("MI", tNow.Minute.ToString());
                    s1 = s1.Replace("SS", tNow.Second.ToString());
                    // Each replacement removes a pair of "[$ $]" delimiters, so re-matching from
                    // the start ends once none are left.
                    strHTML = strHTML.Replace(s, s1);
                    MA = RE.Match(strHTML);
                }
                #endregion
                #region 显示记录
                // Collects the [*field*] placeholders that name a selected column, with their
                // positions.
                IList<StParam> lst = ParseFields(strHTML);
                // Runs the stored SQL; its rows fill both numbered record blocks and loop regions.
                DataTable dt = DataHelper.GetDataTableBySql(LabelSQL);
                int iCount = dt.Rows.Count;
                // Zero-based indexes of rows already shown, so that loop regions skip rows a
                // numbered block has used.
                List<int> HandleID = new List<int>();
                // Matches a numbered record block such as {*2 <b>[*title*]</b>*}: n is the
                // one-based row number and c is the block body.
                pattern = "\\{\\*(?<n>\\d+)(?<c>[\\S\\s]*?)\\*\\}";
                Regex regExp = new Regex(pattern, RegexOptions.Compiled);
                Match match = regExp.Match(strHTML);
                for (; match.Success; match = match.NextMatch())
                {
                    string strT = match.Value;
                    string strC = match.Groups["c"].Value.Trim();
                    // Example: {*2 ...*} gives iC 2, meaning row index 1, which is recorded as
                    // used.
                    int iC = Convert.ToInt32(match.Groups["n"].Value);
                    HandleID.Add(iC - 1);
                    if (lst != null)
                    {
                        for (int i = 0; i < lst.Count; i++)
                        {
                            string sName = lst[i].name;
                            string sRet = string.Empty;
                            // A block numbered beyond the row count, or a null cell, gets an empty
                            // value instead.
                            if (dt != null && dt.Rows.Count >= iC && dt.Rows[iC - 1][lst[i].pos] != DBNull.Value)
                            {
                                sRet = dt.Rows[iC - 1][lst[i].pos].ToString();
                            }
                            strC = ReplaceField(strC, sName, sRet);
                        }
                    }
                    // The whole block, delimiters included, is replaced by its filled body.
                    strHTML = strHTML.Replace(strT, strC);
                }
                #endregion
                #region 循环自由标签作用区域的替换
                // Matches a loop region {#...#}; after numbered blocks are filled, this is the
                // part repeated once per remaining row.
                pattern = "\\{\\#[\\s\\S]*?\\#\\}";
                Regex regExp1 = new Regex(pattern, RegexOptions.Compiled);
                match = regExp1.Match(strHTML);
                // NextMatch keeps scanning the text as it was when this loop began, so editing
                // strHTML inside the loop does not disturb the iteration.
                for (; match.Success; match = match.NextMatch())
                {
                    string strT = match.Value;
                    // Drops the two-character delimiters on each side to get the body repeated for
                    // each row.
                    string strC = strT.Substring(2, strT.Length - 4);
                    string sRows = string.Empty; //aa,替换时判断的标签对内容显示条数（输出表的行数）
                    string strHTMLNew = string.Empty;
                    string sCols = string.Empty;
                    pattern = "\\[YX:unLoop,[^\\]]+\\][\\s\\S]*?\\[/YX:unLoop\\]|\\[YX:Loop,[^\\]]+\\][\\s\\S]*?\\[/YX:Loop\\]";
                    Regex regExp3 = new Regex(pattern, RegexOptions.Compiled);
                    // Searches the whole style, not the region, so every region takes its row
                    // count, column count and mode from the first loop tag in the style.
                    Match matchLoopTag = regExp3.Match(strHTML);
                    string sShowMode = string.Empty;
                    if (matchLoopTag.Success)
                    {
                        string sTemp = matchLoopTag.Value.Trim();
                        LabelParse LP1 = new LabelParse(sTemp);
                        LP1.ParseContent();
                        // Values of YX:ShowRows, YX:ShowCols and YX:ShowMode read by LabelParse
                        // from the loop tag's attributes.
                        sRows = LP1.GetParamValue("YX:ShowRows");
                        sCols = LP1.GetParamValue("YX:ShowCols");
                        sShowMode = LP1.GetParamValue("YX:ShowMode");
                    }
                    // With no loop tag, or no row count, the region is replaced by an empty
                    // string.
                    if (sRows != null && !sRows.Equals(""))
                    {
                        StringBuilder sb = new StringBuilder();



                        // Mode "2" lays records out as table cells and starts a new row after
                        // every sCols records; any other mode just concatenates them.
                        if (sShowMode == "2")
                        {

                            // Counts rows looked at, including skipped ones; it drives both the
                            // limit and the row breaks.
                            int iHadParseRecordCounter = 0;

                            for (int i = 0; i < iCount; i++)
                            {
                                iHadParseRecordCounter++;
                                // With 2 rows and 3 columns, at most the first 6 rows are
                                // considered; the seventh stops the loop.
                                if (iHadParseRecordCounter > (int.Parse(sRows) * int.Parse(sCols)))
                                {
                                    break;
                                }
                                // Rows already used by a numbered block or an earlier region are
                                // skipped, and the current row is marked as used.
                                if (HandleID.Contains(i))
                                    continue;
                                HandleID.Add(i);
                                //records
                                string strTemp = strC;
                                if (lst != null)
                                {
                                    for (int j = 0; j < lst.Count; j++)
                                    {
                                        string sName = lst[j].name;
                                        string sRet = string.Empty;
                                        if (dt.Rows[i][lst[j].pos] != DBNull.Value)
                                            sRet = dt.Rows[i][lst[j].pos].ToString();
                                        strTemp = ReplaceField(strTemp, sName, sRet);
                                    }
                                    // Each record becomes one <td> cell; cells are only added when
                                    // there are field placeholders to fill.
                                    sb.Append("<td>");
                                    sb.Append(strTemp);
                                    sb.Append("</td>");
                                }
                                // With 3 columns, "</tr><tr>" follows rows 3 and 6, so the
                                // surrounding style is expected to open and close the table row.
                                if (iHadParseRecordCounter % Convert.ToInt32(sCols) == 0)
                                    sb.Append("</tr><tr>");
                            }
                            strHTMLNew = sb.ToString();

                        }
                        else
                        {




                            // Stops at row index sRows*sCols; example: 2 rows by 3 columns allows
                            // indexes 0 to 5, minus any already used.
                            for (int i = 0; i < iCount; i++)
                            {
                                //判断前端影响共有多少条
                                if (i >= (int.Parse(sRows) * int.Parse(sCols)))
                                {
                                    break;
                                }
                                // Same skipping and marking of used rows as in mode 2.
                                if (HandleID.Contains(i))
                                    continue;
                                HandleID.Add(i);
                                //records
                                string strTemp = strC;
                                if (lst != null)
                                {
                                    for (int j = 0; j < lst.Count; j++)
                                    {
                                        string sName = lst[j].name;
                                        string sRet = string.Empty;
                                        if (dt.Rows[i][lst[j].pos] != DBNull.Value)
                                            sRet = dt.Rows[i][lst[j].pos].ToString();
                                        strTemp = ReplaceField(strTemp, sName, sRet);
                                    }
                                }
                                // Records are appended with no wrapper markup.
                                strHTMLNew += strTemp;
                            }

                        }
                    }

                    // Replaces every copy of this region text with the generated records.
                    strHTML = strHTML.Replace(strT, strHTMLNew);
                }

                #endregion


                #region loop标签
                // The same block pattern used by FrontReplaceLabels, applied here to what remains
                // of the style.
                string patternLoop = "\\[YX:unLoop,[^\\]]+\\][\\s\\S]*?\\[/YX:unLoop\\]|\\[YX:Loop,[^\\]]+\\][\\s\\S]*?\\[/YX:Loop\\]";
                Regex REloop = new Regex(patternLoop, RegexOptions.Compiled);
                Match matchLoop = REloop.Match(strHTML);
                // Re-matches from the start after each replacement, so every block is expanded;
                // this ends only when LabelParse output contains no further block.
                while (matchLoop.Success)
                {
                    string loopTemp = matchLoop.Value.Trim();

                    LabelParse LP = new LabelParse(loopTemp);
                    LP.ParseContent();
                    // LabelParse turns the block and its parameters into its final text.
                    string strLoop = LP.Parse();

                    strHTML = strHTML.Replace(loopTemp, strLoop);
                    matchLoop = REloop.Match(strHTML);
                }


                #endregion


                #region 清理数据

                // Clears the placeholder list so it is not kept after the render.
                if (lst != null)
                    lst.Clear();
                // An empty result table is cleared and disposed here, since it is not kept in
                // _FinalDateTable.
                if (iCount == 0)
                {
                    dt.Clear();
                    dt.Dispose();
                }
                // The fully substituted style becomes the label's HTML returned by FinalHtmlCode.
                _FinalHtmlCode = strHTML;
                if (iCount > 0)
                {
                    // Only a table with rows is kept, so FinalDateTable holds the last non-empty
                    // result or its earlier value.
                    _FinalDateTable = dt;
                }
                #endregion



            }
        }
        #endregion

        #region 原生内部方法
        /// <summary>
        /// Maps each [*field*] placeholder in Input to its column position in LabelSQL's select
        /// list; returns null when the select list cannot be found.
        /// </summary>
        private IList<StParam> ParseFields(string Input)
        {
            // Example: "select top 5 title,addtime from news" gives "title,addtime". The pattern
            // needs single or repeated spaces around "top" and "from"; other layouts give an empty
            // list.
            string sFields = Regex.Match(LabelSQL, @"^select\ +(top\ +\d+\ +)?(?<flds>.+)\ +from\ +.+", RegexOptions.IgnoreCase | RegexOptions.Compiled).Groups["flds"].Value.Trim();
            if (sFields.Equals(string.Empty))
                return null;
            string[] strList = null;
            // Splits the select list on commas; a list with no comma is treated as one column.
            if (sFields.IndexOf(",") > 0)
            {
                strList = sFields.Trim().Split(new char[] { ',' });
            }
            else
            {
                strList = new string[] { sFields };
            }
            // Placeholder form is [*name*]; the lazy match stops at the first "*]".
            string pattern = @"\[\*(?<fld>[\s\S]+?)\*\]";
            IList<StParam> lst = new List<StParam>();
            Regex regExp = new Regex(pattern, RegexOptions.Compiled);
            for (Match match = regExp.Match(Input); match.Success; match = match.NextMatch())
            {
                StParam st;
                st.name = match.Groups["fld"].Value;
                st.pos = -1;
                // A name already mapped is not added twice, so "[*title*] ... [*title*]" yields
                // one entry.
                bool b = false;
                foreach (StParam p in lst)
                {
                    if (p.name.Equals(st.name))
                    {
                        b = true;
                        break;
                    }
                }
                // Names are compared after trimming and are case-sensitive; "[*addtime*]" with the
                // list above gets position 1, while a name not in the list is left out and its
                // placeholder stays unreplaced.
                if (!b)
                {
                    for (int i = 0; i < strList.Length; i++)
                    {
                        if (strList[i].Trim().Equals(st.name.Trim()))
                        {

                            st.pos = i;

                            lst.Add(st);
                            break;
                        }
                    }

                }
            }
            // May be empty when no placeholder names a selected column.
            return lst;
        }
        #endregion

        #region 替换自由标签参数名称方法
        /// <summary>
        /// 替换自由标签参数名称
        /// </summary>
        /// <param name="Input"></param>
        /// <param name="FieldName"></param>
        /// <param name="FieldValue"></param>
        /// <returns></returns>
        protected string ReplaceField(string Input, string FieldName, string FieldValue)
        {
            // Null or blank input yields an empty string, not the input.
            if (Input == null || Input.Trim() == string.Empty)
                return string.Empty;
            string strTmp = Input;
            // Matches the truncating form "(#left([*title*],10)#)", with "left" in any letter
            // case; the field name is escaped so characters such as '.' are taken literally.
            string strPattern = @"\(\#[Ll][Ee][Ff][Tt]\(\[\*" + Regex.Escape(FieldName) + @"\*\]\,(?<n>\d+)\)\#\)";
            Regex r = new Regex(strPattern, RegexOptions.Compiled);
            Match ma = r.Match(Input);
            // When the truncating form is present, only that form is replaced in this call; plain
            // [*title*] copies in the same input are left as they are.
            if (ma.Success)
            {
                int i = int.Parse(ma.Groups["n"].Value);
                // The value is cut by StringHelper.SubString with the given length, 10 in the
                // example above, before substitution.
                FieldValue = StringHelper.SubString(FieldValue, i);
                strTmp = Regex.Replace(Input, strPattern, FieldValue);
            }
            else
            {
                string s1 = testTable(FieldName);
                // Plain form: every "[*name*]" is replaced by the full value.
                strTmp = Input.Replace("[*" + FieldName + "*]", FieldValue);
            }
            return strTmp;
        }

        /// <summary>
        /// Returns the lowercased part before the first dot, so "N.Title" gives "n"; a name without
        /// a dot gives an empty string.
        /// </summary>
        protected string testTable(string FieldName)
        {
            string s = "";
            string s1 = FieldName;
            string[] sp = null;
            if (FieldName.IndexOf('.') != -1)
            {
                sp = FieldName.Split('.');
                s = sp[0];
                s1 = sp[1];
            }
            s = s.ToLower();
            s1 = s1.ToLower();
            return s;
        }
        #endregion
    }
}
