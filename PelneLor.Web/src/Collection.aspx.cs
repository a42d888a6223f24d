/*
 * Adds a product to the logged-in member's favorites. Page_Load passes the ID request value to
 * Collectiona, shows the message it returns through alert.show, and then writes a script that
 * closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.Common;
using System.Collections.Generic;
namespace PelneLor.Web
{
    public partial class Collection : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string strId = HttpContext.Current.Request["ID"].ToString();
            string str = Collectiona(strId);
            alert.show(str);
            Response.Write("<script   language=javascript>window.close();</script>");
        }

        public string Collectiona(string strId)
        {
            string str = "";
            if (Session["MemberID"] != null)
            {
                PelneLor.BLL.Favorite bll = new PelneLor.BLL.Favorite();

                // Looks for a favorite with CollectionType 2, this CollectionID and this member.
                // Any match means the product is already saved, so no duplicate row is created.
                List<PelneLor.Model.Favorite> list = bll.GetListByColumn("CollectionType", 2, "CollectionID", strId, "CollectionUserID", Session["MemberID"].ToString());
                

                if (list.Count > 0)
                {
                    str = "您已收藏此商品。";
                }
                else
                { 
                    PelneLor.Model.Favorite model = new PelneLor.Model.Favorite();
                    model.CollectionUserID = Convert.ToInt32(Session["MemberID"]);
                    // Convert.ToInt32 throws a FormatException when the ID is not a whole number,
                    // so nothing is saved in that case.
                    model.CollectionID = Convert.ToInt32(strId);
                    model.CollectionType = 2;
                    model.CollectionName = Session["MemberName"].ToString();
                    bll.Create(model);
                    str = "恭喜您，收藏成功。";
                }
            }
            else
            {
                str = "您还没登陆，不能收藏此商品。";
            }

            return str;
        }
    }

}
