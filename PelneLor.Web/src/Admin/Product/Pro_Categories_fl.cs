/*
 * Admin page that maintains the home-page navigation list stored in ../XML/Lead.xml, whose root
 * bcaster holds item elements with id, px and name attributes. Page_Load fills the form from one
 * item when YX_ID is given and binds GridView1 to the file through a DataSet. Button1_Click looks
 * up the chosen category's name and, when szsz is 1, writes the item with WritePicNewsXML, then
 * redirects back to this page. Deletion goes through the grid's RowDeleting event or the Ajax
 * GiftDel, and every method reloads the file, edits it in memory and saves it whole. Each loop
 * casts the children of bcaster to XmlElement, so the file must hold only element children there.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using PelneLor.Common;
using AjaxPro;
using PelneLor.Model;
using PelneLor.BLL;
using System.Collections.Generic;

namespace PelneLor.Web.Admin.Product
{
    public class Pro_Categories_fl : System.Web.UI.Page
    {
        protected Label ProductCategires;
        protected Label Label2;
        protected PelneLor.Web.Admin.Control.ProductCategories ProductCategories;
        protected RadioButtonList szsz;
        protected TextBox TextBox1;
        protected CompareValidator CompareValidator1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Button Button1;
        protected GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                if (Request.QueryString["YX_ID"] != null)
                {
                    // Convert.ToInt32 throws on a non-numeric YX_ID. A matching item copies its px
                    // into TextBox1 and preselects the id in the ProductCategories control, while
                    // no match leaves the form empty.
                    int Id = Convert.ToInt32(Request.QueryString["YX_ID"]);
                    XmlDocument xd = new XmlDocument();
                    xd.Load(HttpContext.Current.Server.MapPath("../XML/Lead.xml"));
                    XmlNodeList xnl = xd.SelectSingleNode("bcaster").ChildNodes;
                    foreach (XmlNode xn in xnl)//遍历xml文件 
                    {
                        //xn为<item>的节点，所以要先转换下类型
                        XmlElement xe = (XmlElement)xn;
                        if (xe.GetAttribute("id") == Id.ToString())
                        {
                            TextBox1.Text = xe.GetAttribute("px");
                            ProductCategories.strID = Id.ToString();
                            break;
                        }
                    }
                }
                // The file is loaded again only to test for items; when there are none, the grid
                // is never bound and stays empty.
                XmlDocument xd1 = new XmlDocument();
                xd1.Load(HttpContext.Current.Server.MapPath("../XML/Lead.xml"));
                XmlNodeList xnl1 = xd1.SelectSingleNode("bcaster").ChildNodes;
                if (xnl1.Count != 0)
                {
                    grid();

                }
            }
        }

        /// <summary>
        /// DataSet.ReadXml infers a table from the item elements, one column per attribute, and the
        /// grid binds to the first table of the set.
        /// </summary>
        private void grid()
        {
            string ConfigFile = Server.MapPath("../XML/Lead.xml");
            DataSet ds = new DataSet("Data");
            ds.ReadXml(ConfigFile);

            GridView1.DataSource = ds;//绑定数据源  

            GridView1.DataBind();     //执行数据绑定  
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string strProductCategires = ProductCategories.Visible.ToString();
            // The id comes from the raw posted field named ProductCategories. Convert.ToInt32 and
            // list1[0] assume it names an existing category.
            string strID = Request.Form["ProductCategories"];
            string px = TextBox1.Text.Trim();
            PelneLor.BLL.Pro_Categories bll = new PelneLor.BLL.Pro_Categories();
            List<PelneLor.Model.Pro_Categories> list1 = bll.GetId(Convert.ToInt32(strID));
            string names = list1[0].ProC_CategroiesName;

            // Only the value "1" writes the item; any other choice changes nothing, and the page
            // just redirects.
            if (szsz.SelectedValue.ToString() == "1")
            {
                WritePicNewsXML(strID, px, names);
            }
            // Redirecting after the save makes the next load a fresh request, which rebinds the
            // grid from the saved file.
            HttpContext.Current.Response.Redirect("Pro_Categories_fl.aspx");       
        }

        private void CreateXMLDocment()
        {
            
        }

        #region 作图新闻XML
        /// <summary>
        /// 添加首页导航分类XML节点
        /// </summary>
        /// <param name="id">分类ID</param>
        /// <param name="px">排序</param>
        /// <param name="name">分类名称</param>
        public void WritePicNewsXML(string id, string px, string name)
        {
            XmlDocument xd = new XmlDocument();
            xd.Load(HttpContext.Current.Server.MapPath("../XML/Lead.xml"));
            

            // ChildNodes is a live list, so the count checks below see the removal and the
            // insertion as they happen.
            XmlNodeList xnl = xd.SelectSingleNode("bcaster").ChildNodes;
            foreach (XmlNode xn in xnl)//遍历ID是否存在xml文件 
            {
                XmlElement xe = (XmlElement)xn;
                XmlNode node = null;
                XmlNode nodeFather = null;
                // An existing item with the same id is removed and saved at once, so re-adding an
                // id replaces it instead of duplicating it. Breaking right away keeps the foreach
                // from continuing over the changed list.
                if (xe.GetAttribute("id") == id)
                {
                    nodeFather = xe.ParentNode;//取得它的父节点 
                    node = xe;


                    if (nodeFather != null && node != null)
                    {
                        nodeFather.RemoveChild(node);//删除node节点 
                    }
                    xd.Save(HttpContext.Current.Server.MapPath("../XML/Lead.xml"));
                    break;
                }
            }
            // Worked case: with 12 items and a new id, 12 <= 12 lets the item be prepended, the
            // count becomes 13, and the alert shows without saving. If the id was already among
            // the 12, removal drops the count to 11 and the insert brings it back to 12, so the
            // file is saved. With 13 or more items nothing is added.
            if (xnl.Count <= 12)
            {
                XmlNode xn = xd.SelectSingleNode("bcaster");
                XmlElement xe = (XmlElement)xn.FirstChild;//当前节点转换为元素 

               

                XmlElement BabySnap = xd.CreateElement("item");
                BabySnap.SetAttribute("id", id);
                BabySnap.SetAttribute("px", px);
                BabySnap.SetAttribute("name", name);


                // PrependChild puts the new item first in the file, ahead of the existing ones.
                xn.PrependChild(BabySnap);
                if (xnl.Count > 12)
                {
                    alert.show("首页最多只能显示12个导行");
                }
                else
                {
                    xd.Save(HttpContext.Current.Server.MapPath("../XML/Lead.xml"));
                }

            }
        }


        /// <summary>
        /// 删除幻灯片
        /// </summary>
        /// <param name="aid"></param>
        public void DelPicNewsXML(string aid)
        {
            // RemoveAll clears the matched item's attributes and children but keeps the element
            // itself, leaving an empty item in the file. The file is saved even when no id
            // matched.
            XmlDocument xd = new XmlDocument();
            xd.Load(HttpContext.Current.Server.MapPath("../XML/Lead.xml"));
            XmlNodeList xnl = xd.SelectSingleNode("bcaster").ChildNodes;
            foreach (XmlNode xn in xnl)//遍历xml文件 
            {
                //xn为<item>的节点，所以要先转换下类型
                XmlElement xe = (XmlElement)xn;
                if (xe.GetAttribute("id") == aid)
                {
                    xe.RemoveAll();
                    break;
                }
            }
            xd.Save(HttpContext.Current.Server.MapPath("../XML/Lead.xml"));
        }

        /// <summary>
        /// 修改图片新闻XML
        /// </summary>
        /// <param name="picpath">图片路径</param>
        /// <param name="htmlpath">页面路径</param>
        /// <param name="title">标签标题</param>
        /// <param name="aid">编号ID</param>
        public void EditPicNewsXML(string picpath, string htmlpath, string title, string aid)
        {
            // Works on ../PicNews/Lead.xml, not the navigation file, and overwrites item_url, link
            // and itemtitle on the first item whose id matches; with no match the file is saved
            // unchanged.
            XmlDocument xd = new XmlDocument();
            xd.Load(HttpContext.Current.Server.MapPath("../PicNews/Lead.xml"));
            XmlNodeList xnl = xd.SelectSingleNode("bcaster").ChildNodes;
            foreach (XmlNode xn in xnl)//遍历xml文件 
            {
                //xn为<item>的节点，所以要先转换下类型
                XmlElement xe = (XmlElement)xn;
                if (xe.GetAttribute("id") == aid)
                {
                    xe.SetAttribute("item_url", picpath);
                    xe.SetAttribute("link", htmlpath);
                    xe.SetAttribute("itemtitle", title);
                    break;
                }
            }
            xd.Save(HttpContext.Current.Server.MapPath("../PicNews/Lead.xml"));
        }
        #endregion

        #region 删除
        /// <summary>
        /// 外链删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [AjaxMethod()]
        public string GiftDel(int id)
        {
            // Unlike DelPicNewsXML, this detaches the matching item from bcaster. The result is
            // always an empty string, and the file is rewritten whether or not an id matched.
            XmlDocument xd = new XmlDocument();
            xd.Load(HttpContext.Current.Server.MapPath("../XML/Lead.xml"));
            XmlNodeList xnl = xd.SelectSingleNode("bcaster").ChildNodes;
            foreach (XmlNode xn in xnl)//遍历xml文件 
            {
                //xn为<item>的节点，所以要先转换下类型
                XmlElement xe = (XmlElement)xn;
                if (xe.GetAttribute("id") == id.ToString())
                {
                    xe.ParentNode.RemoveChild(xe);
                    break;
                }
            }
            xd.Save(HttpContext.Current.Server.MapPath("../XML/Lead.xml"));
            return string.Empty;
        }
        #endregion



        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            //首先获取RowIndex然后查询实体
            string link = GridView1.DataKeys[e.RowIndex].Value.ToString();
            // The row's data key is compared with the items' id attribute, so the grid's data key
            // must carry that id.
            XmlDocument xd = new XmlDocument();
            xd.Load(HttpContext.Current.Server.MapPath("../XML/Lead.xml"));
            XmlNodeList xnl = xd.SelectSingleNode("bcaster").ChildNodes;
            XmlNode node = null;
            XmlNode nodeFather = null;
            foreach (XmlNode xn in xnl)//遍历ID是否存在xml文件 
            {
                XmlElement xe = (XmlElement)xn;

                if (xe.GetAttribute("id") == link)
                {
                    nodeFather = xe.ParentNode;//取得它的父节点 
                    node = xe;
                    break;
                }
            }

            // The node is removed after the loop, so the live list is not changed while it is
            // being enumerated.
            if (nodeFather != null && node != null)
            {
                nodeFather.RemoveChild(node);//删除node节点 
            }
            xd.Save(HttpContext.Current.Server.MapPath("../XML/Lead.xml"));
            XmlNodeList xnl1 = xd.SelectSingleNode("bcaster").ChildNodes;
            // When the last item has been deleted, grid() is skipped and the grid is not rebound
            // on this request.
            if (xnl1.Count != 0)
            {
                grid();
            }
        
        }
    }
}
