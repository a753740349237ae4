/*
 * Lists whbg records, optionally filtered by an account substring, and lets the user add, edit or
 * delete them. The id1 of the grid's focused row is kept in Session id1_cs; first load,
 * Button1_Click and the focus event set it, and the edit and delete handlers read it. Add and edit
 * open whbgbj.aspx in a modal dialog with zt=1 or zt=2, then post back as Button1 to reload the
 * grid. The grid's page size is kept per user in sz3.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

public partial class module_yhda_whbg : System.Web.UI.Page
{
    private static string SqlText(string value)
    {
        return value.Replace("'", "''");
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if ((Session["dl"] != "y") || (Session["module_cs"].ToString().IndexOf("whbg.aspx#") == -1))
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        // Runs the search on every request so the grid and id1_cs are current before any click
        // handler reads them.
        Button1_Click(sender, e);
        if (!IsPostBack)
        {
            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("select * from [USER] where username='" + SqlText(Session["username"].ToString()) + "'");
            DataSet DS1 = DbHelperSQL.Query(strSql1.ToString());
            ASPxSpinEdit1.Value = int.Parse(DS1.Tables[0].Rows[0]["sz3"].ToString());
            Session["id1_cs"] = ASPxGridView1.GetRowValues(1, "id1");
            Button4.Attributes["onclick"] = "javascript: return confirm('确定要删除吗？');";  
        }
        ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());
    }
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        Session["id1_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "id1");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        System.Text.StringBuilder strSql = new System.Text.StringBuilder();
        if (TextBox1.Text.ToString().Trim() == "")
        {
            strSql.Append("select * from whbg ");
        }
        else
        {
            // The trimmed text is matched anywhere in wuseraccount; an empty or all-space box
            // lists every record, in both cases sorted by account and then sj.
            strSql.Append("select * from whbg where (wuseraccount like '%" + SqlText(TextBox1.Text.ToString().Trim()) + "%')");
        }
        strSql.Append(" order by wuseraccount ,sj ");
        DataSet DS = DbHelperSQL.Query(strSql.ToString());
        ASPxGridView1.DataSource = DS;
        ASPxGridView1.DataBind();
        Session["id1_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "id1");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // The script waits until the modal dialog closes, then __doPostBack fires Button1 so the
        // grid reloads.
        Response.Write("<script>function window.onload() {window.showModalDialog('whbgbj.aspx?zt=1','','dialogHeight:380px;dialogWidth:810px;status:no;help:no');__doPostBack('Button1','')}</script>");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (Session["id1_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要修改的记录!"));
            return;
        }
        Response.Write("<script>function window.onload() {window.showModalDialog('whbgbj.aspx?zt=2','','dialogHeight:380px;dialogWidth:810px;status:no;help:no');__doPostBack('Button1','')}</script>");
    }
    protected void Button4_Click(object sender, EventArgs e)
    {

        // Refuses to delete when id1_cs is null; the id is compared as a quoted text value in the
        // delete.
        if (Session["id1_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要删除的记录!"));
            return;
        }

        System.Text.StringBuilder strSql = new System.Text.StringBuilder();

        strSql.Append("delete whbg ");
        strSql.Append(" where id1='" + SqlText(Session["id1_cs"].ToString().Trim()) + "'");

        DbHelperSQL.ExecuteSql(strSql.ToString());

        Button1_Click(sender, e);
    }
    /// <summary>
    /// Saves the current page size as sz3 of the logged-in user; int.Parse throws on a non-integer
    /// value.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("update [USER] set ");
        strSql.Append("sz3=" + int.Parse(ASPxSpinEdit1.Value.ToString()).ToString());
        strSql.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
    }
}
