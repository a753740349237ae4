public partial class CustomerRecordEditPage
{
    protected global::System.Web.UI.WebControls.DropDownList DropDownList5;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList6;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList7;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList4;
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.TextBox TextBox6;
    protected global::System.Web.UI.WebControls.TextBox TextBox7;
    protected global::System.Web.UI.WebControls.TextBox TextBox8;
    protected global::System.Web.UI.WebControls.TextBox TextBox9;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList9;
    protected global::System.Web.UI.WebControls.TextBox TextBox10;
    protected global::System.Web.UI.WebControls.TextBox TextBox21;
    protected global::System.Web.UI.WebControls.TextBox TextBox22;
    protected global::System.Web.UI.WebControls.TextBox TextBox23;
    protected global::System.Web.UI.WebControls.TextBox TextBox11;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDateEdit1;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDateEdit2;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox5;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox6;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox7;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox9;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox10;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox8;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox4;
    protected global::System.Web.UI.WebControls.TextBox TextBox12;
    protected global::System.Web.UI.WebControls.TextBox TextBox13;
    protected global::System.Web.UI.WebControls.TextBox TextBox14;
    protected global::System.Web.UI.WebControls.TextBox TextBox15;
    protected global::System.Web.UI.WebControls.TextBox TextBox17;
    protected global::System.Web.UI.WebControls.TextBox TextBox19;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList8;
}
