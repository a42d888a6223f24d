public partial class Web_admin_index
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.LinkButton exit;
    protected global::System.Web.UI.WebControls.Literal Literal2;
    protected global::System.Web.UI.WebControls.Literal Literal3;
    protected global::System.Web.UI.WebControls.Literal Literal8;
    protected global::System.Web.UI.WebControls.Literal Literal5;
    protected global::System.Web.UI.WebControls.Literal Literal6;
    protected global::System.Web.UI.WebControls.Literal Literal9;
    protected global::System.Web.UI.WebControls.Literal Literal4;
    protected global::System.Web.UI.WebControls.Literal Literal10;
    protected global::System.Web.UI.WebControls.Label shortcutnav;
    protected global::System.Web.UI.WebControls.Literal Literal1;
}
