public partial class module_jbxx_gsryxx
{
    protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit ASPxSpinEdit1;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    protected global::System.Web.UI.WebControls.Button Button11;
    protected global::System.Web.UI.WebControls.RadioButton RadioButton5;
    protected global::System.Web.UI.WebControls.RadioButton RadioButton1;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
}
