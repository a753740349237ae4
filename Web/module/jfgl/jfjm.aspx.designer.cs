public partial class module_jfgl_jfjm
{
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox ASPxCheckBox1;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox ASPxCheckBox2;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox ASPxCheckBox3;
    protected global::System.Web.UI.WebControls.TextBox TextBox31;
    protected global::System.Web.UI.WebControls.TextBox TextBox33;
    protected global::System.Web.UI.WebControls.TextBox TextBox34;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList5;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList8;
    protected global::System.Web.UI.WebControls.TextBox TextBox25;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList9;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.TextBox TextBox7;
    protected global::System.Web.UI.WebControls.TextBox TextBox32;
    protected global::System.Web.UI.WebControls.TextBox TextBox26;
    protected global::System.Web.UI.WebControls.TextBox TextBox27;
    protected global::System.Web.UI.WebControls.TextBox TextBox28;
    protected global::System.Web.UI.WebControls.TextBox TextBox29;
    protected global::System.Web.UI.WebControls.TextBox TextBox8;
    protected global::System.Web.UI.WebControls.Label Label46;
    protected global::System.Web.UI.WebControls.Label Label47;
    protected global::System.Web.UI.WebControls.TextBox TextBox21;
    protected global::System.Web.UI.WebControls.TextBox TextBox30;
    protected global::System.Web.UI.WebControls.TextBox TextBox11;
    protected global::System.Web.UI.WebControls.TextBox TextBox23;
    protected global::System.Web.UI.WebControls.Button Button1;
}
