namespace PelneLor.Web.Membercenter.Dynamic
{
    public partial class OrderFeedbackManage
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
