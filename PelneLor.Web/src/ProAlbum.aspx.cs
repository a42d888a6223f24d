/*
 * Shows the album page for one product. On first load it reads the product ID from the query
 * string and looks up its name and code. It then substitutes them for {$ProName$} and {$ProNO$} in
 * the template from GetAnalysisContent(8, 10) and writes the result to the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
using PelneLor.TemplateAction;

namespace PelneLor.Web
{
    public partial class ProAlbum : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback nothing is written.
            if (!IsPostBack)
            {
                string id = Request.QueryString["Id"]; //取得商品编号

                if (string.IsNullOrEmpty(id))  //如果编号为空则无法进行下一步操作
                {
                    // Response.End stops the request here when Id is missing or empty.
                    Response.End();
                }

                PelneLor.BLL.Product bllPro = new PelneLor.BLL.Product();
                // An Id that is not an integer makes Convert.ToInt32 throw FormatException.
                System.Collections.Generic.List<PelneLor.Model.Product> model = bllPro.GetId(Convert.ToInt32(id));  //根据商品编号取得商品信息

                string strName = "";
                string strNo = "";

                // If no product matches, both placeholders are replaced with empty strings rather
                // than stopping the page.
                if (model.Count > 0)
                {
                    strName = model[0].Pro_Name;  //取得商品名称
                    strNo = model[0].Pro_NO;  //取得商品编码
                }

                System.Text.StringBuilder strAll = new System.Text.StringBuilder();  //创建StringBuilder对象，循环加载模板
                strAll.Append(PelneLor_TemplateReplace.GetAnalysisContent(8, 10));  //调用显示模板方法并加载对应模板文件

                strAll.Replace("{$ProName$}", strName);  //获取商品名称并替换
                strAll.Replace("{$ProNO$}", strNo);  //获取商品编码并替换
                Response.Write(strAll.ToString());  //显示替换后的模板文件
            }
        }
    }
}
