public partial class Reference
{
    protected global::System.Web.UI.WebControls.Label Label1;
}
