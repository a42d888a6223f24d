/*
 * A page that lists product units in GridView1 and also serves as a delete endpoint for script
 * calls. A form post carrying both Option and ID is handled as a command and the response is ended
 * at once, so no page markup is rendered for it. Other requests check the view permission and bind
 * the grid. GetPowerStr lets the markup ask whether delete is allowed.
 */
using System;
using System.Web;
using PelneLor.DBUtility;
using PelneLor.Model;
using PelneLor.Common;
using Shop.Web.UI;
using System.Web.UI.WebControls;
namespace PelneLor.Web.Admin.Product
{
    public class Pro_UnitList : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.GridView GridView1;
        private PelneLor.BLL.Pro_Unit dataCA = new PelneLor.BLL.Pro_Unit();
        private BasePage bp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both fields must be present and non-blank; any other request falls through to the
            // normal page render.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
            {
                string operate = Request.Form["Option"].Trim();
                switch (operate)
                {
                    case "del":
                        // Convert.ToInt32 throws FormatException when ID is not a number.
                        int id = Convert.ToInt32(Request.Form["ID"].Trim());
                        UnitDel(id);
                        break;
                }
                // The response ends here even for an unknown Option value, which therefore returns
                // an empty body.
                Response.End();
            }
            else
            {
                AjaxPro.Utility.RegisterTypeForAjax(typeof(Pro_UnitList));
                if (!PowerTree.PowerPass.isPass("001004000", PowerTree.PowerPanel.PowerType.查看))
                {
                    bp = new BasePage();
                    bp.PageError("对不起，你没有查看此页面的权限！", "../index.aspx");
                }
                // The grid binds on the first load and on any request that carries a non-empty
                // Event value.
                if (!IsPostBack || Request["Event"] != null && Request["Event"] != "")
                {
                    grid();
                }
            }
        }
        protected void grid()
        {
            GridView1.DataSource = dataCA.GetAll();
            GridView1.DataBind();
        }
        //删除
        private void UnitDel(int id)
        {
            // Without delete permission nothing is removed, but the caller still gets the same
            // empty reply as a successful delete.
            if (PowerTree.PowerPass.isPass("001004003", PowerTree.PowerPanel.PowerType.删除))
            {
                PelneLor.Model.Pro_Unit modelc = new PelneLor.Model.Pro_Unit { ProU_ID = id };
                dataCA.Delect(modelc);
            }
            Response.Write(string.Empty);
        }
        /// <summary>
        /// Yields "t" or "f" for "del" and an empty string for any other powertype.
        /// </summary>
        public string GetPowerStr(string powertype)
        {
            string res = "";
            switch (powertype)
            {
                case "del":
                    res = PowerTree.PowerPass.isPass("001004003", PowerTree.PowerPanel.PowerType.删除) ? "t" : "f";
                    break;
            }
            return res;
        }
    }
}
