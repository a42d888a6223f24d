/*
 * Adds or edits one shop type. On the first request, a numeric ID in the query string switches the
 * page to edit mode: BindShopType fills the form and stores the ID in Button1.CommandArgument. On
 * submit, Button1_Click builds a model from the eight text boxes. It then uses GetID on that
 * argument to choose between Amend for an existing type and Create for a new one, and it refuses a
 * new name that already exists.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Shop.Web.UI;
using PelneLor.Common;
using PelneLor.Model;


namespace PelneLor.Web.Admin.Shop
{
    /// <summary>
    /// 作用:添加修改修改店铺类型
    /// </summary>
    public partial class ShopType : System.Web.UI.Page
    {
        PelneLor.BLL.PelneLor_ShopType stBll = new global::PelneLor.BLL.PelneLor_ShopType();
        BasePage bp = null;

        protected void Page_Load(object sender, EventArgs e)
        {
           
            // The add permission gates the whole page, edit mode included.
            if (!PowerTree.PowerPass.isPass("014002002" ,PowerTree.PowerPanel.PowerType.Add))
            {
                bp = new BasePage();
                bp.PageError("对不起，你没有添加此项的权限！","../index.aspx");
            }
            if (!this.IsPostBack)
            { 
                // Edit mode is chosen only on the first request. After that, the ID travels in
                // CommandArgument, which is kept across the postback.
                if (WebUtility.isNumeric(Request.QueryString["ID"]))
                {
                    int ID = Convert.ToInt32(Request.QueryString["ID"]);
                    BindShopType(ID);
                }
            }
        }
        /// <summary>
        /// 加载商店类型
        /// </summary>
        /// <param name="id"></param>
        private void BindShopType(int id) 
        {
            lbtilte.Text = "店铺类型修改";
            Button1.Text = "修改";
            // This stored ID later tells Button1_Click to update instead of insert.
            Button1.CommandArgument = id.ToString();
            List<PelneLor_ShopType> arrStype = stBll.GetListByColumn("STID", id);
            // Fields are filled only when exactly one type matches. Otherwise the form stays empty
            // but still shows the edit title and button.
            if (arrStype.Count == 1)
            {
                TextBox1.Text = arrStype[0].STName;
                TextBox2.Text = arrStype[0].STPrice.ToString();
                TextBox3.Text = arrStype[0].ExpendDays.ToString();
                TextBox4.Text = arrStype[0].ShopSpace.ToString();
                TextBox5.Text = arrStype[0].ProCount.ToString();
                TextBox6.Text = arrStype[0].Taxis.ToString();
                TextBox7.Text = arrStype[0].Content;
                TextBox8.Text = arrStype[0].Attribute;
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            BasePage bll = new BasePage();
            PelneLor.Model.PelneLor_ShopType stModel = new global::PelneLor.Model.PelneLor_ShopType();
            // Free-text fields pass through replaceStr. The numeric ones are converted straight
            // from text boxes that carry required and regular-expression validators.
            stModel.STName = WebUtility.replaceStr(TextBox1.Text.Trim());
            stModel.STPrice = Convert.ToDecimal(TextBox2.Text);           
            stModel.ExpendDays = Convert.ToInt32(TextBox3.Text);
            stModel.ShopSpace = Convert.ToInt32(TextBox4.Text);
            stModel.ProCount = Convert.ToInt32(TextBox5.Text);
            stModel.Taxis = Convert.ToInt16(TextBox6.Text);
            stModel.Content = WebUtility.replaceStr(TextBox7.Text.Trim());
            stModel.Attribute = WebUtility.replaceStr(TextBox8.Text.Trim());
            // GetID yields -1 when CommandArgument is not numeric, as on a page opened without an
            // ID, so that path inserts.
            int id = GetID((Button)sender);
            int size;
            if (id > 0) //修改
            {
                stModel.STID = Convert.ToInt32(id);
                try
                {
                    // An Amend return of exactly 1 counts as success and goes to the type list.
                    // Any other count reports failure with a link back to this ID.
                    size = stBll.Amend(stModel);
                    if (size == 1)
                    {
                        bll.PageRight("修改栏目成功!<font color=\"red\">继续修改此栏目</font></a></li>", "ShopTypeManager.aspx");

                    }
                    else
                    {
                        bll.PageError("修改栏目失败!<font color=\"red\">继续修改此栏目</font></a></li>", "ShopType.aspx?ID=" + id );
                    }
                }
                catch
                {
                    
                }
            }
            else //添加
            {
                // The name is checked in its replaceStr form, the same form that Create stores, so
                // a duplicate is refused before the insert.
                List<PelneLor_ShopType> arrStype = stBll.GetListByColumn("STName", stModel.STName);
                if (arrStype.Count > 0)
                {
                    bll.PageError("添加栏目失败！<font color=\"red\">类型名称已经存在！</font></a></li>", "ShopType.aspx");
                }
                else {
                    try
                    {
                        size = stBll.Create(stModel);
                        if (size == 1)
                        {
                            bll.PageRight("添加栏目成功!<font color=\"red\">继续添加此栏目</font></a></li>", "ShopTypeManager.aspx");
                        }
                        else
                        {
                            bll.PageError("添加栏目失败!<font color=\"red\">继续添加此栏目</font></a></li>", "ShopType.aspx");
                        }
                    }
                    catch
                    { 
                        
                    }
                }
            }
        }
        private int GetID(Button btn)
        {
            int ID = -1;
            if (WebUtility.isNumeric(btn.CommandArgument))
                ID = Convert.ToInt32(btn.CommandArgument);
            return ID;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The cancel button goes back to the type list and ends the current response.
            Response.Redirect("ShopTypeManager.aspx", true);
        }
    }
}
