/*
 * Stores a reading year, month and meter query in the session, then writes a script that opens a
 * modal dialog page to work on those meters. Button1 queues meters with status 正常 for
 * pllrbj.aspx?zt=1, and Button2 queues status 定量 meters for dllr.aspx. Page_Load only checks
 * access and fills in the current period on the first load.
 */
using System;

public partial class module_cblr_pllr : System.Web.UI.Page
{
    // The queued meters with their customers; pllrbj.aspx and dllr.aspx run it as it stands.
    private const string MeterSql = "select sbinfoid,defaultnum,ysdl,yslb,useraccount,username,readoperid,address,areaid from sbinfo inner join client on (sbinfo.suseraccount=client.useraccount)";

    /// <summary>
    /// Access requires "pllr.aspx#" to appear in the session's module list.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("pllr.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            TextBox1.Text = DateTime.Now.ToString("yyyy");
            DropDownList1.SelectedIndex = DropDownList1.Items.IndexOf(DropDownList1.Items.FindByText(DateTime.Now.ToString("MM")));
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Set before the script is written, so the session holds these values when the dialog's
        // request arrives.
        Session["syear"] = TextBox1.Text.Trim();
        Session["smonth"] = DropDownList1.Text;
        // Appends the status filter and ordering to the shared select.
        Session["wcbsql_cs"] = MeterSql + " where (sbinfo.status='正常') order by sbinfoid";
        Response.Write("<script>function window.onload() {window.showModalDialog('pllrbj.aspx?zt=1','','dialogHeight:420px;dialogWidth:810px;status:no;help:no');}</script>");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Session["syear"] = TextBox1.Text.Trim();
        Session["smonth"] = DropDownList1.Text;
        Session["wcbsql_cs"] = MeterSql + " where (sbinfo.status='定量') order by sbinfoid";
        Response.Write("<script>function window.onload() {window.showModalDialog('dllr.aspx','','dialogHeight:200px;dialogWidth:420px;status:no;help:no');}</script>");
    }
}
