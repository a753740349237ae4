public partial class module_cblr_pllr
{
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
}
