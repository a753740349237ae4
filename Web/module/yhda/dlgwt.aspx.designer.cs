public partial class module_yhda_dlgwt
{
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
}
