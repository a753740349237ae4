/*
 * Lists client rows and, for the focused client, its sbinfo (meter) rows, and deletes them or
 * opens dialog pages to add, edit or report on them. Selection passes between handlers and the
 * dialog pages through session: useraccount_cs holds the focused client, sbinfoid_cs the focused
 * sbinfo row, and clientsql_cs the last client query builder. Page_Load reruns the client search
 * and the sbinfo query on every request that passes the access check, so both grids are bound
 * before any click handler runs. Each dialog is opened from a script written into the response,
 * and when it closes it posts back as Button1 or Button15 to refresh the matching grid.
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

public partial class module_yhda_khzl : System.Web.UI.Page
{
    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
    /// O'Neil becomes O''Neil; a null value throws.
    /// </summary>
    private static string SqlText(string value)
    {
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Parses with the invariant culture and formats the result again, so only text that
    /// decimal.Parse accepts reaches the SQL. For example "12.50" becomes "12.50", and "abc" throws
    /// a FormatException that ends the request.
    /// </summary>
    private static string SqlNumber(string value)
    {
        return decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The page opens only when session dl is "y" and module_cs contains "khzl.aspx#";
        // otherwise the user is sent to the login page.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("khzl.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        // The search runs on postbacks too, so the grid holds the current filter's rows before
        // FocusedRowChanged or button handlers read from it.
        Button1_Click(sender, e);
        if (!IsPostBack)
        {
            // First load only: clear both selections.
            Session["useraccount_cs"] = "";
            Session["sbinfoid_cs"] = "";
            // Tab 0 (client list) is active, and tab 1 (meter list) stays disabled until Button9
            // switches to it.
            ASPxPageControl1.TabPages[0].Enabled = true;
            ASPxPageControl1.TabPages[1].Enabled = false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select csmc,cslb from cssz");
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            DropDownList1.Items.Clear();
            DropDownList2.Items.Clear();
            DropDownList3.Items.Clear();
            // Each cssz row goes to one dropdown chosen by its cslb value (ItemArray[1], the
            // second selected column). Rows with any other cslb value are skipped, and items keep
            // the order the query returns.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (ds.Tables[0].Rows[i].ItemArray[1].ToString() == "区域")
                {
                    DropDownList1.Items.Add(ds.Tables[0].Rows[i]["csmc"].ToString());
                }
                if (ds.Tables[0].Rows[i].ItemArray[1].ToString() == "抄本号")
                {
                    DropDownList3.Items.Add(ds.Tables[0].Rows[i]["csmc"].ToString());
                }
                if (ds.Tables[0].Rows[i].ItemArray[1].ToString() == "抄表员")
                {
                    DropDownList2.Items.Add(ds.Tables[0].Rows[i]["csmc"].ToString());
                }
            }
            StringBuilder strSql2 = new StringBuilder();
            // The logged-in user's sz2 column stores this page's grid page size. A row must exist
            // and sz2 must hold an integer, or Rows[0] or int.Parse throws.
            strSql2.Append("select * from [USER] where username='" + SqlText(Session["username"].ToString()) + "'");
            DataSet ds2 = DbHelperSQL.Query(strSql2.ToString());
            ASPxSpinEdit1.Value = int.Parse(ds2.Tables[0].Rows[0]["sz2"].ToString());
            Session["useraccount_cs"] = ASPxGridView1.GetRowValues(1, "useraccount");
            // A client-side confirm that returns false cancels the postback, so the delete handler
            // runs only after the user agrees.
            Button4.Attributes["onclick"] = "javascript: return confirm('将删除该用户信息、水表信息以及维护记录，确定要删除吗？');";
            Button13.Attributes["onclick"] = "javascript: return confirm('确定要删除吗？');";
        }
        // The page size is read from the spin edit on every request; Button7 saves it to sz2.
        ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());
        // Rebinds the meter grid for whatever useraccount_cs now holds.
        Button15_Click(sender, e);
    }
    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("update [USER] set ");
        // SqlNumber makes a non-numeric spin edit text throw instead of reaching the SQL.
        strSql.Append("sz2=" + SqlNumber(ASPxSpinEdit1.Text.ToString()));
        strSql.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
    }
    /// <summary>
    /// Builds the client query from one search mode (RadioButton1 to 5) plus the optional filters
    /// for CheckBox1 to 4, binds it, and records the focused row and the SQL in session.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        // RadioButton5 starts with no where clause, so each filter checks whether "where" is
        // already in the text to pick " where" or " and". For example, with CheckBox1 and
        // CheckBox3 checked, the SQL becomes "select * from client  where (areaid='A' ) and
        // (cbh='B')".
        if (RadioButton5.Checked)
        {
            strSql.Append("select * from client ");
            if (CheckBox1.Checked)
            {
                if (strSql.ToString().Contains("where"))
                {
                    strSql.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
                }
                else
                {
                    strSql.Append(" where (areaid='" + SqlText(DropDownList1.Text.ToString()) + "' )");
                }
            }
            if (CheckBox2.Checked)
            {
                if (strSql.ToString().Contains("where"))
                {
                    strSql.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
                }
                else
                {
                    strSql.Append(" where (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "' )");
                }
            }
            if (CheckBox3.Checked)
            {
                if (strSql.ToString().Contains("where"))
                {
                    strSql.Append(" and (cbh='" + SqlText(DropDownList3.Text.ToString()) + "')");
                }
                else
                {
                    strSql.Append(" where (cbh='" + SqlText(DropDownList3.Text.ToString()) + "' )");
                }
            }
            if (CheckBox4.Checked)
            {
                if (strSql.ToString().Contains("where"))
                {
                    strSql.Append(" and (gxfl='启用')");
                }
                else
                {
                    strSql.Append(" where (gxfl='启用' )");
                }
            }
        }
        if (RadioButton1.Checked)
        {
            // The remaining modes start with a like clause, so every filter appends " and".
            // '%text%' matches anywhere in the column, and an empty TextBox1 gives '%%', which
            // matches every non-null useraccount.
            strSql.Append("select * from client where (useraccount like '%" + SqlText(TextBox1.Text.ToString()) + "%')");
            if (CheckBox1.Checked)
            {
                strSql.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
            }
            if (CheckBox2.Checked)
            {
                strSql.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
            }
            if (CheckBox3.Checked)
            {
                strSql.Append(" and (cbh='" + SqlText(DropDownList3.Text.ToString()) + "')");
            }
            if (CheckBox4.Checked)
            {
                strSql.Append(" and (gxfl='启用')");
            }
        }
        if (RadioButton2.Checked)
        {
            strSql.Append("select * from client where (username like '%" + SqlText(TextBox2.Text.ToString()) + "%')");
            if (CheckBox1.Checked)
            {
                strSql.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
            }
            if (CheckBox2.Checked)
            {
                strSql.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
            }
            if (CheckBox3.Checked)
            {
                strSql.Append(" and (cbh='" + SqlText(DropDownList3.Text.ToString()) + "')");
            }
            if (CheckBox4.Checked)
            {
                strSql.Append(" and (gxfl='启用')");
            }
        }
        if (RadioButton3.Checked)
        {
            strSql.Append("select * from client where (tel like '%" + SqlText(TextBox3.Text.ToString()) + "%')");
            if (CheckBox1.Checked)
            {
                strSql.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
            }
            if (CheckBox2.Checked)
            {
                strSql.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
            }
            if (CheckBox3.Checked)
            {
                strSql.Append(" and (cbh='" + SqlText(DropDownList3.Text.ToString()) + "')");
            }
            if (CheckBox4.Checked)
            {
                strSql.Append(" and (gxfl='启用')");
            }
        }
        if (RadioButton4.Checked)
        {
            strSql.Append("select * from client where (address like '%" + SqlText(TextBox4.Text.ToString()) + "%')");
            if (CheckBox1.Checked)
            {
                strSql.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
            }
            if (CheckBox2.Checked)
            {
                strSql.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
            }
            if (CheckBox3.Checked)
            {
                strSql.Append(" and (cbh='" + SqlText(DropDownList3.Text.ToString()) + "')");
            }
            if (CheckBox4.Checked)
            {
                strSql.Append(" and (gxfl='启用')");
            }
        }
        // Every mode sorts by useraccount.
        strSql.Append(" order by useraccount");
        DataSet ds = DbHelperSQL.Query(strSql.ToString());
        ASPxGridView1.DataSource = ds;
        ASPxGridView1.DataBind();
        // Keeps useraccount_cs on the grid's focused row after each rebind.
        Session["useraccount_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "useraccount");
        // Stores the StringBuilder object itself, not a string.
        Session["clientsql_cs"] = strSql;
    }
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        // Keeps useraccount_cs on the row the user focuses, so edit, report and delete act on it.
        Session["useraccount_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "useraccount");
    }
    protected void Button9_Click(object sender, EventArgs e)
    {
        if (Session["useraccount_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择用户!"));
            return;
        }
        // Switches to the meter tab; Button14 switches back.
        ASPxPageControl1.TabPages[0].Enabled = false;
        ASPxPageControl1.TabPages[1].Enabled = true;
        ASPxPageControl1.TabPages[0].Text = "";
        ASPxPageControl1.TabPages[1].Text = "水表信息";
        Button15_Click(sender, e);
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Defines window.onload to open khzlbj.aspx in add mode (zt=1). showModalDialog blocks
        // until the dialog closes, and then __doPostBack('Button1') reruns the search so a new
        // client shows up.
        Response.Write("<script>function window.onload() {window.showModalDialog('khzlbj.aspx?zt=1','','dialogHeight:500px;dialogWidth:810px;status:no;help:no');__doPostBack('Button1','')}</script>");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (Session["useraccount_cs"] == null)
        {
            Response.Write(MessageBox.Show("没有可修改的记录!"));
            return;
        }
        // zt=2 opens the same dialog in edit mode.
        Response.Write("<script>function window.onload() {window.showModalDialog('khzlbj.aspx?zt=2','','dialogHeight:500px;dialogWidth:810px;status:no;help:no'); __doPostBack('Button1','')}</script>");
    }
    protected void Button6_Click(object sender, EventArgs e)
    {
        if (Session["useraccount_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择用户!"));
            return;
        }
        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/khdaViewReport.htm','','dialogHeight:650px;dialogWidth:950px;status:no;help:no'); __doPostBack('Button1','')}</script>");
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        if (Session["useraccount_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要删除的用户!"));
            return;
        }
        // Deletes the client's sbinfo rows, then its whbg rows, then the client row, each as a
        // separate ExecuteSql call with no transaction. If a later call fails, the earlier deletes
        // stay done.
        StringBuilder strSql = new StringBuilder();
        strSql.Append("delete sbinfo ");
        strSql.Append(" where suseraccount='" + SqlText(Session["useraccount_cs"].ToString().Trim()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
        StringBuilder strSql2 = new StringBuilder();
        strSql2.Append("delete whbg ");
        strSql2.Append(" where wuseraccount='" + SqlText(Session["useraccount_cs"].ToString().Trim()) + "'");
        DbHelperSQL.ExecuteSql(strSql2.ToString());
        StringBuilder strSql3 = new StringBuilder();
        strSql3.Append("delete client ");
        strSql3.Append(" where useraccount='" + SqlText(Session["useraccount_cs"].ToString().Trim()) + "'");
        DbHelperSQL.ExecuteSql(strSql3.ToString());
        // Reruns the search so the deleted client leaves the grid.
        Button1_Click(sender, e);
    }
    protected void Button14_Click(object sender, EventArgs e)
    {
        // Returns to the client tab and hides the meter tab title.
        ASPxPageControl1.TabPages[1].Enabled = false;
        ASPxPageControl1.TabPages[0].Enabled = true;
        ASPxPageControl1.TabPages[1].Text = "";
        ASPxPageControl1.TabPages[0].Text = "客户资料";
    }
    protected void Button15_Click(object sender, EventArgs e)
    {
        // With no client selected, the meter grid is not rebound.
        if (Session["useraccount_cs"] != null)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from sbinfo where suseraccount='" + SqlText(Session["useraccount_cs"].ToString()) + "'");
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            ASPxGridView2.DataSource = ds;
            ASPxGridView2.DataBind();
            // Points sbinfoid_cs at the focused meter row after each rebind.
            Session["sbinfoid_cs"] = ASPxGridView2.GetRowValues(ASPxGridView2.FocusedRowIndex, "sbinfoid");
        }
    }
    protected void Button11_Click(object sender, EventArgs e)
    {
        // Opens sbinfobj.aspx in add mode; afterwards __doPostBack('Button15') reloads only the
        // meter grid.
        Response.Write("<script>function window.onload() {window.showModalDialog('sbinfobj.aspx?zt=1','','dialogHeight:380px;dialogWidth:810px;status:no;help:no');__doPostBack('Button15','')}</script>");
    }
    protected void Button12_Click(object sender, EventArgs e)
    {
        if (Session["sbinfoid_cs"] == null)
        {
            Response.Write(MessageBox.Show("没有可修改的记录!"));
            return;
        }
        Response.Write("<script>function window.onload() {window.showModalDialog('sbinfobj.aspx?zt=2','','dialogHeight:380px;dialogWidth:810px;status:no;help:no');__doPostBack('Button15','')}</script>");
    }
    protected void ASPxGridView2_FocusedRowChanged(object sender, EventArgs e)
    {
        // Keeps sbinfoid_cs on the focused meter row, which sbinfobj.aspx edit mode and Button13
        // use.
        Session["sbinfoid_cs"] = ASPxGridView2.GetRowValues(ASPxGridView2.FocusedRowIndex, "sbinfoid");
    }
    protected void Button13_Click(object sender, EventArgs e)
    {
        if (Session["sbinfoid_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要删除的记录!"));
            return;
        }
        // Deletes a single sbinfo row by its sbinfoid, then reloads the meter grid.
        StringBuilder strSql = new StringBuilder();
        strSql.Append("delete sbinfo ");
        strSql.Append(" where sbinfoid='" + SqlText(Session["sbinfoid_cs"].ToString().Trim()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
        Button15_Click(sender, e);
    }
    protected void Button10_Click(object sender, EventArgs e)
    {
        // Opens the report page without checking for a selection, then reruns the search.
        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/clientViewReport.htm','','dialogHeight:650px;dialogWidth:950px;status:no;help:no'); __doPostBack('Button1','')}</script>");
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        if (Session["useraccount_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择用户!"));
            return;
        }
        // Opens dlgwt.aspx for the selected client, then reruns the search.
        Response.Write("<script>function window.onload() {window.showModalDialog('dlgwt.aspx?zt=1','','dialogHeight:200px;dialogWidth:420px;status:no;help:no');__doPostBack('Button1','')}</script>");
    }
}
