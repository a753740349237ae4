public partial class module_jbxx_cssz
{
    protected global::System.Web.UI.WebControls.Button Button4;
    protected global::System.Web.UI.WebControls.Button Button19;
    protected global::System.Web.UI.WebControls.Button Button22;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView2;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView3;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox2;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox3;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox11;
    protected global::System.Web.UI.WebControls.TextBox TextBox12;
    protected global::System.Web.UI.WebControls.TextBox TextBox13;
    protected global::System.Web.UI.WebControls.TextBox TextBox18;
    protected global::System.Web.UI.WebControls.TextBox TextBox19;
    protected global::System.Web.UI.WebControls.TextBox TextBox20;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox4;
    protected global::System.Web.UI.WebControls.TextBox TextBox14;
    protected global::System.Web.UI.WebControls.TextBox TextBox15;
    protected global::System.Web.UI.WebControls.TextBox TextBox16;
    protected global::System.Web.UI.WebControls.TextBox TextBox17;
}
