namespace PelneLor.Web.Membercenter.Shop
{
    public partial class OrderList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.GridView GridView1;

        protected global::System.Web.UI.WebControls.Button DelBtn;

        protected global::System.Web.UI.WebControls.Button AddBtn;
    }
}
