public partial class RolePermissionPage
{
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    protected global::System.Web.UI.WebControls.TreeView Tree_left;
    protected global::System.Web.UI.WebControls.Button Button4;
}
