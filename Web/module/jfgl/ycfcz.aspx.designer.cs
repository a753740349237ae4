public partial class module_jfgl_ycfcz
{
    protected global::System.Web.UI.WebControls.TextBox TextBox25;
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.TextBox TextBox21;
    protected global::System.Web.UI.WebControls.TextBox TextBox23;
    protected global::System.Web.UI.WebControls.TextBox TextBox26;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox ASPxCheckBox1;
}
