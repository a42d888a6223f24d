using System;
using System.Collections.Generic;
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
            PelneLor.BLL.GarrenixRelease TR = new PelneLor.BLL.GarrenixRelease();
            PelneLor.Model.GarrenixRelease model = new PelneLor.Model.GarrenixRelease();
            model.Member = Session["MemberName"].ToString();
            model.GarrenixID = Convert.ToInt32(Request["qz_ID"].ToString());
            model.Headline = TextBox1.Text.Trim();
            model.Contents = TextBox2.Text.Trim();
            model.Picture = "";
            model.Sctime = DateTime.Now;
            model.Number = 0;
            TR.Create(model);

            //主题数加一
            PelneLor.BLL.GarrenixEstablish TE = new PelneLor.BLL.GarrenixEstablish();
            List<PelneLor.Model.GarrenixEstablish> TElist = TE.GetListByColumn("ID", Request["qz_ID"].ToString());
            int QZtzsl = Convert.ToInt32(TElist[0].sticksnumber) + 1;
            TE.Amend(Convert.ToInt32(Request["qz_ID"].ToString()), "sticksnumber", QZtzsl);
            Response.Redirect("../Circle/CircleJoinjr.aspx?qz_ID=" + model.GarrenixID);
        }
    }
}
