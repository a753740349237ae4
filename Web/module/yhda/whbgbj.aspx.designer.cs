public partial class module_yhda_whbgbj
{
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.TextBox TextBox8;
    protected global::DevExpress.Web.ASPxEditors.ASPxMemo ASPxMemo1;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDateEdit1;
}
