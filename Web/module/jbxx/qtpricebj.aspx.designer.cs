public partial class module_jbxx_qtpricebj
{
    protected global::System.Web.UI.WebControls.TextBox TextBox25;
    protected global::System.Web.UI.WebControls.TextBox TextBox29;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
}
