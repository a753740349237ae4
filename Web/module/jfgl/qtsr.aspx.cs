/*
 * Lists qtdata records with qjdate in a date range, optionally filtered by name or remark, and
 * only those whose sfdd is "单独". Session["qid_cs"] holds the qid of the grid's focused row. It is
 * set on every search and on every focus change, and the print and delete handlers use it.
 * Page_Load applies the page size and reruns the search on every request before any button
 * handler. The add and report buttons open modal dialogs and then post back as Button1 to refresh
 * the list.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;
public partial class module_jfgl_qtsr : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sends the user to the login page unless the session is marked "y" and its module list
        // contains "qtsr.aspx#".
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("qtsr.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            Session["qid_cs"] = "";
            // The date range defaults to the first day of the current month through today.
            ASPxDateEdit1.Date = Convert.ToDateTime(System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-01");
            ASPxDateEdit2.Date = System.DateTime.Now.Date;
            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("select * from [USER] where username='" + Session["username"].ToString() + "'");
            DataSet myDs = DbHelperSQL.Query(strSql1.ToString());
            // Loads this user's saved page size from sz12. This requires a matching user row with
            // an integer value.
            ASPxSpinEdit1.Value = int.Parse(myDs.Tables[0].Rows[0]["sz12"].ToString());
            Session["qid_cs"] = ASPxGridView1.GetRowValues(1, "qid");
            Button3.Attributes["onclick"] = "javascript: return confirm('确定要打印选中行票据吗？');";
            Button11.Attributes["onclick"] = "javascript: return confirm('确定要删除选中行记录吗？');";
        }
        ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());//设置分页器页面大小
        // Because this runs before the click handlers, the grid and Session["qid_cs"] already
        // match the current filters when a handler runs.
        Button1_Click(sender, e);
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        if (RadioButton5.Checked)
        {
            // The range includes both end dates. Each date is compared as the text produced by
            // DateTime.ToString().
            strSql.Append("select * from qtdata where (qjdate >= '" + ASPxDateEdit1.Date.ToString() + "') and (qjdate <= '" + ASPxDateEdit2.Date.ToString() + "')");
        }
        if (RadioButton1.Checked)
        {
            strSql.Append("select * from qtdata where (qaccountname like " + "'%" + TextBox1.Text.ToString().Replace("'", "''") + "%'" + ") and (qjdate >= '" + ASPxDateEdit1.Date.ToString() + "') and (qjdate <= '" + ASPxDateEdit2.Date.ToString() + "')");
        }
        if (RadioButton2.Checked)
        {
            strSql.Append("select * from qtdata where (bz like " + "'%" + TextBox2.Text.ToString().Replace("'", "''") + "%'" + ") and (qjdate >=" + "'" + ASPxDateEdit1.Date.ToString() + "'" + ") and (qjdate <= '" + ASPxDateEdit2.Date.ToString() + "')");
        }
        if (CheckBox1.Checked)
        {
            strSql.Append(" and (qname=" + "'" + DropDownList1.Text.ToString().Replace("'", "''") + "'" + ")");
        }
        // Added whichever radio button is chosen, so only rows with sfdd '单独' are ever listed.
        strSql.Append(" and (sfdd='单独')");
        strSql.Append(" order by qjdate");
        DataSet ds = DbHelperSQL.Query(strSql.ToString());
        this.ASPxGridView1.DataSource = ds;
        this.ASPxGridView1.DataBind();
        // Records the focused row's qid for Button3_Click and Button11_Click.
        Session["qid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "qid");
        Session["clientsql_cs"] = strSql.ToString();
    }

    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("update [USER] set ");
        // Saves the spin value as this user's sz12, which Page_Load reads back on the next first
        // load.
        strSql.Append("sz12=" + ASPxSpinEdit1.Text.ToString());
        strSql.Append(" where USERNAME='" + Session["username"].ToString() + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
    }

    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        // Keeps Session["qid_cs"] in step with the grid focus.
        Session["qid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "qid");
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        // The only check is for null. The dialog is opened for whatever qid is held in the
        // session.
        if (Session["qid_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要打印的记录！"));
            return;
        }
        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/qtfyPrint.htm','','dialogHeight:550px;dialogWidth:950px;status:no;help:no');}</script>");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Opens the editor page with zt=1 in a modal dialog. After it closes, the page posts back
        // as Button1 so a new record appears.
        Response.Write("<script>function window.onload() {window.showModalDialog('qtsrbj.aspx?zt=1','','dialogHeight:295px;dialogWidth:420px;status:no;location:no;scrollbars:no;help:no');__doPostBack('Button1','')}</script>");
    }
    protected void Button11_Click(object sender, EventArgs e)
    {
        if (Session["qid_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要删除的记录！"));
            return;
        }
        StringBuilder strSql = new StringBuilder();
        strSql.Append("delete qtdata ");
        // Deletes the record whose qid is in the session, then searches again so the grid and the
        // stored qid are refreshed.
        strSql.Append(" where qid='" + Session["qid_cs"].ToString().Trim() + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
        Button1_Click(sender, e);
    }

    protected void Button10_Click(object sender, EventArgs e)//打印
    {
        // Opens the report in a modal dialog, then posts back as Button1 to refresh the list.
        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/qtsrdcReport.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); __doPostBack('Button1','')}</script>");

    }
}
