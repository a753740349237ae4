public partial class module_tjcx_sfmx
{
    protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit ASPxSpinEdit2;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList4;
    protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit ASPxSpinEdit1;
    protected global::System.Web.UI.WebControls.Button Button11;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList5;
}
