public partial class module_xtgl_rjzcbj
{
    protected global::System.Web.UI.WebControls.TextBox TextBox25;
    protected global::System.Web.UI.WebControls.TextBox TextBox26;
    protected global::System.Web.UI.WebControls.TextBox TextBox27;
}
