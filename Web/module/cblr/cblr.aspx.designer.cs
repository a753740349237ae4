public partial class module_cblr_cblr
{
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
}
