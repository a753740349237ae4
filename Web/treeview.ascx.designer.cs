public partial class treeview
{
    protected global::System.Web.UI.WebControls.TreeView Tree_left;
}
