/*
 * Admin page that moves one return or exchange request (btType 1 or 2) through states 0 to 4. On
 * the first GET, Page_Load reads the numeric btID from the query string. BindBackPro then stores
 * it in every button's CommandArgument, enables the buttons allowed in the current state, and
 * shows a state message and the record in FormView1. Buttons 1 to 4 each move the record to the
 * next state and reload the page, so BindBackPro runs again; Button5 deletes the record and
 * returns to the list. Handlers read the id back through GetID, so a postback needs no query
 * string.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelneLor.Model;
using PelneLor.BLL;

namespace PelneLor.Web.Admin.Consumer
{
    public partial class BacktradingproManager : System.Web.UI.Page
    {
        private PelneLor.BLL.Backtradingpro bpBll = new PelneLor.BLL.Backtradingpro();
        /// <summary>
        /// The click handlers declare their own btID and do not read this field.
        /// </summary>
        private static int btID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {

            // The browser confirm returns false on cancel, which stops Button5's postback, so
            // Button5_Click never runs.
            Button5.Attributes.Add("onclick", "return confirm('你確定要刪除嗎?')");

            if (!Page.IsPostBack)
            {
                // A missing id sends the user to the admin index, and a non-numeric one to the
                // request list; Redirect with true ends the response at that point.
                if (!string.IsNullOrEmpty(Request.QueryString["btID"]))
                {
                    if (PelneLor.Common.WebUtility.isNumeric(Request.QueryString["btID"]))
                    {
                        btID = Convert.ToInt32(Request.QueryString["btID"]);
                        BindBackPro(btID);
                    }
                    else
                    {
                        Response.Redirect("backtradingpro.aspx", true);
                    }

                }
                else
                {
                    Response.Redirect("../index.aspx", true);
                }
            }

        }

        private void BindBackPro(int btID)
        {
            // Storing the id on the buttons keeps it across the postback through view state, which
            // is what GetID reads.
            Button5.CommandArgument = Button4.CommandArgument = Button3.CommandArgument = Button2.CommandArgument = Button1.CommandArgument = btID.ToString(); ;

            PelneLor.Model.Backtradingpro model = bpBll.GetModel(btID);
            // When no record is found, the method returns without enabling any button or binding
            // FormView1.
            if (model == null)
            {
                return;
            }
            int type = model.btType;
            // Each state enables only the button for the next step: 0 enables Button1 (to 1), 1
            // Button2 (to 2), 2 Button3 (to 3), 3 Button4 (to 4). Delete is offered in states 0, 1
            // and 4. A btType other than 1 or 2 leaves stateInfo unchanged, and a state outside 0
            // to 4 enables nothing.
            switch (model.btstate)
            {
                case 0:
                    Button1.Enabled = true;  
                    Button5.Enabled = true;   
                    if (type == 1)
                    {
                        stateInfo.Text = "用戶退货提交!";
                    }
                    else if (type == 2)
                    {
                        stateInfo.Text = "用户换货提交!";
                    }
                    break; 
                case 1:
                    Button2.Enabled = true;
                    Button5.Enabled = true;
                    if (type == 1)
                    {
                        stateInfo.Text = "用戶退货审核通过!";
                    }
                    else if (type == 2)
                    {
                        stateInfo.Text = "用户换货审核通过!";
                    }
                    break;
                case 2:
                    Button3.Enabled = true ;
                    if (type == 1)
                    {
                        stateInfo.Text = "等待用户退货!";
                    }
                    else if (type == 2)
                    {
                        stateInfo.Text = "换货成功,发货中!";
                    }
                    break;
                case 3:
                    Button4.Enabled = true ;
                    if (type == 1)
                    {
                        stateInfo.Text = "管理员查收用户退货!";
                    }
                    else if (type == 2)
                    {
                        stateInfo.Text = "用户查收已换货品!";
                    }
                    break;
                case 4:
                    Button5.Enabled = true  ;
                    if (type == 1)
                    {
                        stateInfo.Text = "用户退货处理完成!";
                    }
                    else if (type == 2)
                    {
                        stateInfo.Text = "用户换货已经查收!";
                    }
                    break;
                
            }
            if (model != null)
            {
                // FormView binds to a collection, so the single model is wrapped in a one-item
                // list.
                List<PelneLor.Model.Backtradingpro> list = new List<PelneLor.Model.Backtradingpro>();
                list.Add(model);
                FormView1.DataSource = list;
                FormView1.DataBind();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
           
            int btID = GetID( ( Button)sender);
            // Redirect(…, true) ends the response by raising ThreadAbortException inside this try;
            // the runtime re-raises it after the empty catch, so the redirect still happens. Any
            // other error from UpdateState is swallowed, and the postback renders without a
            // redirect.
            try
            {
                bpBll.UpdateState(1, btID);
                Response.Redirect("BacktradingproManager.aspx?btID=" + btID,true);
            }
            catch
            {
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
           
            int btID = GetID((Button)sender);
            try
            {
                bpBll.UpdateState(2, btID);
                Response.Redirect("BacktradingproManager.aspx?btID=" + btID, true);
            }
            catch
            {
            }
        }
        protected void Button3_Click(object sender, EventArgs e)
        {
           int btID = GetID((Button)sender);
            try
            {
                bpBll.UpdateState(3, btID);
                Response.Redirect("BacktradingproManager.aspx?btID=" + btID, true);
            }
            catch
            {
            }
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            int btID = GetID((Button)sender);
            try
            {
                bpBll.UpdateState(4, btID);
                Response.Redirect("BacktradingproManager.aspx?btID=" + btID, true);
            }
            catch
            {
            }
        }
        protected void Button5_Click(object sender, EventArgs e)
        {
          int btID = GetID((Button)sender);
            try
            {
                bpBll.Delete(btID);
                Response.Redirect("backtradingpro.aspx", true);
            }
            catch
            {
            }
        }

        private int GetID(Button sender)
        {
            // Returns -1 when CommandArgument is not numeric; callers pass the result straight to
            // the business layer.
            int btID=-1;

            if (PelneLor.Common.WebUtility.isNumeric(sender.CommandArgument))
            {
                btID = Convert.ToInt32(sender.CommandArgument);
            }
            return btID;

        }


    }
}
