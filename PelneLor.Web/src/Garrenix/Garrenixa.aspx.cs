/*
 * Posts a new topic to a circle. Button1_Click saves the post, then raises the circle's topic
 * count by one, then redirects back to the circle page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PelneLor.Web.Garrenix
{
    /// <summary>
    /// 发表帖子
    /// </summary>
    public partial class Garrenixa : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // qz_ID must be in the request; a missing value throws NullReferenceException here.
            int qzID = Convert.ToInt32(Request["qz_ID"].ToString());
            PelneLor.BLL.GarrenixRelease TR = new PelneLor.BLL.GarrenixRelease();
            PelneLor.Model.GarrenixRelease model = new PelneLor.Model.GarrenixRelease();
            // The author comes from the session, so a member must be signed in or ToString throws.
            model.Member = Session["MemberName"].ToString();
            model.GarrenixID = qzID;
            model.Headline = TextBox1.Text.Trim();
            model.Contents = TextBox2.Text.Trim();
            model.Picture = "";
            model.Sctime = DateTime.Now;
            model.Number = 0;
            TR.Create(model);

            //主题数加一
            PelneLor.BLL.GarrenixEstablish TE = new PelneLor.BLL.GarrenixEstablish();
            // Reads the stored topic count, adds one and writes it back after the post is created;
            // for example, 7 becomes 8.
            int QZtzsl = Convert.ToInt32(TE.GetId(qzID).sticksnumber) + 1;
            TE.Amend(qzID, "sticksnumber", QZtzsl);
            Response.Redirect("../Circle/CircleJoinjr.aspx?qz_ID=" + qzID);
        }
    }
}
