/*
 * Keeps a short list of item elements, each with id, px and name attributes, under the bcaster
 * root of an XML file, and shows them in a grid. Every handler loads the file fresh, changes the
 * in-memory document and saves it back. Between requests the only state is the file itself and the
 * hidden id held in TextBox3. On first load, a YX_ID query value fills the edit boxes from the
 * matching element. The button then replaces that element or inserts a new one, and redirects back
 * to the page. Items are removed by id through the grid's delete event or the AjaxPro-marked
 * method.
 */
using System;
using System.Data;

using System.Xml;
using System.Xml.Serialization;

using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using PelneLor.Common;
using PelneLor.BLL;
using System.Data.SqlClient;

using PelneLor.DBUtility;

using AjaxPro;

namespace PelneLor.Web.Admin.Accessories
{
    public class Rmcx : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label2;
        protected TextBox TextBox2;
        protected RequiredFieldValidator RequiredFieldValidator2;
        /// <summary>
        /// Holds the id of the element being edited. Empty means the button adds a new element.
        /// WritePicNewsXML reads it to choose replace mode and clears it afterwards.
        /// </summary>
        protected TextBox TextBox3;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Button Button1;
        protected GridView GridView1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // YX_ID marks edit mode. Convert.ToInt32 throws on a non-numeric value, and an id
                // that matches no element leaves the boxes empty.
                if (Request.QueryString["YX_ID"] != null)//编辑
                {
                    int id = Convert.ToInt32(Request.QueryString["YX_ID"]);

                    XmlDocument doc = new XmlDocument();
                    doc.Load(System.Web.HttpContext.Current.Server.MapPath("../XML/Rmss.xml"));

                    // SelectSingleNode returns null when no bcaster root exists, and ChildNodes
                    // would then throw, so every method here requires that root.
                    XmlNodeList nds = doc.SelectSingleNode("bcaster").ChildNodes;
                    foreach (XmlNode nd in nds)
                    {
                        //get node.
                        XmlElement xe = (XmlElement)nd;
                        // Ids are compared as text, so an attribute written as 07 does not match
                        // YX_ID 7. The cast above throws if a child of the root is a comment
                        // rather than an element.
                        if (xe.GetAttribute("id") == id.ToString())
                        {
                            this.TextBox1.Text = xe.GetAttribute("px");
                            this.TextBox2.Text = xe.GetAttribute("name");
                            // Putting the id into TextBox3 is what makes the next button click
                            // replace this element instead of adding one.
                            this.TextBox3.Text = xe.GetAttribute("id");
                            break;
                        }
                    }
                }
                // The file is loaded a second time only to count the items. The grid is bound only
                // when at least one item exists.
                XmlDocument doc1 = new XmlDocument();
                doc1.Load(System.Web.HttpContext.Current.Server.MapPath("../XML/Rmss.xml"));

