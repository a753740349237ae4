public partial class UserEditPage
{
    protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ASPxComboBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.TextBox TextBox3;
    protected global::System.Web.UI.WebControls.TextBox TextBox4;
}
