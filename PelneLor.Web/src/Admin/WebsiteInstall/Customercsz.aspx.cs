/*
 * Edits the member registration settings and rebuilds the XML that drives the registration form.
 * On first load it checks view permission, fills the field pickers from MemberInfo.xml and
 * Region.xml, binds the member groups, and copies the first stored settings record into the
 * controls, keeping that record's id in ViewState. On save it checks the dates, copies every
 * control back into a Customercsz model, and rewrites Region.xml from the chosen required and
 * optional fields. It then either amends the stored record, turning Region.xml into Region.html
 * through Region.xslt first, or creates a new record when none was loaded. The helper methods
 * build the Param elements and attributes that Region.xml is made of.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using PelneLor.BLL;
using PelneLor.Model;
using System.Collections.Generic;
using Shop.Web.UI;

namespace PelneLor.Web.Admin.WebsiteInstall
{
    public partial class Customercsz : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //管理员操作权限
            if (!PowerTree.PowerPass.isPass("009001009", PowerTree.PowerPanel.PowerType.see))
            {
                // bp is created when the field is initialised, so it already exists here.
                bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
            }
            if (!IsPostBack)
            {
                //会员注册选项――自定义项
                XmlDocument xmldoc = new XmlDocument();  //实例化XML文档对象
                xmldoc.Load(Server.MapPath("~/Admin/XML/MemberInfo.xml"));   //装载xml文件
                // The file must hold a MemberInfo element whose genre is 'Auto'; otherwise
                // SelectSingleNode returns null and reading ChildNodes throws.
                XmlNodeList nodes = xmldoc.SelectSingleNode("/MemberRegister/MemberInfo[@genre='Auto']").ChildNodes;
                foreach (XmlNode xn in nodes)
                {
                    // Every child must be an element: for a comment or text node the cast yields
                    // null and GetAttribute throws.
                    XmlElement xe = xn as XmlElement;
                    // Entries without a name are skipped; each item shows the value attribute and
                    // posts the name attribute.
                    if (xe.GetAttribute("name") != "")
                    {
                        lbOption.Items.Add(new ListItem(xe.GetAttribute("value").ToString(), xe.GetAttribute("name").ToString()));
                    }
                }
                //会员注册选项――必填项
                XPathDocument doc = new XPathDocument(Server.MapPath("~/Admin/XML/Region.xml"));  //装载xml文件
                XPathNavigator navigator = doc.CreateNavigator();
                // Params whose isnull is '1' fill the required list; those with '0' fill the
                // optional list further on.
                XPathNodeIterator iter = navigator.Select("/UserRegParams/Param[@isnull='1']");
                while (iter.MoveNext())
                {
                    // Passing true for matchSelf makes the Param itself the first match, so each
                    // Param adds its own item (its text, its name attribute or "" if absent) and
                    // then one item for each element below it.
                    XPathNodeIterator childIter = iter.Current.SelectDescendants(XPathNodeType.Element, true);
                    while (childIter.MoveNext())
                    {
                        lbbx.Items.Add(new ListItem(childIter.Current.Value, childIter.Current.GetAttribute("name", "")));
                    }
                }
                //会员注册选项――选填项
                XPathDocument doc2 = new XPathDocument(Server.MapPath("~/Admin/XML/Region.xml"));  //装载xml文件
                XPathNavigator navigator2 = doc2.CreateNavigator();
                XPathNodeIterator iter2 = navigator2.Select("/UserRegParams/Param[@isnull='0']");
                while (iter2.MoveNext())
                {
                    XPathNodeIterator childIter2 = iter2.Current.SelectDescendants(XPathNodeType.Element, true);
                    while (childIter2.MoveNext())
                    {
                        lbxt.Items.Add(new ListItem(childIter2.Current.Value, childIter2.Current.GetAttribute("name", "")));
                    }
                }

                //注册会员默认的会员组
                BLL.MemberRand mrBll = new BLL.MemberRand();  //实例化会员事物层
                // Groups show Rank_name and post Rank_ID; the saved default group is matched
                // against Rank_ID below.
                List<Model.MemberRand> mrList = mrBll.GetAll();
                this.DropDownList1.DataSource = mrList;
                this.DropDownList1.DataTextField = "Rank_name";
                this.DropDownList1.DataValueField = "Rank_ID";
                this.DropDownList1.DataBind();
                //绑定
                BLL.Customercsz csBll = new BLL.Customercsz();  //实例化会员参数表的逻辑层
                List<Model.Customercsz> listcsz = csBll.GetAll();  //得到一个会员参数表对象
                // An empty id marks that no settings record exists yet; Button1_Click reads it to
                // choose between Amend and Create.
                ViewState["ID"] = "";
                // Only the first record is used, even when several are returned.
                if (listcsz.Count != 0)
                {
                    // Each stored value must match an item in its RadioButtonList, or setting
                    // SelectedValue throws; only the group dropdown is checked first with
                    // FindByValue.
                    this.dczc.SelectedValue = listcsz[0].CP_Email.ToString();  //电子邮件验证
                    this.txtjzceyhm.Text = listcsz[0].CP_Jzzc;  //禁止用户名
                    this.wtyz.SelectedValue = listcsz[0].CP_Hdyz.ToString();  //问题验证
                    this.txtwt1.Text = listcsz[0].CP_Hdyzwtone;  //问题验证文体
                    this.txtwt2.Text = listcsz[0].CP_Hdyzwttwo;  //问题验证文体
                    this.glyrz.SelectedValue = listcsz[0].CP_Glyrz.ToString();  //管理员认证
                    this.yjrz.SelectedValue = listcsz[0].CP_Yjyz.ToString();   //邮件认证
                    this.txtqz.Text = listcsz[0].CP_Fsyzyjlr;  //认证前缀
                    if (this.DropDownList1.Items.FindByValue(listcsz[0].CP_Zchssz) != null) this.DropDownList1.SelectedValue = listcsz[0].CP_Zchssz;   //注册后的所属组
                    this.txtcesjf.Text = listcsz[0].CP_Zcsjf;   //注册送积分
                    this.mmfs.SelectedValue = listcsz[0].CP_Zhmmfs.ToString();   //账户密码分失
                    this.txtdlsjf.Text = listcsz[0].CP_Dljf.ToString();   //登录送积分
                    this.txthd1.Text = listcsz[0].CP_Wthdone;   //问题回答文体
                    this.txthd2.Text = listcsz[0].CP_Wthdtwo;   //问题回答文体
                    this.zsdj.SelectedValue = listcsz[0].CP_Zczsdj.ToString();  //赠送点券
                    this.txtdjsl.Text = listcsz[0].CP_Zcdjsl.ToString();   //点券数量
                    // The stored dates pass through a string and back, so the conversion follows
                    // the current culture.
                    this.dpStart.Date = Convert.ToDateTime(listcsz[0].CP_Zsqsj.ToString());   //赠送日期
                    this.dpEnd.Date = Convert.ToDateTime(listcsz[0].CP_Zsjsj.ToString());   //赠送日期
                    this.hyrz.SelectedValue = listcsz[0].CP_Hyduyz.ToString();   //会员推荐
                    this.tyhuh.SelectedValue = listcsz[0].CP_Hyddl.ToString();   //同一电脑
                    //拟定名称与记账点对应
                    string[] zj = listcsz[0].CP_Jzdjrh.Split(':');
                    this.txtzj.Text = zj[0].ToString();  //奖励
                    this.TextBox2.Text = zj[1].ToString();   //单位
                    //有效期
                    string[] yx = listcsz[0].CP_Jzyxqbl.Split(':');
                    this.TextBox3.Text = yx[0].ToString();
                    this.TextBox4.Text = yx[1].ToString();
                    //点券积分
                    string[] djjf = listcsz[0].CP_Jfdjbl.Split(':');
                    this.TextBox5.Text = djjf[0].ToString();
                    this.TextBox6.Text = djjf[1].ToString();
                    //点券有效期
                    string[] djyx = listcsz[0].CP_Jfyxqbl.Split(':');
                    this.TextBox8.Text = djyx[0].ToString();
                    this.TextBox9.Text = djyx[1].ToString();
                    this.txtdjmc.Text = listcsz[0].CP_Djmc;  //点券名称
                    this.txtdjdw.Text = listcsz[0].CP_Djdw;  //点券单位
                    this.zcgn.SelectedValue = listcsz[0].CP_Kqzc.ToString();    //开启注册功能
                    // Set last, so it holds an id only when every assignment above has succeeded.
                    this.ViewState["ID"] = listcsz[0].CP_ID.ToString();
                }
            }
        }

        //检测页面权限
        BasePage bp = new BasePage();

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!PowerTree.PowerPass.isPass("009001013", PowerTree.PowerPanel.PowerType.update))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有修改用户参数配置的权限！","../index.aspx");
            }
            // A start after the end saves nothing and shows only the message; equal dates are
            // accepted.
            if (Convert.ToDateTime(dpStart.Date.ToString()) > Convert.ToDateTime(dpEnd.Date.ToString()))
            {
                Label1.Text = "结束日期小于开始日期";
            }
            else
            {
                //会员常数配置
                BLL.Customercsz csBll = new BLL.Customercsz();  //实例化会员参数表的逻辑层
                Model.Customercsz csModal = new Model.Customercsz(); //实例化会员参数表 
                //邮件账户验证
                csModal.CP_Email = Convert.ToInt32(this.dczc.SelectedValue); //电子邮件验证
                csModal.CP_Jzzc = this.txtjzceyhm.Text.Trim();   //禁止用户名
                // Always written as "1"; no control on this page sets it.
                csModal.CP_Zcbt = "1";   //注册标题
                //问题认证
                csModal.CP_Hdyz = Convert.ToInt32(this.wtyz.SelectedValue);  //问题验证
                csModal.CP_Hdyzwtone = this.txtwt1.Text.Trim();   //问题验证文体
                csModal.CP_Hdyzwttwo = this.txtwt2.Text.Trim();    //问题验证文体
                ////管理员认证
                csModal.CP_Glyrz = Convert.ToInt32(this.glyrz.SelectedValue);   //管理员认证
                ////邮件认证
                csModal.CP_Yjyz = Convert.ToInt32(this.yjrz.SelectedValue);   //邮件认证
                csModal.CP_Fsyzyjlr = this.txtqz.Text.Trim();   //认证前缀
                //会员积分
                csModal.CP_Zchssz = this.DropDownList1.SelectedValue.ToString(); //注册后的所属组
                csModal.CP_Zcsjf = this.txtcesjf.Text.Trim();   //注册送积分
                //账户密码
                csModal.CP_Zhmmfs = Convert.ToInt32(this.mmfs.SelectedValue);  //账户密码分失
                // Convert.ToDecimal and the Convert.ToInt32 calls below throw on non-numeric text,
                // which stops the save before any XML or database write.
                csModal.CP_Dljf = Convert.ToDecimal(this.txtdlsjf.Text.ToString());   //登录送积分
                //会员认证
                csModal.CP_Wthdone = this.txthd1.Text.Trim();  //问题回答文体
                csModal.CP_Wthdtwo = this.txthd2.Text.Trim();  //问题回答文体
                //会员点券
                csModal.CP_Zczsdj = Convert.ToInt32(zsdj.SelectedValue);  //赠送点券
                csModal.CP_Zcdjsl = Convert.ToInt32(txtdjsl.Text.Trim());  //点券数量
                //日期处理
                csModal.CP_Zsqsj = Convert.ToDateTime(dpStart.Date.ToString());  //赠送起始时间
                csModal.CP_Zsjsj = Convert.ToDateTime(dpEnd.Date.ToString());  //赠送截止时间
                //会员推荐
                csModal.CP_Hyduyz = Convert.ToInt32(hyrz.SelectedValue);  //会员推荐
                csModal.CP_Hyddl = Convert.ToInt32(tyhuh.SelectedValue);  //同一电脑
                // Joined with ':' to match the Split used on load; a colon typed inside a box
                // shifts the parts on the next load, as in "1:2" plus "3" reloading as 1 and 2.
                csModal.CP_Jzdjrh = txtzj.Text.Trim() + ":" + TextBox2.Text.Trim();  //拟定名称与记账点对应
                //有效期 
                csModal.CP_Jzyxqbl = TextBox3.Text.Trim() + ":" + TextBox4.Text.Trim();  //有效期
                csModal.CP_Jfdjbl = TextBox5.Text.Trim() + ":" + TextBox6.Text.Trim();  //点券积分
                csModal.CP_Jfyxqbl = TextBox8.Text.Trim() + ":" + TextBox9.Text.Trim();  //点券有效期
                csModal.CP_Djmc = txtdjmc.Text.Trim();  //点券名称
                csModal.CP_Djdw = txtdjdw.Text.Trim();  //点券单位
                csModal.CP_Zckx = "1";  //开启注册 
                // CP_ID is filled in only on the amend path below; Create gets the model without
                // it.
                csModal.CP_ByID = 0;
                csModal.CP_Kqzc = Convert.ToInt32(zcgn.SelectedValue);   //开启注册功能
            #region 控制创建注册用户信息
                //会员注册信息xml 

                XmlDocument xmldoc;
                XmlNode xmlnode;
                XmlElement xmlelem;
                XmlNode xmlelem2;
                XmlElement root;
                XmlAttribute xa;

                // Load parses the existing file, so it must exist and be well-formed, even though
                // RemoveAll then clears everything it read.
                xmldoc = new XmlDocument();
                // Resolved against this request's folder; for a page under Admin/WebsiteInstall it
                // is the same file Page_Load reads as ~/Admin/XML/Region.xml.
                string path = System.Web.HttpContext.Current.Server.MapPath("../XML/Region.xml");
                xmldoc.Load(path);
                xmldoc.RemoveAll();                                         //移出所有的节点   
                XmlDeclaration xmldecl;
                xmldecl = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);  //创建文件声明  
                xmldoc.AppendChild(xmldecl);                               //添加到文档中去；  

                root = xmldoc.CreateElement("UserRegParams");               //创建一个根节点 
                xa = xmldoc.CreateAttribute("title");                       //添加一个属性 
                xa.Value = "用户注册";                                      //设置属性值  
                root.Attributes.Append(xa);
                // When registration is switched off, the file holds only one noreg Param, and the
                // selected fields, email, hidden fields and button are all left out.
                if (this.zcgn.SelectedItem.Value == "0")   //暂停会员注册
                {
                    xmlnode = CreateNode(xmldoc, "暂停用户注册");
                    xmlnode = AddAttr(xmldoc, xmlnode, "type", "noreg");
                    xmlnode = AddAttr(xmldoc, xmlnode, "describe", "因为什么原因,本网站暂停用户注册.");
                    root.AppendChild(xmlnode);
                }
                else
                {
                    //必填项
                    if (!String.IsNullOrEmpty(Request["lbbx"]))
                    {
                        xmlelem2 = null;
                        string s = Request["lbbx"].ToString();
                        string[] ss = s.Split(',');
                        for (int i = 0; i < ss.Length; i++)
                        {
                            //连接Xml文档 
                            XmlDocument xml = new XmlDocument();
                            // MemberInfo.xml is loaded again for every selected name; only names
                            // found among its Auto entries are written, and any other selection is
                            // silently dropped.
                            xml.Load(Server.MapPath("~/Admin/XML/MemberInfo.xml"));
                            XmlNodeList nodes = xml.SelectSingleNode("/MemberRegister/MemberInfo[@genre='Auto']").ChildNodes;
                            foreach (XmlNode xn in nodes)
                            {
                                XmlElement xe = xn as XmlElement;
                                if (xe.GetAttribute("name") == ss[i])
                                {
                                    // Required fields are written with isnull "1", as text inputs
                                    // with the regType other.
                                    xmlelem2 = CreateElement(xmldoc, inputType.text, regType.other, true, xe.GetAttribute("value").ToString(), xe.GetAttribute("name").ToString());
                                    root.AppendChild(xmlelem2);
                                    xmlelem2 = null;
                                }
                            }
                        }

                    }
                    //选填项
                    if (!String.IsNullOrEmpty(Request["lbxt"]))
                    {
                        // Optional fields follow the required ones, with isnull "0"; a name picked
                        // in both lists is written twice.
                        xmlelem2 = null;
                        string s = Request["lbxt"].ToString();
                        string[] ss = s.Split(',');
                        for (int i = 0; i < ss.Length; i++)
                        {
                            //连接Xml文档 
                            XmlDocument xml = new XmlDocument();
                            xml.Load(Server.MapPath("~/Admin/XML/MemberInfo.xml"));
                            XmlNodeList nodes = xml.SelectSingleNode("/MemberRegister/MemberInfo[@genre='Auto']").ChildNodes;
                            foreach (XmlNode xn in nodes)
                            {
                                XmlElement xe = xn as XmlElement;
                                if (xe.GetAttribute("name") == ss[i])
                                {
                                    xmlelem2 = CreateElement(xmldoc, inputType.text, regType.other, false, xe.GetAttribute("value").ToString(), xe.GetAttribute("name").ToString());
                                    root.AppendChild(xmlelem2);
                                    xmlelem2 = null;
                                }
                            }
                        }

                    }

                    //注册-》邮箱
                    xmlnode = CreateNode(xmldoc, "电子邮件");
                    xmlnode = AddAttr(xmldoc, xmlnode, "name", "Email");
                    xmlnode = AddAttr(xmldoc, xmlnode, "type", "text");
                    xmlnode = AddAttr(xmldoc, xmlnode, "regType", "email");
                    xmlnode = AddAttr(xmldoc, xmlnode, "isnull", "0");
                    if (this.dczc.SelectedItem.Value == "0")
                    {
                        xmlnode = AddAttr(xmldoc, xmlnode, "ajaxurl", "ajaxtest.aspx");
                    }
                    root.AppendChild(xmlnode);

                    //注册-》隐藏域：会员组号
                    xmlnode = CreateNode(xmldoc, "");
                    xmlnode = AddAttr(xmldoc, xmlnode, "name", "memgroup");
                    xmlnode = AddAttr(xmldoc, xmlnode, "type", "hidden");
                    // SelectedItem is null when no member groups exist, and reading Value then
                    // throws.
                    xmlnode = AddAttr(xmldoc, xmlnode, "value", this.DropDownList1.SelectedItem.Value);
                    root.AppendChild(xmlnode);

                    //注册-》隐藏域：邮件认证
                    xmlnode = CreateNode(xmldoc, "");
                    xmlnode = AddAttr(xmldoc, xmlnode, "name", "yjrz");
                    xmlnode = AddAttr(xmldoc, xmlnode, "type", "hidden");
                    xmlnode = AddAttr(xmldoc, xmlnode, "value", this.yjrz.SelectedItem.Value);
                    root.AppendChild(xmlnode);

                    //注册-》隐藏域：管理员认证
                    xmlnode = CreateNode(xmldoc, "");
                    xmlnode = AddAttr(xmldoc, xmlnode, "name", "glyrz");
                    xmlnode = AddAttr(xmldoc, xmlnode, "type", "hidden");
                    xmlnode = AddAttr(xmldoc, xmlnode, "value", this.glyrz.SelectedItem.Value);
                    root.AppendChild(xmlnode);

                    //注册-》注册按钮
                    xmlnode = CreateNode(xmldoc, "");
                    xmlnode = AddAttr(xmldoc, xmlnode, "type", "submit");
                    xmlnode = AddAttr(xmldoc, xmlnode, "value", "注册");
                    root.AppendChild(xmlnode);
                }

                // The root is attached only after its children are built, and after the
                // declaration, so the declaration stays first in the file.
                xmldoc.AppendChild(root);              //添加进入根节点; 
                // Overwrites Region.xml completely; none of its earlier content is kept.
                xmldoc.Save(path);
            #endregion
            //修改会员常数配置
                if (this.ViewState["ID"].ToString() != string.Empty)
                {
                    string xmlName = System.Web.HttpContext.Current.Server.MapPath("../XML/Region.xml");
                    string xsltName = System.Web.HttpContext.Current.Server.MapPath("../XML/Region.xslt");
                    string outName = System.Web.HttpContext.Current.Server.MapPath("~/Region.html");
                    xml2html(xmlName, xsltName, outName);
                    csModal.CP_ID =Convert.ToInt32(this.ViewState["ID"].ToString());
                    // Success is a positive count from Amend; otherwise no message appears and
                    // only the label is cleared.
                    if (csBll.Amend(csModal) > 0)
                    {
                        bp.PageRight("修改成功。", "Customercsz.aspx");
                    }
                }
                else
                {
                    ////创建会员常数配置
                    csBll.Create(csModal);
                }
                // Clears any earlier date error once the save path has run.
                Label1.Text = string.Empty;
            }  
        }
       
    #region 自定义方法 

        /// <summary>
        /// 自定义一个创建基本节点的方法  
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="iType">类型</param>
        /// <param name="rType">验证类型</param>
        /// <param name="isNull">是否必填</param>
        /// <param name="value">显示值</param>
        /// <returns></returns>
        private XmlNode CreateElement(XmlDocument xmlDoc, inputType iType, regType rType, bool isNull, string value, string namenum)
        {
            // Builds one Param: its text is the label to show, and its attributes are written in
            // the order type, regType, isnull, name.
            XmlNode element = CreateNode(xmlDoc, value);
            // When the label equals this exact string, iType and rType are ignored and code is
            // written for both.
            if (value == "验证码")
            {
                element = AddAttr(xmlDoc, element, "type", inputType.code.ToString());
                element = AddAttr(xmlDoc, element, "regType", regType.code.ToString());
            }
            else
            {
                element = AddAttr(xmlDoc, element, "type", iType.ToString());
                element = AddAttr(xmlDoc, element, "regType", rType.ToString());
            }
            // Writes isnull as "1" for required and "0" for optional, the same values Page_Load
            // selects on.
            element = AddAttr(xmlDoc, element, "isnull", isNull == true ? "1" : "0");
            // namenum becomes the name attribute, which Page_Load later uses as the list item
            // value.
            element = AddAttr(xmlDoc, element, "name", namenum);  
            return element;
        }
        /// <summary>
        /// 创建节点
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="value">节点InnerText</param>
        /// <returns></returns>
        private XmlNode CreateNode(XmlDocument xmlDoc, string value)
        {
            // Every field is a Param element with no namespace; InnerText escapes the label, so
            // markup in it is stored as text.
            XmlNode elem = xmlDoc.CreateNode(XmlNodeType.Element, "Param", ""); //创建一个节点 
            elem.InnerText = value;                            //设置文本 
            return elem;
        }
        /// <summary>
        /// 创建项节点（ListControls控件才使用）
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="value">节点InnerText</param>
        /// <returns></returns>
        private XmlNode CreateChildNode(XmlDocument xmlDoc, string value)
        {
            // Same as CreateNode but makes an item element, for the options of a list-type field.
            XmlNode elem = xmlDoc.CreateNode(XmlNodeType.Element, "item", ""); //创建一个节点 
            elem.InnerText = value;                            //设置文本 
            return elem;
        }
        /// <summary>
        /// 添加属性
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="xNode">XmlNode</param>
        /// <param name="attrName">属性名</param>
        /// <param name="attrValue">属性值</param>
        /// <returns></returns>
        private XmlNode AddAttr(XmlDocument xmlDoc, XmlNode xNode, string attrName, string attrValue)
        {
            // XmlAttributeCollection.Append replaces an attribute of the same name, so calling
            // this twice with one name keeps the second value.
            XmlAttribute xa = xmlDoc.CreateAttribute(attrName); //添加一个属性 
            xa.Value = attrValue;                               //设置属性值  
            xNode.Attributes.Append(xa);
            // Returns the same node it was given, which lets callers chain calls by reassigning.
            return xNode;
        }
        /// <summary>
        /// 把xml文件转换为一个html文件
        /// </summary>
        /// <param name="xmlName">xml文件名</param>
        /// <param name="xsltName">xslt文件名</param>
        /// <param name="outName">输出的文件名</param>
        private void xml2html(string xmlName, string xsltName, string outName)
        {
            // Loads the stylesheet, then writes the transformed Region.xml into outName,
            // overwriting it.
            XslTransform xt = new XslTransform();
            xt.Load(xsltName);
            XPathDocument xd = new XPathDocument(xmlName);
            // Encoding.Default is the system's ANSI code page under the .NET Framework, so the
            // HTML is not written as UTF-8.
            XmlWriter output = new XmlTextWriter(outName, System.Text.Encoding.Default);
            xt.Transform(xd, null, output, null);
            // Closing the writer flushes the output; until then the HTML file may be incomplete.
            output.Close();
        }
    #endregion
        protected RadioButtonList zcgn;
        protected RadioButtonList dczc;
        protected RadioButtonList zsdj;
        protected RadioButtonList wtyz;
        protected TextBox txtwt1;
        protected TextBox txthd1;
        protected TextBox txtwt2;
        protected TextBox txthd2;
        protected RadioButtonList glyrz;
        protected RadioButtonList yjrz;
        protected RadioButtonList mmfs;
        protected TextBox txtjzceyhm;
        protected ListBox lbOption;
        protected ListBox lbbx;
        protected ListBox lbxt;
        protected TextBox txtqz;
        protected DropDownList DropDownList1;
        protected TextBox txtcesjf;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox txtdlsjf;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtdjsl;
        protected CompareValidator CompareValidator1;
        protected CustomControls.DatePicker dpStart;
        protected CustomControls.DatePicker dpEnd;
        protected Label Label1;
        protected RadioButtonList hyrz;
        protected RadioButtonList tyhuh;
        protected TextBox txtzj;
        protected TextBox TextBox2;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected RegularExpressionValidator RegularExpressionValidator8;
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected RegularExpressionValidator RegularExpressionValidator9;
        protected TextBox TextBox5;
        protected TextBox TextBox6;
        protected RegularExpressionValidator RegularExpressionValidator6;
        protected RegularExpressionValidator RegularExpressionValidator10;
        protected TextBox TextBox8;
        protected TextBox TextBox9;
        protected RegularExpressionValidator RegularExpressionValidator7;
        protected RegularExpressionValidator RegularExpressionValidator11;
        protected TextBox txtdjmc;
        protected TextBox txtdjdw;
        protected Button Button1; 
        protected void ListBox2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    #region 内部数据

        /// <summary>
        /// ToString turns these names into attribute values, so inputType.text is written as
        /// "text"; this page writes only text and code.
        /// </summary>
        private enum inputType
        {
            text, password, textarea, radio, checkboxlist, code
        }
        /// <summary>
        /// Written as regType attribute values; this page uses only other and code for custom
        /// fields and writes "email" as a literal.
        /// </summary>
        private enum regType
        {
            username, userpwd, email, mobile, tel, zip, url, code, other
        }
    #endregion

    }
}
