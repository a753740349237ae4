/*
 * Lists payments in a date range with optional filters, then voids or prints the selected receipt.
 * Page_Load checks access, fills the filter lists and page size on first load, and then calls
 * Button1_Click on every request, so the grid is rebuilt from the database each time.
 * Button1_Click and the focus handler store the focused row's mpayid in Session["payid_cs"] and
 * Session["dy_cs"], and they store the query text in two more session keys. Button2 reads payid_cs
 * to undo a payment across several tables. The print and report buttons write a script that opens
 * a modal page and then posts back through Button1 to refresh the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxEditors;
using System.Data.SqlClient;
using System.Text;
using DevExpress.Web.ASPxGridView;


public partial class module_jfgl_fpbdzf : System.Web.UI.Page
{
    /// <summary>
    /// Returns "" for null and doubles each apostrophe so the value stays inside a quoted SQL
    /// literal, e.g. O'Neil becomes O''Neil.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Sends the visitor to the login page unless the dl session entry is "y" and the module_cs
        // list contains "fpbdzf.aspx#"; a null module_cs throws here.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("fpbdzf.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }

        // Lists, default dates, button prompts and the stored page size are set only on the first
        // load, so the user's choices survive postbacks.
        if (!IsPostBack)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select csmc,cslb from cssz");
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            DropDownList1.Items.Clear();
            DropDownList2.Items.Clear();
            // Sorts cssz rows by the cslb column: "区域" names go to DropDownList1 (areaid filter)
            // and "抄表员" names go to DropDownList2 (readoperid filter).
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (ds.Tables[0].Rows[i].ItemArray[1].ToString() == "区域")
                {
                    DropDownList1.Items.Add(ds.Tables[0].Rows[i]["csmc"].ToString());
                }
                if (ds.Tables[0].Rows[i].ItemArray[1].ToString() == "抄表员")
                {
                    DropDownList2.Items.Add(ds.Tables[0].Rows[i]["csmc"].ToString());
                }
            }

            // DropDownList3 lists every USERNAME and feeds the moper filter.
            StringBuilder strSql9 = new StringBuilder();
            strSql9.Append("select * from [USER]");
            DataSet ds9 = DbHelperSQL.Query(strSql9.ToString());
            DropDownList3.Items.Clear();
            for (int i = 0; i < ds9.Tables[0].Rows.Count; i++)
            {
                DropDownList3.Items.Add(ds9.Tables[0].Rows[i]["USERNAME"].ToString());
            }
            Session["payid_cs"] = "";

            //默认时间从月初到今日
            ASPxDateEdit1.Date = Convert.ToDateTime(System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-01");
            ASPxDateEdit2.Date = System.DateTime.Now.Date;

            // The grid page size is stored per user in the sz10 column; Rows[0] needs a USER row
            // for the session user, and int.Parse throws if sz10 is empty or not a number.
            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append("select * from [USER] where username='" + SqlText(Session["username"].ToString()) + "'");
            DataSet ds2 = DbHelperSQL.Query(strSql2.ToString());
            ASPxSpinEdit1.Value = int.Parse(ds2.Tables[0].Rows[0]["sz10"].ToString());


            Session["payid_cs"] = ASPxGridView1.GetRowValues(1, new string[] { "mpayid" });
            Session["dy_cs"] = ASPxGridView1.GetRowValues(1, new string[] { "mpayid" });
            // Returning the confirm result cancels the postback when the user picks Cancel.
            Button2.Attributes["onclick"] = "javascript: return confirm('确定要作废选中行票据吗？如果不是当日数据可能会影响以前的报表');";
            Button3.Attributes["onclick"] = "javascript: return confirm('确定要打印选中行票据吗？');";
            Button11.Attributes["onclick"] = "javascript: return confirm('确定要批量打印票据吗？');";
        }

        // Runs on every request so a changed spin value takes effect in the bind that follows.
        ASPxGridView1.SettingsPager.PageSize = int .Parse(ASPxSpinEdit1.Value.ToString ());


        // Rebinding on every request keeps the grid and the session mpayid in step with the
        // database after voids and modal reports.
        Button1_Click(sender, e);
    }
    /// <summary>
    /// Builds the full query and a matching from/where tail from the same filters, binds the grid,
    /// and saves the focused row's mpayid for the void and print buttons.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        StringBuilder strSql1 = new StringBuilder();
        // Each radio button starts both strings: RadioButton5 filters on date only, RadioButton1
        // adds an account substring from TextBox1, and RadioButton2 adds a name substring from
        // TextBox2. Both date bounds are the picked dates at midnight, written in the server's
        // date format.
        if (RadioButton5.Checked)
        {
            strSql.Append("select * from client,paymaster where (useraccount=accountid) and (mpaytime >= '" + ASPxDateEdit1.Date .ToString () + "') and (mpaytime <= '" + ASPxDateEdit2.Date.ToString() + "')");
            strSql1.Append(" from client,paymaster where (useraccount=accountid) and (mpaytime >= '" + ASPxDateEdit1.Date.ToString() + "') and (mpaytime <= '" + ASPxDateEdit2.Date.ToString() + "')");
        }
        if (RadioButton1.Checked)
        {
            strSql.Append("select * from client,paymaster where (useraccount=accountid) and (useraccount like '%" + SqlText(TextBox1.Text.ToString()) + "%') and (mpaytime >= '" + ASPxDateEdit1.Date.ToString() + "') and (mpaytime <= '" + ASPxDateEdit2.Date.ToString() + "')");
            strSql1.Append(" from client,paymaster where (useraccount=accountid) and (useraccount like '%" + SqlText(TextBox1.Text.ToString()) + "%') and (mpaytime >= '" + ASPxDateEdit1.Date.ToString() + "') and (mpaytime <= '" + ASPxDateEdit2.Date.ToString() + "')");
        }
        if (RadioButton2.Checked)
        {
            strSql.Append("select * from client,paymaster where (useraccount=accountid) and (username like '%" + SqlText(TextBox2.Text.ToString()) + "%') and (mpaytime >='" + ASPxDateEdit1.Date.ToString() + "') and (mpaytime <= '" + ASPxDateEdit2.Date.ToString() + "')");
            strSql1.Append(" from client,paymaster where (useraccount=accountid) and (username like '%" + SqlText(TextBox2.Text.ToString()) + "%') and (mpaytime >='" + ASPxDateEdit1.Date.ToString() + "') and (mpaytime <= '" + ASPxDateEdit2.Date.ToString() + "')");
        }
        // Each checked box adds an exact-match condition on top of the radio filter, so the
        // filters combine with AND.
        if (CheckBox1.Checked)
        {
            strSql.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
            strSql1.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
        }
        if (CheckBox2.Checked)
        {
            strSql.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
            strSql1.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
        }
        if (CheckBox3.Checked)
        {
            strSql.Append(" and (moper='" + SqlText(DropDownList3.Text.ToString()) + "')");
            strSql1.Append(" and (moper='" + SqlText(DropDownList3.Text.ToString()) + "')");
        }

        // Stores only the mpayid list for the same filter, without ordering, because the order
        // clause is appended afterwards.
        Session["clientsql1_cs"] = "select mpayid " + strSql1.ToString();

        strSql.Append(" order by mpaytime");
        DataSet ds = DbHelperSQL.Query(strSql.ToString());

        ASPxGridView1.DataSource = ds;
        ASPxGridView1.DataBind();
        // Reads the mpayid of the focused row after binding; both session keys hold the same
        // value.
        Session["payid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, new string[] { "mpayid" });
        Session["dy_cs"] = Session["payid_cs"];
        Session["clientsql_cs"] = strSql.ToString();
         
    }
    /// <summary>
    /// Keeps both session keys on the newly focused row so void and print act on the row the user
    /// sees selected.
    /// </summary>
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        Session["payid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, new string[] { "mpayid" });
        Session["dy_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, new string[] { "mpayid" });
    }
    /// <summary>
    /// Saves the spin value as this user's sz10, which Page_Load reads back as the page size on the
    /// next first load.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("update [USER] set ");
        strSql.Append("sz10=" + int.Parse(ASPxSpinEdit1.Value.ToString()).ToString());
        strSql.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
    }
    /// <summary>
    /// Voids the payment in payid_cs by reversing its prepayment, reopening its billed data rows
    /// and deleting its master, detail and prepayment records.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (Session["payid_cs"]!=null)
        {
            StringBuilder strSql = new StringBuilder();
            // Rows[0] of this result and of the ycmx result below are read without a check, so
            // both must exist or the void throws before anything is changed.
            strSql.Append("select * from client,paymaster where (useraccount=accountid) and (mpayid='" + Session["payid_cs"].ToString() + "')");
            DataSet ds = DbHelperSQL.Query(strSql.ToString());

            StringBuilder strSql5 = new StringBuilder();
            strSql5.Append("select * from ycmx where lastpayid='" + Session["payid_cs"].ToString() + "'");
            DataSet ds5 = DbHelperSQL.Query(strSql5.ToString());

            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append("update client set ");
            // Takes back the prepaid amount recorded for this payment, e.g. ycf 150.00 minus ycje
            // 50.00 writes ycf=100.00.
            strSql2.Append("ycf=" + (Convert.ToDecimal(ds.Tables[0].Rows[0]["ycf"].ToString()) - Convert.ToDecimal(ds5.Tables[0].Rows[0]["ycje"].ToString ())).ToString());
            strSql2.Append(" where useraccount='" + ds.Tables[0].Rows[0]["useraccount"].ToString() + "'");
            DbHelperSQL.ExecuteSql(strSql2.ToString());

            StringBuilder strSql4 = new StringBuilder();
            strSql4.Append("select * from data where jid='" + Session["payid_cs"].ToString() + "'");
            DataSet ds4 = DbHelperSQL.Query(strSql4.ToString());
            // The qtdata rows are reset first, while data.jid still points at this payment; after
            // the data update below clears jid, these rows could no longer be found.
            for (int k = 0; k < ds4.Tables[0].Rows.Count; k++)
            {
                StringBuilder strSql7 = new StringBuilder();
                strSql7.Append("update qtdata set ");
                strSql7.Append("qispay='',");
                strSql7.Append("qjdate=null");
                strSql7.Append(" where qrid='" + ds4.Tables[0].Rows[k]["rid"].ToString() + "'");
                DbHelperSQL.ExecuteSql(strSql7.ToString());
            }

            // Marks the payment's data rows as unpaid and detaches them so they can be billed
            // again.
            StringBuilder strSql3 = new StringBuilder();
            strSql3.Append("update data set ");
            strSql3.Append("ispay='',");
            strSql3.Append("jid=''");
            strSql3.Append(" where jid='" + Session["payid_cs"].ToString() + "'");
            DbHelperSQL.ExecuteSql(strSql3.ToString());

            // Deletes the prepayment, master and detail rows last, after the data that was read
            // from them is no longer needed.
            StringBuilder strSql6 = new StringBuilder();
            strSql6.Append("delete ycmx ");
            strSql6.Append(" where lastpayid='" + Session["payid_cs"].ToString().Trim() + "'");
            DbHelperSQL.ExecuteSql(strSql6.ToString());

            StringBuilder strSql0 = new StringBuilder();
            strSql0.Append("delete paymaster ");
            strSql0.Append(" where mpayid='" + Session["payid_cs"].ToString().Trim() + "'");
            DbHelperSQL.ExecuteSql(strSql0.ToString());

            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("delete paydetail ");
            strSql1.Append(" where payid='" + Session["payid_cs"].ToString().Trim() + "'");
            DbHelperSQL.ExecuteSql(strSql1.ToString());
            // Tells the operator to refund the amount actually received, then reloads the grid
            // without the voided row.
            Response.Write(MessageBox.Show("请按实收金额退款给用户!"));

            Button1_Click(sender, e);
        }
        else
        {
            Response.Write(MessageBox.Show("请选择要作废的票据!"));
        }
    }
    /// <summary>
    /// Opens the report page in a modal dialog; because showModalDialog blocks, the postback
    /// through Button1 runs only after the dialog closes and then refreshes the grid.
    /// </summary>
    protected void Button10_Click(object sender, EventArgs e)
    {
        Response.Write("<script>" +
             "function window.onload() " +
             "{window.showModalDialog('../../Tutorial/fpbddcReport.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); __doPostBack('Button1','')}" +
             "</script>");  
    }
    /// <summary>
    /// Prints the receipt for dy_cs; CheckBox4 chooses between the fpbdPrintonet and fpbdPrintone
    /// pages.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {

        if (Session["dy_cs"] != null)
        {
            if (CheckBox4.Checked)
            {
                Response.Write("<script>" +
                    "function window.onload() " +
                    "{window.showModalDialog('../../Tutorial/fpbdPrintonet.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); __doPostBack('Button1','')}" +
                    "</script>");  
            }
            else
            {
                Response.Write("<script>" +
                  "function window.onload() " +
                  "{window.showModalDialog('../../Tutorial/fpbdPrintone.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); __doPostBack('Button1','')}" +
                  "</script>");  
            }
        }
        else
        {
            Response.Write(MessageBox.Show("请选择要打印的票据数据!"));
        }
    }
    /// <summary>
    /// Batch printing needs no selected row; CheckBox4 again chooses the page variant.
    /// </summary>
    protected void Button11_Click(object sender, EventArgs e)
    {
        if (CheckBox4.Checked)
        {
            Response.Write("<script>" +
                      "function window.onload() " +
                      "{window.showModalDialog('../../Tutorial/fpbdPrintmanyt.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); __doPostBack('Button1','')}" +
                      "</script>");  
        }
        else
        {
            Response.Write("<script>" +
                    "function window.onload() " +
                    "{window.showModalDialog('../../Tutorial/fpbdPrintmany.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); __doPostBack('Button1','')}" +
                    "</script>");  

        }
    }
}
