/*
 * Declares a form and seven Label fields on a plain class that is not a Page, with an empty
 * constructor and no other logic.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PowerTree;

namespace PelneLor.Web.Admin.Orders
{
    public class getOrders
    {
        public getOrders()
        {

        }
        protected HtmlForm form1;
        protected Label o_Price;
        protected Label o_tPrice;
        protected Label zongjia;
        protected Label yingfu;
        protected Label dinggoushangping;
        protected Label yunfei;
        protected Label o_Id;
    }
}
