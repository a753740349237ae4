public partial class Tutorial_report
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.GridView GridView1;
}
