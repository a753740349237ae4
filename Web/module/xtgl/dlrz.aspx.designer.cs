public partial class LoginLogPage
{
    protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit ASPxSpinEdit1;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
}
