namespace PelneLor.Web.Admin.Accessories
{
    public partial class Collection
    {
        protected global::System.Web.UI.WebControls.GridView dgTBCollectionInfo;
    }
}
