public partial class ServiceRequestEditPage
{
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.TextBox TextBox9;
    protected global::System.Web.UI.WebControls.TextBox TextBox10;
    protected global::System.Web.UI.WebControls.TextBox TextBox8;
    protected global::System.Web.UI.WebControls.TextBox TextBox11;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDateEdit1;
    protected global::DevExpress.Web.ASPxEditors.ASPxMemo ASPxMemo2;
    protected global::System.Web.UI.WebControls.TextBox TextBox12;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDateEdit2;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
    protected global::DevExpress.Web.ASPxEditors.ASPxMemo ASPxMemo1;
}
