public partial class module_tjcx_yybb
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDateEdit1;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDateEdit2;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button10;
    protected global::DevExpress.Web.ASPxPanel.PanelContent PanelContent1;
    protected global::DevExpress.Web.ASPxPanel.ASPxPanel ASPxPanel1;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::System.Web.UI.WebControls.Button Button11;
    protected global::System.Web.UI.WebControls.Button Button7;
    protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit ASPxSpinEdit1;
    protected global::DevExpress.Web.ASPxClasses.ContentControl ContentControl1;
    protected global::DevExpress.Web.ASPxTabControl.ASPxPageControl ASPxPageControl1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
