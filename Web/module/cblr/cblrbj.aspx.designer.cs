public partial class module_cblr_cblrbj
{
    protected global::System.Web.UI.WebControls.TextBox TextBox24;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList8;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDateEdit1;
    protected global::System.Web.UI.WebControls.TextBox TextBox25;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList5;
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.TextBox TextBox6;
    protected global::System.Web.UI.WebControls.TextBox TextBox7;
    protected global::System.Web.UI.WebControls.TextBox TextBox26;
    protected global::System.Web.UI.WebControls.TextBox TextBox27;
    protected global::System.Web.UI.WebControls.TextBox TextBox28;
    protected global::System.Web.UI.WebControls.TextBox TextBox21;
    protected global::System.Web.UI.WebControls.TextBox TextBox23;
    protected global::System.Web.UI.WebControls.TextBox TextBox8;
    protected global::System.Web.UI.WebControls.TextBox TextBox9;
    protected global::System.Web.UI.WebControls.TextBox TextBox11;
    protected global::System.Web.UI.WebControls.TextBox TextBox10;
}
