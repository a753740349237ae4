public partial class module_jfgl_qtsrbj
{
    protected global::System.Web.UI.WebControls.TextBox TextBox25;
    protected global::System.Web.UI.WebControls.TextBox TextBox26;
    protected global::System.Web.UI.WebControls.TextBox TextBox23;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox ASPxCheckBox1;
}
