public partial class module_bzwx_bzwx
{
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDateEdit1;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDateEdit2;
    protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit ASPxSpinEdit1;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::System.Web.UI.WebControls.Button Button11;
    protected global::System.Web.UI.WebControls.RadioButton RadioButton5;
    protected global::System.Web.UI.WebControls.RadioButton RadioButton1;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.RadioButton RadioButton2;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
}
