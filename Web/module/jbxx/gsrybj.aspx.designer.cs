public partial class module_jbxx_gsrybj
{
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.TextBox TextBox13;
    protected global::System.Web.UI.WebControls.TextBox TextBox9;
    protected global::System.Web.UI.WebControls.TextBox TextBox10;
    protected global::System.Web.UI.WebControls.TextBox TextBox8;
    protected global::System.Web.UI.WebControls.TextBox TextBox11;
    protected global::System.Web.UI.WebControls.TextBox TextBox14;
    protected global::System.Web.UI.WebControls.TextBox TextBox15;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::DevExpress.Web.ASPxEditors.ASPxMemo ASPxMemo1;
}
