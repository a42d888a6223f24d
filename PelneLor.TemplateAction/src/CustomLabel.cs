/*
 * Represents a custom template label whose body is stored in XML files in the template's label
 * folder. Content is looked up first in label/label.xml and, only if no element there has a
 * matching Name, in label/systemlabel.xml; the text of the first content child becomes
 * LabelContent. GetContentFromDB fills that field, GetLabelContent performs the same lookup and
 * returns it, and SetLabelContent sets it directly. MakeHtmlCode expands every Loop and unLoop
 * block in that content with LabelParse and stores the result in _FinalHtmlCode, so content must
 * be loaded or set before MakeHtmlCode runs.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;



namespace PelneLor.TemplateAction
{
    /// <summary>
    /// Uses _templatepath, _LabelName and _FinalHtmlCode from Template; the constructor passes the
    /// name and type straight through to it.
    /// </summary>
    public class CustomLabel : Template
    {
        #region 字段

        /// <summary>
        /// Shared by the lookup, the setter and the parser; it keeps its previous value when no
        /// label or no content element is found.
        /// </summary>
        private string LabelContent = string.Empty;//标签内容

        #endregion 

        #region 构造器
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="labelname">标签名称</param>
        /// <param name="labeltype">标签类型</param>
        public CustomLabel(string labelname, string labeltype)
            : base(labelname, labeltype)
        {
        }

        #endregion

        #region 方法
        /// <summary>
        /// 从数据库里读取出标签的内容---可重载此方法
        /// 本方法尝试从用户模板的Xml文件中读取标签信息，如果读取不到，则从系统预设Xml文件中读取
        /// </summary>
        public override void GetContentFromDB()
        {
            bool FindFlag = false; //是否已经查询到
            // Works on a copy, so _templatepath itself is left unchanged.
            string NewTemplatepath = _templatepath;

            //使用特殊方法取得最新的模板路径
            if (!string.IsNullOrEmpty(NewTemplatepath))
            {
                // Cuts the path at the first '/' found from index 26 onward; if there is none, the
                // full path is kept.
                int i = NewTemplatepath.IndexOf('/', 26);
                if (i > 0)
                    NewTemplatepath = NewTemplatepath.Substring(0, i);
            }

            //第一步：先查用户的模板是否存在，如果存在，则从中取出相关记录
            string templateFile = System.Web.HttpContext.Current.Server.MapPath("~//" + NewTemplatepath + "/label/label.xml");
            // The user file takes precedence: once a matching Name is found here, systemlabel.xml
            // is not read, even if that label has no content element.
            if (File.Exists(templateFile))
            {
                XmlDocument xml = new XmlDocument();
                // With no XmlResolver, Load does not fetch external DTDs or entities that the file
                // references.
                xml.XmlResolver = null;
                xml.Load(templateFile);
                // The root must be named templetelabel, because otherwise SelectSingleNode returns
                // null and reading ChildNodes throws.
                XmlNodeList xmlNodeLst = xml.SelectSingleNode("templetelabel").ChildNodes;
                if (xmlNodeLst.Count > 0)
                {
                    foreach (XmlNode xnode in xmlNodeLst)
                    {
                        // Children of the root and of each label must all be elements, since each
                        // one is cast to XmlElement and any other node type throws.
                        XmlElement xe = (XmlElement)xnode;
                        // The loop does not stop at a match, so if several labels share a Name,
                        // the last one that has content wins.
                        if (xe.GetAttribute("Name") == _LabelName)
                        {
                            FindFlag = true;  //已经查到
                            //从用户数据中取出相关信息
                            XmlNodeList LabelChlidNodes = xe.ChildNodes;
                            foreach (XmlNode chlidnode in LabelChlidNodes)
                            {
                                XmlElement chlidxe = (XmlElement)chlidnode;
                                if (chlidxe.Name == "content")
                                {
                                    // Only the first content child is read, and InnerText keeps
                                    // just its text.
                                    LabelContent = chlidxe.InnerText;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            //第二步：如果在用户数据中未找到标签，则从系统预设标签中检索
            if (!FindFlag)
            {
                // Fallback: the same search runs over the system preset file in the same label
                // folder.
                string systemmodelname = HttpContext.Current.Server.MapPath("~//" + NewTemplatepath + "/label/systemlabel.xml");
                if (File.Exists(systemmodelname))
                {
                    XmlDocument SystemXml = new XmlDocument();
                    SystemXml.XmlResolver = null;
                    SystemXml.Load(systemmodelname);
                    XmlNodeList xmlNodeLst = SystemXml.SelectSingleNode("templetelabel").ChildNodes;
                    if (xmlNodeLst.Count > 0)
                    {
                        foreach (XmlNode xnode in xmlNodeLst)
                        {
                            XmlElement xe = (XmlElement)xnode;
                            if (xe.GetAttribute("Name") == _LabelName)
                            {
                                FindFlag = true;//已经查到
                                //从用户数据中取出相关信息
                                XmlNodeList LabelChlidNodes = xe.ChildNodes;
                                foreach (XmlNode chlidnode in LabelChlidNodes)
                                {
                                    XmlElement chlidxe = (XmlElement)chlidnode;
                                    if (chlidxe.Name == "content")
                                    {
                                        LabelContent = chlidxe.InnerText;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 取标签的内容
        /// </summary>
        /// <returns></returns>
        public override string GetLabelContent()
        {
            
            // The lookup is repeated on every call, so each call reads the XML files again; a
            // value given to SetLabelContent is overwritten whenever a label with content is
            // found.
            bool FindFlag = false; //是否已经查询到
            string NewTemplatepath = _templatepath;

            //使用特殊方法取得最新的模板路径
            if (!string.IsNullOrEmpty(NewTemplatepath))
            {
                int i = NewTemplatepath.IndexOf('/', 26);
                if (i > 0)
                    NewTemplatepath = NewTemplatepath.Substring(0, i);
            }

            //第一步：先查用户的模板是否存在，如果存在，则从中取出相关记录
            string templateFile = System.Web.HttpContext.Current.Server.MapPath("~//" + NewTemplatepath + "/label/label.xml");
            if (File.Exists(templateFile))
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.Load(templateFile);
                XmlNodeList xmlNodeLst = xml.SelectSingleNode("templetelabel").ChildNodes;
                if (xmlNodeLst.Count > 0)
                {
                    foreach (XmlNode xnode in xmlNodeLst)
                    {
                        XmlElement xe = (XmlElement)xnode;
                        if (xe.GetAttribute("Name") == _LabelName)
                        {
                            FindFlag = true;  //已经查到
                            //取用户数据中取出相关信息
                            XmlNodeList LabelChlidNodes = xe.ChildNodes;
                            foreach (XmlNode chlidnode in LabelChlidNodes)
                            {
                                XmlElement chlidxe = (XmlElement)chlidnode;
                                if (chlidxe.Name == "content")
                                {
                                    LabelContent = chlidxe.InnerText;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            //第二步：如果在用户数据中未找到标签，则从系统预设标签中检索
            if (!FindFlag)
            {
                string systemmodelname = HttpContext.Current.Server.MapPath("~//" + NewTemplatepath + "/label/systemlabel.xml");
                if (File.Exists(systemmodelname))
                {
                    XmlDocument SystemXml = new XmlDocument();
                    SystemXml.XmlResolver = null;
                    SystemXml.Load(systemmodelname);
                    XmlNodeList xmlNodeLst = SystemXml.SelectSingleNode("templetelabel").ChildNodes;
                    if (xmlNodeLst.Count > 0)
                    {
                        foreach (XmlNode xnode in xmlNodeLst)
                        {
                            XmlElement xe = (XmlElement)xnode;
                            if (xe.GetAttribute("Name") == _LabelName)
                            {
                                FindFlag = true;//已经查到
                                //取用户数据中取出相关信息
                                XmlNodeList LabelChlidNodes = xe.ChildNodes;
                                foreach (XmlNode chlidnode in LabelChlidNodes)
                                {
                                    XmlElement chlidxe = (XmlElement)chlidnode;
                                    if (chlidxe.Name == "content")
                                    {
                                        LabelContent = chlidxe.InnerText;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // When neither file holds the label, the previous value (empty at first) is returned.
            return LabelContent;
        }

        /// <summary>
        /// 设置标签的内容
        /// </summary>   
        /// <param name="labelContent">标签内容</param>
        public override void SetLabelContent(string labelContent)
        {
            // Lets callers supply the content directly, and ParseLabelConetent then expands that
            // text.
            LabelContent = labelContent;
        }

        protected  void ParseLabelConetent()
        {
            //对于标签内包含有子标签的，可能会在后续解析处理中发生问题，应采取先从内层标签开始做替换的方法
            //取出标签
            string patt = @"\[YX:unLoop,[^\]]+\][\s\S]*?\[/YX:unLoop\]|\[YX:Loop,[^\]]+\][\s\S]*?\[/YX:Loop\]";

            Regex r = new Regex(patt, RegexOptions.Compiled);
            string tmpHtmlCode = LabelContent;

            Match m = r.Match(tmpHtmlCode);

            while (m.Success)
            {
                string tmpSr = m.Value.Trim();


                // Each block gets a new LabelParse; ParseContent runs before Parse, and Parse's
                // return value is the expanded HTML.
                LabelParse labelparse = new LabelParse(tmpSr);
                labelparse.ParseContent();
                string loopcontent = labelparse.Parse();

                // String.Replace swaps every identical copy of the block at once, so a repeated
                // block is expanded only once.
                tmpHtmlCode = tmpHtmlCode.Replace(tmpSr, loopcontent);

                // Matching restarts at the start of the changed text, so blocks produced by a
                // replacement are found too; the loop ends when none remain.
                m = r.Match(tmpHtmlCode);
            }
            // Content with no blocks is passed through unchanged.
            _FinalHtmlCode = tmpHtmlCode;
        }

        /// <summary>
        /// 生成最终的HTML代码
        /// </summary>
        public override void MakeHtmlCode()
        {
            // Only parses; it does not load content, so the lookup or SetLabelContent must come
            // first.
            ParseLabelConetent();
        }
        #endregion
    }
}
