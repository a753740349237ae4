/*
 * Shows unpaid records from the data and client tables in a grid, filtered by the search options
 * the user picks, and opens print or report dialogs for them. Page_Load checks the session login
 * and module access. On the first load it fills the area and reader lists from cssz and restores
 * the user's saved page size and panel width. On every request it reruns the search through
 * Button1_Click, which binds the grid and puts the focused row's rid and the query text into
 * session. The print buttons emit script that opens a modal page and then posts back as Button1 to
 * refresh the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public partial class module_jfgl_dyjftzd : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Redirects to login unless the dl flag is set and the module list holds this page's name
        // followed by '#'.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("dyjftzd.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            //初始页面的时候
            System.Text.StringBuilder strSqlc = new System.Text.StringBuilder();
            // The cslb column decides which list an entry joins: "区域" rows go to DropDownList1 and
            // "抄表员" rows to DropDownList2.
            strSqlc.Append("select csmc,cslb from cssz");
            System.Data.DataSet rsc = DbHelperSQL.Query(strSqlc.ToString());
            DropDownList1.Items.Clear();
            DropDownList2.Items.Clear();
            for (int i = 0; i < rsc.Tables[0].Rows.Count; i++)
            {
                if (rsc.Tables[0].Rows[i].ItemArray[1].ToString() == "区域")
                 {
                    DropDownList1.Items.Add(rsc.Tables[0].Rows[i]["csmc"].ToString());
                 }
                if (rsc.Tables[0].Rows[i].ItemArray[1].ToString() == "抄表员")
                 {
                    DropDownList2.Items.Add(rsc.Tables[0].Rows[i]["csmc"].ToString());
                 }
            }
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Loads the current user's row; the lines below expect it to exist and its sz11 and
            // kd3 columns to hold integers, or int.Parse throws.
            strSql.Append("select * from [USER] where username='" + SqlText(Session["username"].ToString()) + "'");
            System.Data.DataSet rs = DbHelperSQL.Query(strSql.ToString());
            //设置显示记录的条数
            ASPxSpinEdit1.Value = int.Parse(rs.Tables[0].Rows[0]["sz11"].ToString());
            //设置表格的宽度
            ASPxSpinEdit2.Value = int.Parse(rs.Tables[0].Rows[0]["kd3"].ToString());

            //给打印单个催缴通知单提示
            Button2.Attributes["onclick"] = "javascript: return confirm('确定要催缴通知单吗？');";
            //批量打印催缴通知单提示
            Button3.Attributes["onclick"] = "javascript: return confirm('确定要批量打印催缴通知单吗？');";
            //给起始月份赋值年
            TextBox5.Text = DateTime.Now.ToString("yyyy");
            // Selects the item whose text is the current two-digit month, for example "03" in
            // March.
            DropDownList4.SelectedIndex = DropDownList4.Items.IndexOf(DropDownList4.Items.FindByText(DateTime.Now.ToString("MM")));
        }
        // Applied on every request, so a postback uses whatever values the spin editors now hold.
        ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());
        Panel1.Width = int.Parse(ASPxSpinEdit2.Value.ToString());
        // Rebinding here gives the grid data on every postback; a click on Button1 therefore runs
        // the query here and again in its own handler.
        Button1_Click(sender, e);
    }
    private static string SqlText(string value)
    {
        // Doubles single quotes so a value stays inside its SQL string literal, for example O'Neil
        // becomes O''Neil; null becomes an empty string.
        return value == null ? "" : value.Replace("'", "''");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        System.Text.StringBuilder strSql = new System.Text.StringBuilder();
        // The checked radio button picks the base query and which text box is matched with a LIKE
        // '%…%' pattern; each base query also requires an empty ispay.
        if (RadioButton1.Checked == true)
        {strSql.Append("select * from data,client where (accountid like '%" + SqlText(TextBox1.Text.ToString()) + "%') and (ispay= '')");
        }
        if (RadioButton2.Checked == true)
        {strSql.Append("select * from data,client where (accountname like '%" + SqlText(TextBox2.Text.ToString()) + "%') and (ispay= '')");
        }
        if (RadioButton3.Checked == true)
        {strSql.Append("select * from data,client where (dsbinfoid like '%" + SqlText(TextBox3.Text.ToString()) + "%') and (ispay= '')");
        }
        if (RadioButton4.Checked == true)
        {strSql.Append("select * from data,client where (adress like '%" + SqlText(TextBox4.Text.ToString()) + "%') and (ispay= '')");
        }
        if (RadioButton5.Checked == true)
        {strSql.Append("select * from data,client where (ispay= '')");
        }
        // Each checked box adds one more AND condition to the base query.
        if (CheckBox1.Checked == true)
        {strSql.Append(" and (areaname='" + SqlText(DropDownList1.Text.ToString()) + "')");
        }
        if (CheckBox2.Checked == true)
        {strSql.Append(" and (readoper='" + SqlText(DropDownList2.Text.ToString()) + "')");
        }
        if (CheckBox4.Checked == true)
        {strSql.Append(" and (client.gxfl='启用')");
        }
        if (CheckBox5.Checked == true)
        {strSql.Append(" and (syear='" + SqlText(TextBox5.Text.ToString()) + "') and (smonth='" + SqlText(DropDownList4.Text.ToString()) + "')");
        }

        // Joins data to client by accountid=useraccount. For example, RadioButton1 with "12" plus
        // CheckBox1 with area X gives: … (accountid like '%12%') and (ispay= '') and
        // (areaname='X') and (accountid=useraccount) order by accountid.
        strSql.Append(" and (accountid=useraccount) order by accountid");
        System.Data.DataSet rs = DbHelperSQL.Query(strSql.ToString());
            ASPxGridView1.DataSource = rs;
            ASPxGridView1.DataBind();
            Label3.Text = strSql.ToString();
            // Takes the rid of the row that has focus just after binding; Button2 uses this value
            // to check that a row is chosen.
            Session["rid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, new string[] { "rid" });
            Session["clientsql_cs"] = strSql.ToString();

    }
    protected void Button7_Click(object sender, EventArgs e)
    {
        System.Text.StringBuilder strSql = new System.Text.StringBuilder();
        strSql.Append("update [USER] set ");
        // Parsing and reformatting puts only digits into the UPDATE, and these values are the ones
        // Page_Load reads back on a later first load.
        strSql.Append("sz11=" + int.Parse(ASPxSpinEdit1.Value.ToString()).ToString() + ",");
        strSql.Append("kd3=" + int.Parse(ASPxSpinEdit2.Value.ToString()).ToString());
        strSql.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
    }
    protected void ASPxGridView_Detail_BeforePerformDataSelect(object sender, EventArgs e)
    {
        // Before a detail grid selects its data, stores its master row's key in rid1_cs.
        Session["rid1_cs"] = (sender as DevExpress.Web.ASPxGridView.ASPxGridView).GetMasterRowKeyValue();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Stops with a message when no row rid is stored.
        if (Session["rid_cs"] == null) { Response.Write(MessageBox.Show("请选择要打印的通知单数据!")); return; }
        // CheckBox6 chooses between two single-notice print pages. The written script opens the
        // page in a modal dialog when the window loads, then posts back as Button1 so the grid is
        // searched again.
        if (CheckBox6.Checked == true)
        {
            Response.Write("<script>");
            Response.Write("function window.onload() {");
            Response.Write("window.showModalDialog('../../Tutorial/cjtzdPrintonet.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); ");
            Response.Write("__doPostBack('Button1','')");
            Response.Write("}");
            Response.Write("</script>");
        }
        else
        {
            Response.Write("<script>");
            Response.Write("function window.onload() {");
            Response.Write("window.showModalDialog('../../Tutorial/cjtzdPrintone.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); ");
            Response.Write("__doPostBack('Button1','')");
            Response.Write("}");
            Response.Write("</script>");
        }
    }
    /// <summary>
    /// Batch printing has no row check; CheckBox6 chooses between two batch print pages in the same
    /// way as Button2.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (CheckBox6.Checked == true)
        {
            Response.Write("<script>");
            Response.Write("function window.onload() {");
            Response.Write("window.showModalDialog('../../Tutorial/cjtzdPrintmanyt.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); ");
            Response.Write("__doPostBack('Button1','')");
            Response.Write("}");
            Response.Write("</script>");
        }
        else
        {
            Response.Write("<script>");
            Response.Write("function window.onload() {");
            Response.Write("window.showModalDialog('../../Tutorial/cjtzdPrintmany.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); ");
            Response.Write("__doPostBack('Button1','')");
            Response.Write("}");
            Response.Write("</script>");
        }
    }

    protected void Button4_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Opens the report page in a wider modal dialog, then posts back as Button1.
    /// </summary>
    protected void Button10_Click(object sender, EventArgs e)
    {
        Response.Write("<script>");
        Response.Write("function window.onload() {");
        Response.Write("window.showModalDialog('../../Tutorial/pljfdcReport.htm','','dialogHeight:600px;dialogWidth:1050px;status:no;help:no'); ");
        Response.Write("__doPostBack('Button1','')");
        Response.Write("}");
        Response.Write("</script>");
    }
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        // Keeps rid_cs in step with the row the user focuses, so Button2 uses that row.
        Session["rid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, new string[] { "rid" });
    }
}
