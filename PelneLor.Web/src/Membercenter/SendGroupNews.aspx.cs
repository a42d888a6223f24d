/*
 * Sends the same short message to every proposer in a group. Page_Load reads gid, builds an
 * "id=name" list through GetPerList, shows the names in txtsjr and stores the list in
 * Button1.CommandName. Button1_Click reads that list back, and SendInfo creates one Shortnews
 * record per entry before showing an alert and ending the response.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.Common;

namespace PelneLor.Web.Membercenter
{
    public partial class SendGroupNews : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the sender's name from session, or an empty string without a login.
        /// </summary>
        private string membername = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // txtsjr briefly holds the member name, then GetPerList overwrites it with the
            // recipient names.
            membername = Session["MemberName"] != null ? Convert.ToString(Session["MemberName"]) : "";
            txtsjr.Text = membername;
            // A non-numeric or missing gid becomes 0.
            int gid = WebUtility.isNumeric(Request.Params["gid"]) ? Convert.ToInt32(Request.Params["gid"]) : 0;
            string idlist = GetPerList(gid);
            // Runs on every request, postbacks included, so CommandName is rebuilt before
            // Button1_Click reads it.
            Button1.CommandName = idlist;
        }

        private void SendInfo(string idlist)
        {
            // For example, "12=Ann,15=Bob" becomes ["12=Ann","15=Bob"]; an empty list gives one
            // empty entry.
            string[] idaL = idlist.Trim(',').Split(',');
            PelneLor.BLL.Shortnews sn = new PelneLor.BLL.Shortnews();
            Model.Shortnews nm = null;
            int sendId = Session["MemberID"] != null ? Convert.ToInt32(Session["MemberID"]) : 0;
            for (int i = 0; i < idaL.Length; i++)
            {
                string[] id = idaL[i].Split('=');
                nm = new Model.Shortnews();
                // An entry without exactly one '=' (empty, or a name containing '=') gets member
                // ID 0 and an empty consignee.
                nm.NM_MemberID = id.Length == 2 ? Convert.ToInt32(id[0]) : 0;
                nm.NM_Addresser = membername ;
                nm.NM_Consignee = id.Length == 2 ? @id[1] : ""; ;
                // Converting the long time string back gives today's date with that time, so
                // fractions of a second are dropped.
                nm.NM_SendoutTime = Convert.ToDateTime(DateTime.Now.ToLongTimeString());
                nm.NM_Appearance = 1;
                nm.NM_Read = 0;
                nm.NM_Headline = txtxxzt.Text.Trim();
                nm.NM_Text = txtxxrl.Text.Trim();
                sn.Create(nm);
            }
            alert.ShowAndBack(Page, "发送信息成功.");
            // Ends the response after the alert script, so the page itself isn't rendered.
            Response.End();
        }

        private string GetPerList(int gid)
        {
            PelneLor.BLL.PelneLor_ProposerList bpl = new PelneLor.BLL.PelneLor_ProposerList();
            // Proposers are selected by gbID equal to the group number given as a quoted string.
            List<PelneLor.Model.PelneLor_ProposerList> pl= bpl.GetList("gbID='"+gid+"'");
            StringBuilder sb = new StringBuilder();
            StringBuilder sbt = new StringBuilder();
            foreach (PelneLor.Model.PelneLor_ProposerList p in pl)
            {
                // Each proposer adds "propID=propName,"; the trailing comma is trimmed below.
                sb.Append(p.propID+"="+p.propName+",");
                sbt.Append(p.propName + ",");
            }
            txtsjr.Text = sbt.ToString().Trim(',');
            return sb.ToString().Trim(',');
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.Button btn = (System.Web.UI.WebControls.Button)sender;
            String idlist = btn.CommandName;
            this.SendInfo(idlist);
        }
    }
}
