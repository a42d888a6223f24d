/*
 * Registers the page with AjaxPro and gives script an AJAX method, GetMethod, that returns
 * checkbox HTML for the top-level product categories. These are the rows whose ProC_FatherID is 0,
 * laid out num boxes to a line.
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
using PelneLor.Common;
using System.Text;

namespace PelneLor.Web.Membercenter
{
    public partial class UserInfoManager : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(UserInfoManager));
        }

        private void InitDataInfo(int id)
        { 
            
        }
        [AjaxPro.AjaxMethod()]
        public string GetMethod(int num)
        { 
            PelneLor.BLL.Pro_Categories pcs = new PelneLor.BLL.Pro_Categories();
            List<PelneLor.Model.Pro_Categories> pclist  = pcs.GetListByColumn("ProC_FatherID", 0);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < pclist.Count; i++)
            {
                // Checkboxes are named category0, category1 and so on, in list order, and each
                // value is the category's ProC_ID; each label's for links it to its box.
                sb.Append("<input type='checkbox' id='category" + i + "' name='category" + i + "' value='" + pclist[i].ProC_ID + "'><label for='category"+ i + "'>" + pclist[i].ProC_CategroiesName + "</label>");
                // With num 3, a break follows boxes 3, 6, 9 (i = 2, 5, 8); num must be non-zero,
                // because the modulo by 0 throws.
                if ((i + 1) % num == 0)
                {
                    sb.Append("<br/>");
                }
            }
            return sb.ToString();
        }
    }
}
