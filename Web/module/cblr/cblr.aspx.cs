/*
 * Lists the data rows of one year and month and keeps the focused row's rid in Session["rid_cs"],
 * the key report.aspx's single-record reports read. Page_Load checks login and module access and
 * requeries through Button1_Click on every request. Buttons 2 and 3 open cblrbj.aspx as a modal
 * dialog and post back Button1 afterwards, so the grid is refreshed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

public partial class module_cblr_cblr : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Access requires "cblr.aspx#" to appear in the session's module list.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("cblr.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            TextBox1.Text = DateTime.Now.ToString("yyyy");
            // Picks the item whose text is the two-digit current month; with no match, IndexOf
            // gives -1.
            DropDownList1.SelectedIndex = DropDownList1.Items.IndexOf(DropDownList1.Items.FindByText(DateTime.Now.ToString("MM")));
        }
        // Runs on first loads and postbacks alike, so the grid always has data before any event
        // handler runs.
        Button1_Click(sender, e);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select * from data where (syear=@syear) and (smonth=@smonth) order by accountid,dsbinfoid");
        DataSet ds = DbHelperSQL.Query(strSql.ToString(),
            new SqlParameter("@syear", TextBox1.Text.Trim()),
            new SqlParameter("@smonth", DropDownList1.Text));
        ASPxGridView1.DataSource = ds;
        ASPxGridView1.DataBind();
        // Set again after each bind, so rid_cs matches the focused row of the new data.
        Session["rid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "rid");
    }
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        Session["rid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "rid");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Write("<script>function window.onload() {window.showModalDialog('cblrbj.aspx?zt=1','','dialogHeight:420px;dialogWidth:810px;status:no;help:no');__doPostBack('Button1','')}</script>");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Editing (zt=2) needs a record that was focused earlier.
        if (Session["rid_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要修改的记录!"));
            return;
        }
        Response.Write("<script>function window.onload() {window.showModalDialog('cblrbj.aspx?zt=2','','dialogHeight:420px;dialogWidth:810px;status:no;help:no');__doPostBack('Button1','')}</script>");
    }
}
