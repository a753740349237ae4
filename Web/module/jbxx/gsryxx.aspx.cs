/*
 * Code-behind for the list page of gsryxx rows, shown in a DevExpress grid. Each request checks
 * the session, takes the page size from the spin edit and rebinds the grid through Button1_Click.
 * After each rebind and each focus change, the focused row's id goes into Session["ryid_cs"]; the
 * edit dialog and the delete button both read it. The add, edit and report buttons write a script
 * that opens a modal dialog and then posts back Button1 to refresh the grid. The page-size setting
 * is loaded from the user's sz14 column on first load, and Button7 saves it.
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
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.ASPxClasses;

public partial class module_jbxx_gsryxx : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("gsryxx.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            // The previous row id is cleared on first load so a value left from an earlier visit
            // does not carry over.
            Session["ryid_cs"] = "";

            //行数设置
            StringBuilder strSql2;
            strSql2 = new StringBuilder();
            strSql2.Append("select * from [USER] where username='" + SqlEscape(Session["username"].ToString()) + "'");
            DataSet dr = DbHelperSQL.Query(strSql2.ToString());
            // If the user has no row in [USER], Rows[0] throws; if sz14 is empty or not a number,
            // int.Parse throws.
            ASPxSpinEdit1.Value = int.Parse(dr.Tables[0].Rows[0]["sz14"].ToString());


            Session["ryid_cs"] = ASPxGridView1.GetRowValues(1, "id");

            // When the user cancels the confirm, it returns false and the delete postback is not
            // sent.
            this.Button11.Attributes["onclick"] = "javascript: return confirm('确定要删除选中行记录吗？');";
        }
        //记录数
        ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());
        // The grid is rebound on every request, before any button handler runs, so delete and the
        // other buttons always work against freshly loaded data.
        Button1_Click(sender, e);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        StringBuilder strSql;
        strSql = new StringBuilder();
        // RadioButton5 lists every row, and RadioButton1 keeps names containing the text: for
        // input an the clause is like '%an%'. A % or _ typed by the user still acts as a wildcard,
        // because only quotes are escaped.
        if (RadioButton5.Checked == true)
        {
            strSql.Append("select * from gsryxx ");
        }
        if (RadioButton1.Checked == true)
        {
            strSql.Append("select * from gsryxx where name like '%" + SqlEscape(TextBox1.Text.ToString()) + "%'");
        }
        DataSet ds1 = DbHelperSQL.Query(strSql.ToString());
        ASPxGridView1.DataSource = ds1;
        ASPxGridView1.DataBind();
        // The focused row's id is stored again after each rebind, so edit and delete act on the
        // row that is highlighted now.
        Session["ryid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "id");
        Session["clientsql_cs"] = strSql.ToString();
    }
    protected void Button12_Click(object sender, EventArgs e)
    {
        // showModalDialog blocks until the dialog closes, and the __doPostBack that follows
        // reloads the grid with the new row; zt=1 puts the dialog in add mode.
        Response.Write("<script>function window.onload() {window.showModalDialog('gsrybj.aspx?zt=1','','dialogHeight:365px;dialogWidth:770px;status:no;location:no;scrollbars:no;help:no');__doPostBack('Button1','')}</script>");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (Session["ryid_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要修改的记录！"));
            return;
        }
        // zt=2 puts the dialog in edit mode, and the dialog reads the row id from
        // Session["ryid_cs"].
        Response.Write("<script>function window.onload() {window.showModalDialog('gsrybj.aspx?zt=2','','dialogHeight:365px;dialogWidth:770px;status:no;location:no;scrollbars:no;help:no');__doPostBack('Button1','')}</script>");
    }
    protected void Button11_Click(object sender, EventArgs e)
    {
        if (Session["ryid_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要删除的记录！"));
            return;
        }
      
        StringBuilder strSql;
        strSql = new StringBuilder();

        strSql.Append("delete gsryxx ");
        strSql.Append(" where id='" + SqlEscape(Session["ryid_cs"].ToString().Trim()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
        // The grid is rebound so the deleted row disappears and the stored focused id is updated.
        Button1_Click(sender, e);
    }

    protected void Button7_Click(object sender, EventArgs e)
    {
        int rows;
        // If the spin text is not a whole number, nothing is saved; rows is an int, so it goes
        // into the SQL without quotes.
        if (!int.TryParse(ASPxSpinEdit1.Text, out rows))
        {
            return;
        }
        StringBuilder strSql;
        strSql = new StringBuilder();
        strSql.Append("update [USER] set ");
        strSql.Append("sz14=" + rows.ToString());
        strSql.Append(" where USERNAME='" + SqlEscape(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());


    }
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        // Keeps the session id in step with the focus, so the edit dialog opens the row the user
        // picked.
        Session["ryid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "id");
    }
    protected void Button10_Click(object sender, EventArgs e)
    {
        

        // After the report dialog closes, the grid is refreshed in the same way as after an edit.
        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/gsrydcReport.htm','','dialogHeight:600px;dialogWidth:1050px;status:no;help:no'); __doPostBack('Button1','')}</script>");
    }

    private static string SqlEscape(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
}