                XmlNodeList nds1 = doc1.SelectSingleNode("bcaster").ChildNodes;
                if (nds1.Count != 0)
                {
                    grid();
                }
            }
        }
        /// <summary>
        /// DataSet.ReadXml infers a table from the item elements, so the grid's columns come from
        /// their attributes. The path is resolved relative to the current request's folder.
        /// </summary>
        private void grid()
        {

            string str = Server.MapPath("../XML/Rmss.xml");

            DataSet ds = new DataSet("Data");
            ds.ReadXml(str);
            GridView1.DataSource = ds;
            GridView1.DataBind();


        }



        protected void Button1_Click(object sender, EventArgs e)
        {
            string px = TextBox1.Text.Trim();//排序
            PelneLor.BLL.Pro_Categories cp = new Pro_Categories();
            string name = TextBox2.Text.Trim();
            // A non-empty hidden id is passed through for replacement. Otherwise "0" is passed,
            // which WritePicNewsXML takes as a request to generate a new id.
            if (TextBox3.Text.ToString() != "")//修改
            {
                WritePicNewsXML(TextBox3.Text.ToString(), px, name);
            }
            else//增加
            {
                WritePicNewsXML("0", px, name);
            }
            // Redirecting turns the next request into a fresh GET, so Page_Load rebinds the grid
            // from the file just saved.
            System.Web.HttpContext.Current.Response.Redirect("Rmcx.aspx");

        }
        /// <summary>
        /// file a xml
        /// </summary>
        private void CreateXMLDocment()
        {

        }
        /// <summary>
        /// 读取、重写XML文件
        /// </summary>
        /// <param name="id">分类ID</param>
        public void WritePicNewsXML(string id, string px, string name)
        {
            //加载XML文档
            XmlDocument myDoc = new XmlDocument();
            myDoc.Load(System.Web.HttpContext.Current.Server.MapPath("../XML/Rmss.xml"));
            //获得根节点并取所有子节点
            XmlNodeList nodess = myDoc.SelectSingleNode("bcaster").ChildNodes;

            // The loop serves both modes. In replace mode it removes the element whose id matches
            // and stops. In add mode the id is derived from the first element only, because id
            // stops being "0" after one step. Example: ids 9, 3, 5 in document order give a new id
            // of 10. With no items the loop is skipped and the new element keeps id "0".
            foreach (XmlNode element in nodess)
            {
                //将指定元素转成XmlElement类型的元素
                XmlElement e = (XmlElement)element;

                // Both references are reset for every element, so only the match found in this
                // pass is removed.
                XmlNode parent = null;
                XmlNode selected = null;
                //如果是更新信息
                if (TextBox3.Text != "")
                {
                    // The old element is removed and the file saved at once. The insert below then
                    // adds the edited copy, with the same id, at the front.
                    if (e.GetAttribute("id") == id)
                    {
                        //得到id的父节点
                        parent = e.ParentNode;
                        //获取指定id元素
                        selected = e;
                        //父节点删除子节点
                        if (parent != null && selected != null)
                        {
                            parent.RemoveChild(selected);
                        }
                        //将修改过的XML文档写入原XML文档 
                        myDoc.Save(System.Web.HttpContext.Current.Server.MapPath("../XML/Rmss.xml"));
                        // Stopping right after RemoveChild keeps the foreach from continuing over
                        // the live child list it has just changed.
                        break;
                    }
                }

                if (id == "0")
                {
                    if (string.IsNullOrEmpty(e.GetAttribute("id")))
                    {
                        id = (1).ToString();
                    }
                    else
                    {
                        id = (System.Convert.ToInt32(e.GetAttribute("id")) + 1).ToString();
                    }
                }
            }

            //插入面板

            if (nodess.Count <= 8)
            {
                //根据id取XML节点
                XmlNode node = myDoc.SelectSingleNode("bcaster");

                //插入面板
                XmlElement firstEle = (XmlElement)node.FirstChild;

                //创建元素
                XmlElement tempElement = myDoc.CreateElement("item");
                //创建属性
                tempElement.SetAttribute("id", id);
                //创建属性值
                tempElement.SetAttribute("px", px);
                tempElement.SetAttribute("name", name);

                // PrependChild puts the item first, so the file lists the newest or most recently
                // edited item on top. The insert only happens when the live list held at most 8
                // items, counted after any removal in replace mode.
                node.PrependChild(tempElement);
                //判断当前文章新闻个数是否少于要求个数,如果不是则不保存XML并给出提示，否则保存XML
                if (nodess.Count > 8)
                {
                    // The live list now includes the prepended element. With 8 items before the
                    // insert it reads 9, so the alert replaces the save and the file keeps at most
                    // 8 items.
                    alert.show("首页最多只能显示8个导行");
                }
                else
                {
                    //将修改过的XML文档写入原XML文档 
                    myDoc.Save(System.Web.HttpContext.Current.Server.MapPath("../XML/Rmss.xml"));
                }
            }
            // Clearing the hidden id returns the form to add mode.
            TextBox3.Text = "";

        }


        /// <summary>
        /// 删除面板
        /// </summary>
        /// <param name="aid">面板编号</param>
        public void DelPicNewsXML(string aid)
        {
            //加载XML文档
            XmlDocument myDoc = new XmlDocument();
            myDoc.Load(System.Web.HttpContext.Current.Server.MapPath("../XML/Rmss.xml"));
            //根据id取XML节点

            XmlNodeList nodess = myDoc.SelectSingleNode("bcaster").ChildNodes;

            foreach (XmlNode element in nodess)
            {
                //将指定元素转成XmlElement类型的元素
                XmlElement e = (XmlElement)element;
                if (e.GetAttribute("id") == aid)
                {
                    // RemoveAll strips the matching element's attributes and children but leaves
                    // the empty item element under the root. It therefore still counts toward the
                    // 8-item limit and toward the add-mode id step.
                    e.RemoveAll();
                    break;
                }
            }

            //将修改过的XML文档写入原XML文档 
            myDoc.Save(System.Web.HttpContext.Current.Server.MapPath("../XML/Rmss.xml"));
        }
        /// <summary>
        /// 编辑面板
        /// </summary>
        /// <param name="picpath">图片路径</param>
        /// <param name="htmlpath">新闻url</param>
        /// <param name="title">标题</param>
        /// <param name="aid">频道编号</param>
        public void EditPicNewsXML(string picpath, string htmlpath, string title, string aid)
        {
            //加载XML文档
            XmlDocument myDoc = new XmlDocument();
            // Unlike the other methods, this one loads the copy under ../PicNews and writes
            // item_url, link and itemtitle. An aid with no match still leads to a save of the
            // unchanged document.
            myDoc.Load(System.Web.HttpContext.Current.Server.MapPath("../PicNews/Rmss.xml"));
            //根据id取XML节点

            XmlNodeList nodess = myDoc.SelectSingleNode("bcaster").ChildNodes;

            foreach (XmlNode element in nodess)
            {
                //将指定元素转成XmlElement类型的元素
                XmlElement e = (XmlElement)element;
                if (e.GetAttribute("id") == aid)
                {
                    e.SetAttribute("item_url", picpath);
                    e.SetAttribute("link", htmlpath);
                    e.SetAttribute("itemtitle", title);
                    break;
                }
            }

            //将修改过的XML文档写入原XML文档 
            myDoc.Save(System.Web.HttpContext.Current.Server.MapPath("../PicNews/Rmss.xml"));
        }

        /// <summary>
        /// 删除分类
        /// </summary>
        /// <param name="id"></param>
        [AjaxPro.AjaxMethod]
        public string GiftDel(int id)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(System.Web.HttpContext.Current.Server.MapPath("../XML/Rmss.xml"));
            XmlNodeList nds = doc.SelectSingleNode("bcaster").ChildNodes;

            // Only the first element whose id matches is removed. The file is saved even when
            // nothing matched, and the empty return gives the AjaxPro caller a value with no
            // content.
            foreach (XmlNode nd in nds)
            {
                //get node.
                XmlElement xe = (XmlElement)nd;//将子节点类型转换为XmlElement类型

                if (xe.GetAttribute("id") == id.ToString())
                {
                    xe.ParentNode.RemoveChild(xe);
                    break;
                }
            }

            //保存到XML文件中
            doc.Save(System.Web.HttpContext.Current.Server.MapPath("../XML/Rmss.xml"));
            return string.Empty;
        }
        /// <summary>
        /// 删除栏目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

            // DataKeys only works when the grid's DataKeyNames names the id column. The key is
            // turned into a string and compared with the id attribute as text.
            string columnID = GridView1.DataKeys[e.RowIndex].Value.ToString();

            XmlDocument doc = new XmlDocument();
            doc.Load(System.Web.HttpContext.Current.Server.MapPath("../XML/Rmss.xml"));
            XmlNodeList nds = doc.SelectSingleNode("bcaster").ChildNodes;//获得根节点并取所有子节点
            XmlNode selected = null;
            XmlNode parent = null;

            foreach (XmlNode nd in nds)
            {
                //get node.
                XmlElement xe = (XmlElement)nd;//将子节点类型转换为XmlElement类型

                if (xe.GetAttribute("id") == columnID)
                {
                    parent = xe.ParentNode;//得到父节点
                    selected = xe;//获取要删除的元素
                    break;
                }
            }
            //父节点删除子节点
            if (parent != null && selected != null)
            {
                // When no element matches, both references stay null and the unchanged document is
                // simply saved.
                parent.RemoveChild(selected);
            }
            //保存到XML文件中
            doc.Save(System.Web.HttpContext.Current.Server.MapPath("../XML/Rmss.xml"));
            XmlNodeList nds1 = doc.SelectSingleNode("bcaster").ChildNodes;
            // The grid is rebound from the saved document only while at least one item remains.
            if (nds1.Count != 0)
            {
                grid();
            }
        }
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

    }
}
