/*
 * Code-behind whose load handler is empty, so the page renders only its declared grid and button.
 */
#region using 引入阶段
using System; 
using System.Web.UI;
using PelneLor.BLL;
using PelneLor.Model;
using PelneLor.Common;
#endregion


namespace PelneLor.Web.Membercenter.Dynamic
{ 
    public partial class OrderFeedbackManage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
