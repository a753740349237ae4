/*
 * Looks up an account's unpaid data rows, works out a late fee for each row and the total due,
 * then on payment records it in several tables and may start printing. Page_Load checks the
 * session, loads settings from the tscssz row and fills the filter lists. Button3_Click runs the
 * lookup, fills the grid and summary boxes, and leaves a WHERE clause in Label47 and a new payid
 * in view state. Button1_Click depends on that earlier lookup: it reads the grid cells, Label47,
 * payid and the summary boxes to update client, data and qtdata and to insert ycmx, paymaster and
 * paydetail rows.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;

public partial class module_jfgl_jfjm : System.Web.UI.Page
{
    // The payment id of the account looked up on this page, kept with the page between postbacks.
    public string payid
    {
        // Returns an empty string rather than null when no lookup has stored an id yet, so the SQL
        // built from it never receives null.
        get { return ViewState["payid"] == null ? "" : ViewState["payid"].ToString(); }
        set { ViewState["payid"] = value; }
    }

    /// <summary>
    /// Doubles every single quote so a value can sit inside a quoted SQL literal, e.g. a'b becomes
    /// a''b; null becomes an empty string.
    /// </summary>
    private static string SqlEscape(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Only a session with dl set to "y" whose module_cs list contains "ckjf.aspx#" may use the
        // page; any other session is sent to login.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("ckjf.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            // Settings come from the first row of tscssz, so the table is expected to hold at
            // least one row; if it is empty, Rows[0] throws.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from tscssz");
            System.Data.DataSet ds = DbHelperSQL.Query(strSql.ToString());
            // Each flag column holds "1" to turn its box on, and the boxes are only ever switched
            // on here. The three boxes later choose the print path in Button1_Click.
            if (ds.Tables[0].Rows[0]["sfdy"].ToString() == "1")
            {
                ASPxCheckBox1.Checked = true;
            }
            if (ds.Tables[0].Rows[0]["sftd"].ToString() == "1")
            {
                ASPxCheckBox2.Checked = true;
            }
            if (ds.Tables[0].Rows[0]["sfyl"].ToString() == "1")
            {
                ASPxCheckBox3.Checked = true;
            }
            // The later handlers read zdye (the minimum checked in Button1_Click), znjbl (the fee
            // rate) and znjts (the grace days) back from these boxes, not from the table.
            TextBox31.Text = ds.Tables[0].Rows[0]["zdye"].ToString();
            TextBox33.Text = ds.Tables[0].Rows[0]["znjbl"].ToString();
            TextBox34.Text = ds.Tables[0].Rows[0]["znjts"].ToString();

            // Account-specific entries are added only by Button3_Click, once an account is known.
            DropDownList5.Items.Clear();
            DropDownList5.Items.Add("全部");

            // Offers the current year and the three before it, so for year Y the list is 全部, Y,
            // Y-1, Y-2, Y-3.
            DropDownList8.Items.Clear();
            DropDownList8.Items.Add("全部");
            DropDownList8.Items.Add(DateTime.Now.ToString("yyyy"));
            DropDownList8.Items.Add((Convert.ToInt32(DateTime.Now.ToString("yyyy")) - 1).ToString());
            DropDownList8.Items.Add((Convert.ToInt32(DateTime.Now.ToString("yyyy")) - 2).ToString());
            DropDownList8.Items.Add((Convert.ToInt32(DateTime.Now.ToString("yyyy")) - 3).ToString());
            // When zt is 1 the page looks up the logged-in user's own account at once; zt is read
            // on every first load, so the query string is expected to carry it.
            if (Request.QueryString["zt"].ToString() == "1")
            {
                TextBox25.Text = Session["useraccount_cs"].ToString();
                Button3_Click(sender, e);
            }
            // Marks the response as already expired so the browser asks for the page again instead
            // of showing a cached copy.
            this.Page.Response.Expires = 0;
        }
    }
    /// <summary>
    /// Finds unpaid rows for the account in TextBox25, filtered by the three lists, and shows each
    /// row with its late fee and total.
    /// </summary>
    protected void Button3_Click(object sender, System.EventArgs e)
    {
        if (TextBox25.Text != "")
        {
            StringBuilder strSqlsss = new StringBuilder();

            strSqlsss.Append("select * from sbinfo where suseraccount='" + SqlEscape(TextBox25.Text) + "'");
            System.Data.DataSet dsss = DbHelperSQL.Query(strSqlsss.ToString());
            // The sbinfoid list is rebuilt only when the first value found is not already listed.
            // A repeat lookup of the same account therefore keeps the user's current choice, while
            // a different account replaces the list.
            if (dsss.Tables[0].Rows.Count > 0)
            {
                if (DropDownList5.Items.IndexOf(DropDownList5.Items.FindByText(dsss.Tables[0].Rows[0]["sbinfoid"].ToString())) < 0)
                {
                    DropDownList5.Items.Clear();
                    DropDownList5.Items.Add("全部");
                    for (int d = 0; d < dsss.Tables[0].Rows.Count; d++)
                    {
                        DropDownList5.Items.Add(dsss.Tables[0].Rows[d]["sbinfoid"].ToString());
                    }
                }

            }
            else
            {
                DropDownList5.Items.Clear();
                DropDownList5.Items.Add("全部");
            }

            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // strSql joins client for display and sorting; strSql2 repeats only the WHERE part on
            // data, so Button1_Click can mark the same rows as paid.
            strSql.Append("select * from data,client where (accountid='" + SqlEscape(TextBox25.Text) + "') and (ispay='') and (accountid=useraccount)");
            strSql2.Append(" where (accountid='" + SqlEscape(TextBox25.Text) + "') and (ispay='')");
            if (DropDownList5.Text != "全部")
            {
                strSql.Append(" and (dsbinfoid='" + SqlEscape(DropDownList5.Text) + "')");
                strSql2.Append(" and (dsbinfoid='" + SqlEscape(DropDownList5.Text) + "')");
            }
            if (DropDownList8.Text != "全部")
            {
                strSql.Append(" and (syear='" + SqlEscape(DropDownList8.Text) + "')");
                strSql2.Append(" and (syear='" + SqlEscape(DropDownList8.Text) + "')");
            }
            if (DropDownList9.Text != "全部")
            {
                strSql.Append(" and (smonth='" + SqlEscape(DropDownList9.Text) + "')");
                strSql2.Append(" and (smonth='" + SqlEscape(DropDownList9.Text) + "')");
            }
            // Sorting by year and month sets the row order that the grid and the loop below share
            // by index.
            strSql.Append(" order by syear,smonth");
            System.Data.DataSet ds = DbHelperSQL.Query(strSql.ToString());
            GridView1.DataSource = ds;
            GridView1.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Builds a new payment id from "j", the current time to the second and the
                // account. It ties together every row Button1_Click writes for this payment.
                payid = "j" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + TextBox25.Text;
                TextBox5.Text = ds.Tables[0].Rows[0]["accountname"].ToString();
                TextBox7.Text = ds.Tables[0].Rows[0]["adress"].ToString();
                TextBox32.Text = ds.Tables[0].Rows[0]["accountid"].ToString();
                TextBox26.Text = ds.Tables[0].Rows[0]["areaname"].ToString();
                TextBox27.Text = ds.Tables[0].Rows[0]["typename"].ToString();
                TextBox28.Text = ds.Tables[0].Rows[0]["readoper"].ToString();
                decimal zje = 0;
                decimal bczhnjzj = 0;
                // Grid row i is bound from dataset row i, so the loop writes each row's figures
                // into the matching grid cells.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DateTime dtNow;
                    DateTime writedate;
                    dtNow = System.DateTime.Now;
                    writedate = Convert.ToDateTime(ds.Tables[0].Rows[i]["writedate"].ToString());
                    // A TimeSpan of whole days prints as days, a dot and the time, e.g.
                    // 12.00:00:00, so the part before the dot is the day count; under one day
                    // there is no dot and the count becomes 0.
                    string zhih = Convert.ToString(dtNow.Date - writedate.Date);
                    if (zhih.IndexOf(".") > 0)
                    {
                        zhih = zhih.Substring(0, zhih.IndexOf("."));
                    }
                    else
                    {
                        zhih = "0";
                    }

                    // A fee applies only when the days since writedate exceed the grace days, and
                    // it is then charged on the full ts days. Example: 12 days, 5 grace days, sje
                    // 20.00, rate 0.001 with 水费X天数X比例 gives 20.00 × 12 × 0.001 = 0.24.
                    if ((Convert.ToInt32(zhih) - Convert.ToInt32(TextBox34.Text)) > 0)
                    {
                        Int32 ts = Convert.ToInt32(zhih);
                        decimal sfje = Convert.ToDecimal(ds.Tables[0].Rows[i]["sje"].ToString());
                        // For type 费用X天数X比例 the fee base is sje + wsje + qtprice − jm; the other
                        // type uses sje alone, and any other znjlx value leaves the fee at 0. The
                        // "f2" string rounds the fee to two places.
                        decimal zhnjjsyj = Convert.ToDecimal(ds.Tables[0].Rows[i]["sje"].ToString()) + Convert.ToDecimal(ds.Tables[0].Rows[i]["wsje"].ToString()) + Convert.ToDecimal(ds.Tables[0].Rows[i]["qtprice"].ToString()) - Convert.ToDecimal(ds.Tables[0].Rows[i]["jm"].ToString());
                        decimal bl = Convert.ToDecimal(TextBox33.Text);
                        bczhnjzj = 0;
                        if (ds.Tables[0].Rows[i]["znjlx"].ToString() == "费用X天数X比例")
                        {
                            bczhnjzj = Convert.ToDecimal((zhnjjsyj * ts * bl).ToString("f2"));
                        }
                        if (ds.Tables[0].Rows[i]["znjlx"].ToString() == "水费X天数X比例")
                        {
                            bczhnjzj = Convert.ToDecimal((sfje * ts * bl).ToString("f2"));
                        }
                    }
                    else
                    {
                        bczhnjzj = 0;
                    }


                    // Cell 9 holds the row's fee and cell 11 its total (base plus fee);
                    // Button1_Click reads both back when it writes paydetail.
                    GridView1.Rows[i].Cells[9].Text = bczhnjzj.ToString();
                    GridView1.Rows[i].Cells[11].Text = (Convert.ToDecimal(ds.Tables[0].Rows[i]["sje"].ToString()) + Convert.ToDecimal(ds.Tables[0].Rows[i]["wsje"].ToString()) + Convert.ToDecimal(ds.Tables[0].Rows[i]["qtprice"].ToString()) + bczhnjzj - Convert.ToDecimal(ds.Tables[0].Rows[i]["jm"].ToString())).ToString();
                    // zje sums every row's total, giving the amount due.
                    zje += Convert.ToDecimal(ds.Tables[0].Rows[i]["sje"].ToString()) + Convert.ToDecimal(ds.Tables[0].Rows[i]["wsje"].ToString()) + Convert.ToDecimal(ds.Tables[0].Rows[i]["qtprice"].ToString()) + bczhnjzj - Convert.ToDecimal(ds.Tables[0].Rows[i]["jm"].ToString());
                }
                TextBox29.Text = zje.ToString();
                // TextBox8 receives MoneyConvertChinese's text form of the amount, which
                // Button1_Click stores in paymaster as dx.
                TextBox8.Text = new MoneyConvertChinese().MoneyToChinese(zje.ToString());
                Label46.Text = strSql.ToString();
                // Label47 carries the WHERE clause across the postback to Button1_Click, which
                // appends it to its update of data.
                Label47.Text = strSql2.ToString();
                // TextBox21 keeps the account's current ycf and TextBox30 starts equal to it.
                // TextBox23, the amount received, defaults to the amount due, so the difference in
                // TextBox11 starts at 0.00.
                TextBox21.Text = ds.Tables[0].Rows[0]["ycf"].ToString();
                TextBox30.Text = ds.Tables[0].Rows[0]["ycf"].ToString();
                TextBox11.Text = "0.00";
                TextBox23.Text = zje.ToString();
                SetFocus(TextBox23);
                // Payment is possible only after a lookup has found rows; otherwise the button is
                // disabled.
                Button1.Enabled = true;
            }
            else
            {
                Response.Write(MessageBox.Show("该用户不欠费或不存在!"));
                Button1.Enabled = false;
                return;
            }


        }
        else
        {
            Response.Write(MessageBox.Show("请输入用户账号!"));
        }
    }
    /// <summary>
    /// Settles the looked-up rows using the amount received in TextBox23, relying on the grid,
    /// Label47, payid and summary boxes left by Button3_Click.
    /// </summary>
    protected void Button1_Click(object sender, System.EventArgs e)
    {

        if (TextBox23.Text != "")
        {
            // The amount received minus the amount due goes to TextBox11 and is added to the old
            // ycf to give the new one. Example: ycf 5.00, due 30.00, received 28.00 gives −2.00
            // and 3.00; with zdye 0 the payment goes ahead.
            TextBox11.Text = (Convert.ToDecimal(TextBox23.Text) - Convert.ToDecimal(TextBox29.Text)).ToString("f2");
            TextBox30.Text = (Convert.ToDecimal(TextBox21.Text) + Convert.ToDecimal(TextBox11.Text)).ToString("f2");
           
            // Nothing is written unless the new ycf reaches the zdye minimum from the settings.
            if (Convert.ToDecimal(TextBox30.Text) >= Convert.ToDecimal(TextBox31.Text))
            {
            StringBuilder strSqlsc = new StringBuilder();
            strSqlsc.Append("update client set ");
            // ycf changes by the difference, so underpaying draws it down and overpaying raises
            // it.
            strSqlsc.Append("ycf=ycf+" + Convert.ToDecimal(TextBox11.Text).ToString());
            strSqlsc.Append(" where useraccount='" + SqlEscape(TextBox32.Text) + "'");

            DbHelperSQL.ExecuteSql(strSqlsc.ToString());

            StringBuilder strSqlsc2 = new StringBuilder();
            strSqlsc2.Append("update data set ");
            strSqlsc2.Append("ispay='已缴',");
            strSqlsc2.Append("jid='" + SqlEscape(payid) + "'");
            // Reuses Label47's WHERE clause so that the rows shown are the ones marked 已缴 with
            // this payid.
            strSqlsc2.Append(Label47.Text);

            DbHelperSQL.ExecuteSql(strSqlsc2.ToString());

            for (int d = 0; d < GridView1.Rows.Count; d++)
            {
                StringBuilder strSqlsc3 = new StringBuilder();
                strSqlsc3.Append("update qtdata set ");
                strSqlsc3.Append("qispay='已缴',");
                strSqlsc3.Append("qjdate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'");
                // Each qtdata row is matched on qrid, built as "d" plus the text of cells 3, 4 and
                // 0 of the grid row; paydetail's oriid below uses the same key.
                strSqlsc3.Append(" where qrid='d" + SqlEscape(GridView1.Rows[d].Cells[3].Text + GridView1.Rows[d].Cells[4].Text + GridView1.Rows[d].Cells[0].Text) + "'");

                DbHelperSQL.ExecuteSql(strSqlsc3.ToString());
            }

            StringBuilder strSqlscaa = new StringBuilder();
            // The ycmx row records the old ycf, the difference, the new ycf, the amount due and
            // the amount received, with type 结转.
            strSqlscaa.Append("insert into ycmx(");
            strSqlscaa.Append("user_id,user_name,ycdate,lastpayid,ycje,lx,scye,bcye,yjfy,sjfy");
            strSqlscaa.Append(")");
            strSqlscaa.Append(" values (");
            strSqlscaa.Append("'" + SqlEscape(TextBox32.Text) + "',");
            strSqlscaa.Append("'" + SqlEscape(TextBox5.Text) + "',");
            strSqlscaa.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
            strSqlscaa.Append("'" + SqlEscape(payid) + "',");

            strSqlscaa.Append(Convert.ToDecimal(TextBox11.Text).ToString() + ",");
            strSqlscaa.Append("'结转',");
            strSqlscaa.Append(Convert.ToDecimal(TextBox21.Text).ToString() + ",");
            strSqlscaa.Append(Convert.ToDecimal(TextBox30.Text).ToString() + ",");
            strSqlscaa.Append(Convert.ToDecimal(TextBox29.Text).ToString() + ",");
            strSqlscaa.Append(Convert.ToDecimal(TextBox23.Text).ToString());
            strSqlscaa.Append(")");
            strSqlscaa.Append(";select @@IDENTITY");
            DbHelperSQL.GetSingle(strSqlscaa.ToString());

            StringBuilder strSqlsc66 = new StringBuilder();
            // One paymaster row per payment holds the operator from the session, the amount due,
            // the TextBox8 text and the amount received.
            strSqlsc66.Append("insert into paymaster(");
            strSqlsc66.Append("accountid,mpaytime,mpayid,moper,payprice,dx,sjprice");
            strSqlsc66.Append(")");
            strSqlsc66.Append(" values (");
            strSqlsc66.Append("'" + SqlEscape(TextBox32.Text) + "',");
            strSqlsc66.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
            strSqlsc66.Append("'" + SqlEscape(payid) + "',");
            strSqlsc66.Append("'" + SqlEscape(Session["username"].ToString()) + "',");
            strSqlsc66.Append(Convert.ToDecimal(TextBox29.Text).ToString() + ",");
            strSqlsc66.Append("'" + SqlEscape(TextBox8.Text) + "',");
            strSqlsc66.Append(Convert.ToDecimal(TextBox23.Text).ToString());
            strSqlsc66.Append(")");
            strSqlsc66.Append(";select @@IDENTITY");
            DbHelperSQL.GetSingle(strSqlsc66.ToString());

            // One paydetail row per grid row holds that row's fee from cell 9 and its total from
            // cell 11, both of which must still parse as decimals.
            for (int d = 0; d < GridView1.Rows.Count; d++)
            {
                StringBuilder strSqlsc667 = new StringBuilder();
                strSqlsc667.Append("insert into paydetail(");
                strSqlsc667.Append("payid,paytime,oriid,znj,jffs,hjje");
                strSqlsc667.Append(")");
                strSqlsc667.Append(" values (");
                strSqlsc667.Append("'" + SqlEscape(payid) + "',");
                strSqlsc667.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
                strSqlsc667.Append("'d" + SqlEscape(GridView1.Rows[d].Cells[3].Text + GridView1.Rows[d].Cells[4].Text + GridView1.Rows[d].Cells[0].Text) + "',");
                strSqlsc667.Append(Convert.ToDecimal(GridView1.Rows[d].Cells[9].Text).ToString() + ",");
                strSqlsc667.Append("'现金',");
                strSqlsc667.Append(Convert.ToDecimal(GridView1.Rows[d].Cells[11].Text).ToString());
                strSqlsc667.Append(")");
                strSqlsc667.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSqlsc667.ToString());
            }
            // Stores the payment id in the session under dy_cs before any print step runs.
            Session["dy_cs"] = payid;
            // Printing happens only when ASPxCheckBox1 is on. ASPxCheckBox3 chooses a startup
            // script (dyt or dy) over a modal dialog, and ASPxCheckBox2 chooses the variant of
            // either.
            if (ASPxCheckBox1.Checked)
            {
                if (ASPxCheckBox3.Checked)
                {
                    if (ASPxCheckBox2.Checked)
                    {
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "myscript", "<script>dyt();</script>");
                    }
                    else
                    {
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "myscript", "<script>dy();</script>");
                    }
                }
                else
                {
                    if (ASPxCheckBox2.Checked)
                    {
                        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/ckjfPrintt.htm','','dialogHeight:550px;dialogWidth:950px;status:no;help:no');}</script>");
                    }
                    else
                    {
                        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/ckjfPrint.htm','','dialogHeight:550px;dialogWidth:950px;status:no;help:no');}</script>");
                    }
                }
            }

            // Clears the form for the next account. Rebinding with no data source set on this
            // request empties the grid, and payment stays off until the next lookup.
            TextBox25.Text = "";
            TextBox5.Text = "";
            TextBox7.Text = "";
            TextBox26.Text = "";
            TextBox27.Text = "";
            TextBox28.Text = "";
            TextBox8.Text = "";
            TextBox29.Text = "0";
            TextBox21.Text = "0";
            TextBox23.Text = "0";
            TextBox11.Text = "0";
            TextBox30.Text = "0";
            GridView1.DataBind();
            Button1.Enabled = false;
            }
            else
            {

                // Nothing has been written to the database when this message is shown.
                Response.Write(MessageBox.Show("累计余额低于设定的最低余额值!"));
                return;
            }
        }
        else
        {
            Response.Write(MessageBox.Show("实收金额不能空!"));
        }
    }
    /// <summary>
    /// Closes the browser window through a startup script.
    /// </summary>
    protected void Button2_Click(object sender, System.EventArgs e)
    {
        ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
    }
}
