namespace PelneLor.Web.Admin.Consumer
{
    public partial class MemberRank_List
    {
        protected global::System.Web.UI.WebControls.GridView dgTBMemberRankInfo;
    }
}
