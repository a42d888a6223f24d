/*
 * On each load, transforms Admin/XML/Region.xml with Admin/XML/Region.xslt and writes the result
 * to Region.html. The class also holds helpers. CreateXMLDocment rebuilds an XML file as a
 * UserRegParams root holding one Param element, whose attributes come from the private inputType
 * and regType enums. The static GetLogo and IsShopOn methods read the first Websitepz record.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Xml.Xsl;
using PelneLor.BLL;
using System.Xml.XPath;
namespace PelneLor.Web
{
    public class TestTag : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // MapPath resolves "./" against the directory of the requested page, so all three
            // files sit relative to that directory.
            string xmlName = System.Web.HttpContext.Current.Server.MapPath("./Admin/XML/Region.xml");  //ԴxmlļĿ¼
            string xsltName = System.Web.HttpContext.Current.Server.MapPath("./Admin/XML/Region.xslt");  //xmlתҪģ
            string outName = System.Web.HttpContext.Current.Server.MapPath("./Region.html");  //תĿļĿ¼
            xml2html(xmlName, xsltName, outName);  //תĿ
        }

        public void xml2html(string xmlName, string xsltName, string outName)
        {
            XslTransform xt = new XslTransform();
            xt.Load(xsltName); //XSLTմļ
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs in the source are parsed. With XmlResolver set to null, no external resources
            // are fetched while reading.
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            XPathDocument xdoc;
            // XPathDocument reads the whole document into memory, so the reader can be disposed
            // before the transform runs.
            using (XmlReader reader = XmlReader.Create(xmlName, settings))
            {
                xdoc = new XPathDocument(reader); //XMLļ
            }
            // Output is written in Encoding.Default, the system's ANSI code page. Close flushes
            // the writer and releases the file.
            XmlWriter xw = new XmlTextWriter(outName, System.Text.Encoding.Default);
            xt.Transform(xdoc, null, xw, null);
            xw.Close();
        }

        /// <summary>
        /// ˽д
        /// ԶһµXMLͨxml
        /// ʽΪ
        /// type  μginputType. text:ı壻password:ڿ;textarea::ı;
        /// regType μginregType. username:û;userpwd:;email:ʼ;mobile:ֻ;tel:̶绰;zip:;jsdate:ʽ;url:վַ;ajax:Ҫ첽У飻other:;
        /// isNull μgin.=0ȷֵʱΪ=1ȷֵʱ.isNullΪ0ʱڶӦregTypeûԶ֤ͣform.inputString("~user:regex:BBS["regexΪԶ֤ͣ]isNullΪ0ʱҲ[isNull:false]
        /// </summary>
        /// <param name="url">ļַ</param>
        private void CreateXMLDocment(string url)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.XmlResolver = null;
            // The file must already exist as well-formed XML to load, even though RemoveAll then
            // discards all of its content.
            xmlDoc.Load(url);
            xmlDoc.RemoveAll();
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.AppendChild(xmldecl);
            XmlElement root = xmlDoc.CreateElement("UserRegParams");

            // This yields <Param type="text" regType="other" isNull="0">电子邮件地址</Param>, because
            // enum ToString gives the member name.
            System.Xml.XmlNode node = CreateElement(xmlDoc, inputType.text, regType.other, false, "电子邮件地址");
            root.AppendChild(node);
            xmlDoc.AppendChild(root);
            xmlDoc.Save(url);
        }

        private XmlNode CreateElement(XmlDocument xmlDoc, inputType iType, regType rType, bool isNull, string value)
        {
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, "Param", "");
            XmlAttribute attr = xmlDoc.CreateAttribute("type");
            attr.Value = iType.ToString();
            node.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("regType");
            attr.Value = rType.ToString();
            node.Attributes.Append(attr);
            attr = xmlDoc.CreateAttribute("isNull");
            // isNull is written as "1" for true and "0" for false.
            attr.Value = isNull ? "1" : "0";
            node.Attributes.Append(attr);
            node.InnerText = value;
            return node;
        }


        /// <summary>
        /// Returns WP_Logdz from the first Websitepz record, or an empty string when there are no
        /// records.
        /// </summary>
        public static string GetLogo()
        {
            string result = string.Empty;

            PelneLor.BLL.Websitepz pz = new Websitepz();
            List<PelneLor.Model.WebsitePz> model = pz.GetAll();
            if (model.Count > 0)
            {
                result = model[0].WP_Logdz;
            }
            return result;
        }

        public static string IsShopOn()
        {
            string result = string.Empty;//ʾ
            PelneLor.BLL.Websitepz pz = new PelneLor.BLL.Websitepz();
            List<PelneLor.Model.WebsitePz> model = pz.GetAll();
            // Returns an inline style that hides the element when the first record's WhetherShop
            // is 1. Otherwise it returns an empty string and the element stays visible.
            if (model.Count > 0 && model[0].WhetherShop == 1)
            {
                result = "style='display:none;'";
            }
            return result;
        }

        #region ˽лɫɸ
        /// <summary>
        /// The member names of these enums are written verbatim as attribute values, so renaming a
        /// member changes the XML.
        /// </summary>
        private enum inputType
        {
            text, password, textarea
        }


        private enum regType
        {
            username, userpwd, email, mobile, tel, zip, jsdate, url, ajax, other
        }
        #endregion
    }
}
