/*
 * Shows bzwx rows in a DevExpress grid, filtered by an inclusive sqsj date range plus one optional
 * text or category condition, and opens modal dialogs to add, edit, print or report. Every request
 * reruns the Button1_Click search, so the grid is rebound before any button handler runs. The
 * focused row's id is kept in Session["bid_cs"], which the delete, print and edit actions check
 * and which bzwxbj.aspx reads in edit mode. The grid's page size comes from the current user's
 * sz13 column and is saved back by Button7.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxGridView;

public partial class module_bzwx_bzwx : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Unless the session is marked logged in and its module list contains this page's key, the
        // user is sent to the login page.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("bzwx.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
        }
        else
        {
            if (!IsPostBack)
            {
                Session["bid_cs"] = "";

                // Builds the first day of the current month from its year and month, so the
                // default range runs from the 1st to today.
                ASPxDateEdit1.Date = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01");
                ASPxDateEdit2.Date = DateTime.Now.Date;

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from [USER] where username='" + SqlText(Session["username"].ToString()) + "'");
                DataSet ds = DbHelperSQL.Query(strSql.ToString());

                ASPxSpinEdit1.Value = int.Parse(ds.Tables[0].Rows[0]["sz13"].ToString());
                // This seed value is overwritten by the Button1_Click call at the end of this
                // load.
                Session["bid_cs"] = ASPxGridView1.GetRowValues(1, new string[] { "id" });

                Button3.Attributes["onclick"] = "javascript: return confirm('确定要打印选中行派工单吗？');";
                Button11.Attributes["onclick"] = "javascript: return confirm('确定要删除选中行记录吗？');";
            }
            // Applied on every request because the spin editor's value can change on a postback.
            ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());
            // The search also runs on postbacks, so the row actions below work on freshly bound
            // data.
            Button1_Click(sender, e);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();

        // RadioButton5 filters on dates only, RadioButton1 adds a substring match on sqname, and
        // RadioButton2 adds one on sqyy; both date bounds are inclusive.
        if (RadioButton5.Checked == true)
        {
            strSql.Append("select * from bzwx where (sqsj >= '" + ASPxDateEdit1.Date + "') and (sqsj <= '" + ASPxDateEdit2.Date + "')");
        }
        if (RadioButton1.Checked == true)
        {
            strSql.Append("select * from bzwx where (sqname like '%" + SqlText(TextBox1.Text.ToString()) + "%') and (sqsj >= '" + ASPxDateEdit1.Date + "') and (sqsj <= '" + ASPxDateEdit2.Date + "')");
        }
        if (RadioButton2.Checked == true)
        {
            strSql.Append("select * from bzwx where (sqyy like '%" + SqlText(TextBox2.Text.ToString()) + "%') and (sqsj >='" + ASPxDateEdit1.Date + "') and (sqsj <= '" + ASPxDateEdit2.Date + "')");
        }

        // The category condition is appended to whichever select was built above.
        if (CheckBox1.Checked == true)
        {
            strSql.Append(" and (sqlb='" + SqlText(this.DropDownList1.Text.ToString()) + "')");
        }

        strSql.Append(" order by sqsj");
        DataSet ds = DbHelperSQL.Query(strSql.ToString());

        ASPxGridView1.DataSource = ds;
        ASPxGridView1.DataBind();

        // Stores the id of the focused row after binding, so the row actions have a target without
        // a click.
        Session["bid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, new string[] { "id" });
        Session["clientsql_cs"] = strSql.ToString();
    }
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        Session["bid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, new string[] { "id" });
    }
    /// <summary>
    /// Saves the spin editor's page size to the user's sz13 column, which Page_Load reads on the
    /// next first load.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("update [USER] set ");
        strSql.Append("sz13='" + SqlText(ASPxSpinEdit1.Text.ToString()) + "'");
        strSql.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (Session["bid_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要打印的记录！"));
        }
        else
        {
            // The script runs on page load and opens the print page as a modal dialog.
            Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/pgdPrint.htm','','dialogHeight:550px;dialogWidth:950px;status:no;help:no');}</script>");
        }
    }
    protected void Button11_Click(object sender, EventArgs e)
    {
        if (Session["bid_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要删除的记录！"));
        }
        else
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete bzwx ");
            strSql.Append(" where id='" + SqlText(Session["bid_cs"].ToString().Trim()) + "'");
            DbHelperSQL.ExecuteSql(strSql.ToString());

            // Rebinds the grid so the deleted row disappears and bid_cs moves to the new focused
            // row.
            Button1_Click(sender, e);
        }
    }
    protected void Button12_Click(object sender, EventArgs e)
    {
        // zt=1 opens the editor in add mode; showModalDialog blocks, so the __doPostBack to
        // Button1 refreshes the grid only after the dialog closes.
        Response.Write("<script>function window.onload() {window.showModalDialog('bzwxbj.aspx?zt=1','','dialogHeight:485px;dialogWidth:770px;status:no;location:no;scrollbars:no;help:no');__doPostBack('Button1','')}</script>");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (Session["bid_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要修改的记录！"));
        }
        else
        {
            // zt=2 opens the editor in edit mode; the editor reads the row id from
            // Session["bid_cs"].
            Response.Write("<script>function window.onload() {window.showModalDialog('bzwxbj.aspx?zt=2','','dialogHeight:485px;dialogWidth:770px;status:no;location:no;scrollbars:no;help:no');__doPostBack('Button1','')}</script>");
        }
    }
    protected void Button10_Click(object sender, EventArgs e)
    {
        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/bzwxdcReport.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); __doPostBack('Button1','')}</script>");
    }
    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. a'b becomes a''b;
    /// null becomes an empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
}
