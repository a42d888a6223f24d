namespace PelneLor.Web.Membercenter {

    public partial class MemberModfy {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
