/*
 * Settles unpaid billing rows in one batch. Page_Load checks the session gate and reruns the
 * search on every request. On first load it also fills the filter lists and the user's saved grid
 * settings. Button1_Click builds the query over data joined with client, binds the grid and keeps
 * the SQL in Label3. Button2_Click and Button3_Click set Session["kk_cs"] and then call
 * Button4_Click, which reruns the SQL in Label3 and settles each row against the account balance.
 * Button1_Click then runs again so that settled rows drop out of the list.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;
public partial class module_jfgl_pljf : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sends the user to the login page unless the session is marked "y" and its module list
        // contains "pljf.aspx#".
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("pljf.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        // This runs before any button handler. The grid is rebound on every request, and Label3
        // gets the query built from the current filter controls before Button4_Click reads it.
        Button1_Click(sender, e);
        if (!IsPostBack)
        {
            StringBuilder strSql0 = new StringBuilder();
            strSql0.Append("select csmc,cslb from cssz");
            DataSet myDs0 = DbHelperSQL.Query(strSql0.ToString());
            DropDownList1.Items.Clear();
            DropDownList2.Items.Clear();
            // A row whose cslb is "区域" feeds DropDownList1, which CheckBox1 matches against
            // areaname. A row whose cslb is "抄表员" feeds DropDownList2, which CheckBox2 matches
            // against readoper. Rows with any other cslb are skipped.
            for (int i = 0; i < myDs0.Tables[0].Rows.Count; i++)
            {
                if (myDs0.Tables[0].Rows[i].ItemArray[1].ToString() == "区域")
                {
                    DropDownList1.Items.Add(myDs0.Tables[0].Rows[i]["csmc"].ToString());
                }
                if (myDs0.Tables[0].Rows[i].ItemArray[1].ToString() == "抄表员")
                {
                    DropDownList2.Items.Add(myDs0.Tables[0].Rows[i]["csmc"].ToString());
                }
            }
            StringBuilder strSql1 = new StringBuilder();
            // Loads the logged-in user's saved page size (sz6) and panel width (kd1). Rows[0]
            // needs a matching user row, and int.Parse throws if either value is not an integer.
            strSql1.Append("select * from [USER] where username='" + Session["username"].ToString() + "'");
            DataSet myDs = DbHelperSQL.Query(strSql1.ToString());
            ASPxSpinEdit1.Value = int.Parse(myDs.Tables[0].Rows[0]["sz6"].ToString());
            ASPxSpinEdit2.Value = int.Parse(myDs.Tables[0].Rows[0]["kd1"].ToString());

            // If the user cancels the confirm dialog, the script returns false and the postback
            // does not happen.
            Button2.Attributes["onclick"] = "javascript: return confirm('确定要生成缴费记录吗？');";
            Button3.Attributes["onclick"] = "javascript: return confirm('确定要为预存费用户自动扣款吗？');";
            TextBox5.Text = System.DateTime.Now.ToString("yyyy");

            // Preselects the current month by matching the two-digit text "MM". If no item has
            // exactly that text, FindByText finds nothing and no month is selected.
            DropDownList4.SelectedIndex = DropDownList4.Items.IndexOf(DropDownList4.Items.FindByText(System.DateTime.Now.ToString("MM")));
        }
        // The values come from the spin editors on every request, so a change takes effect on the
        // next postback, even before Button7_Click saves it.
        ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());//设置分页器页面大小
        Panel1.Width = int.Parse(ASPxSpinEdit2.Value.ToString());//设置表格容器大小
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        // Each radio button starts the query with its own LIKE filter. Every start requires ispay
        // to be the empty string, so only unsettled rows are listed. The checked checkboxes then
        // add AND clauses.
        if (RadioButton1.Checked)
        {
            // Single quotes in the typed text are doubled so that the text stays inside the SQL
            // string literal.
            strSql.Append("select * from data,client where (accountid like " + "'%" + TextBox1.Text.ToString().Replace("'", "''") + "%'" + ") and (ispay= " + "''" + ")");
        }
        if (RadioButton2.Checked)
        {
            strSql.Append("select * from data,client where (accountname like " + "'%" + TextBox2.Text.ToString().Replace("'", "''") + "%'" + ") and (ispay= " + "''" + ")");
        }
        if (RadioButton3.Checked)
        {
            strSql.Append("select * from data,client where (dsbinfoid like " + "'%" + TextBox3.Text.ToString().Replace("'", "''") + "%'" + ") and (ispay= " + "''" + ")");
        }
        if (RadioButton4.Checked)
        {
            strSql.Append("select * from data,client where (adress like " + "'%" + TextBox4.Text.ToString().Replace("'", "''") + "%'" + ") and (ispay= " + "''" + ")");
        }
        if (RadioButton5.Checked)
        {
            strSql.Append("select * from data,client where (ispay= " + "''" + ")");
        }
        if (CheckBox1.Checked)
        {
            strSql.Append(" and (areaname=" + "'" + DropDownList1.Text.ToString().Replace("'", "''") + "'" + ")");
        }
        if (CheckBox2.Checked)
        {
            strSql.Append(" and (readoper=" + "'" + DropDownList2.Text.ToString().Replace("'", "''") + "'" + ")");
        }
        if (CheckBox4.Checked)
        {
            strSql.Append(" and (client.gxfl=" + "'" + "启用" + "'" + ")");
        }
        if (CheckBox5.Checked)
        {
            strSql.Append(" and (syear=" + "'" + TextBox5.Text.ToString().Replace("'", "''") + "'" + ") and (smonth=" + "'" + DropDownList4.Text.ToString().Replace("'", "''") + "'" + ")");
        }
        // The join condition is added last, so it follows every optional clause. It pairs each
        // data row with the client row whose useraccount equals its accountid.
        strSql.Append(" and (accountid=useraccount) order by accountid");
        DataSet ds = DbHelperSQL.Query(strSql.ToString());
        this.ASPxGridView1.DataSource = ds;
        this.ASPxGridView1.DataBind();
        // Label3 keeps this SQL across postbacks. Button4_Click runs this exact text, so a batch
        // acts on the last search's filters and not on grid selection or paging.
        Label3.Text = strSql.ToString();
        Session["clientsql_cs"] = strSql.ToString();
    }
    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("update [USER] set ");
        // Saves the spin values as this user's sz6 and kd1, which Page_Load reads back on the next
        // first load.
        strSql.Append("sz6=" + ASPxSpinEdit1.Text.ToString() + ",");
        strSql.Append("kd1=" + ASPxSpinEdit2.Text.ToString());
        strSql.Append(" where USERNAME='" + Session["username"].ToString() + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
    }
    protected void ASPxGridView_Detail_BeforePerformDataSelect(object sender, EventArgs e)//获取抄见信息
    {
        // Puts the expanded master row's key into Session["rid1_cs"] before the detail grid
        // selects its data.
        Session["rid1_cs"] = (sender as ASPxGridView).GetMasterRowKeyValue();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // "1" tells Button4_Click to settle every listed row, whether or not the balance covers
        // it. The search then runs again, and rows now marked paid no longer match ispay=''.
        Session["kk_cs"] = "1";
        Button4_Click(sender, e);
        Button1_Click(sender, e);
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // "2" tells Button4_Click to settle only rows whose total the client's ycf balance can
        // cover. Rows it cannot cover stay unpaid and stay listed.
        Session["kk_cs"] = "2";
        Button4_Click(sender, e);
        Button1_Click(sender, e);
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        StringBuilder strSql0 = new StringBuilder();
        strSql0.Append("select * from tscssz");
        DataSet myDs0 = DbHelperSQL.Query(strSql0.ToString());
        // Only the first tscssz row is used. znjts is the day count a bill must exceed before a
        // late fee applies, and znjbl is the per-day multiplier.
        int znjts = Convert.ToInt32(myDs0.Tables[0].Rows[0]["znjts"].ToString());
        decimal znjbl = Convert.ToDecimal(myDs0.Tables[0].Rows[0]["znjbl"].ToString());
        decimal caccountbz = 0;

        DataSet ds = DbHelperSQL.Query(Label3.Text);
        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            // jd is "jq" followed by syear, smonth and dsbinfoid. It is written to data.jid,
            // ycmx.lastpayid, paymaster.mpayid and paydetail.payid, which links the settlement
            // records for one row.
            string jd = "jq" + ds.Tables[0].Rows[i]["syear"].ToString() + ds.Tables[0].Rows[i]["smonth"].ToString() + ds.Tables[0].Rows[i]["dsbinfoid"].ToString();

            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("select * from client where useraccount='" + ds.Tables[0].Rows[i]["useraccount"].ToString() + "'");
            DataSet ds1 = DbHelperSQL.Query(strSql1.ToString());
            // The balance is read fresh for each row. When one account has several rows, a later
            // row sees the ycf already lowered by earlier rows in the same loop.
            caccountbz = Convert.ToDecimal(ds1.Tables[0].Rows[0]["ycf"].ToString());
            decimal zjzj = 0;
            decimal znjje = 0;
            decimal scye = 0;
            decimal bcye = 0;
            decimal sjfy = 0;
            string sks_user_id = ds.Tables[0].Rows[i]["useraccount"].ToString();
            string sks_rid = ds.Tables[0].Rows[i]["rid"].ToString();
            string sks_username = ds.Tables[0].Rows[i]["username"].ToString().Replace("'", "''");
            string time = "";
            DateTime dtNow = System.DateTime.Now; //获取当前时间
            // Subtracting the dates gives a whole-day TimeSpan. For example, 12 days converts to
            // "12.00:00:00" and is cut to "12". Zero days converts to "00:00:00", which has no
            // dot, so it becomes "0".
            time = Convert.ToString(dtNow.Date - Convert.ToDateTime(ds.Tables[0].Rows[i]["writedate"].ToString()).Date);
            if (time.IndexOf(".") > 0)
            {
                time = time.Substring(0, time.IndexOf("."));
            }
            else
            {
                time = "0";
            }
            // The fee uses all elapsed days, not just the days past the limit. For example, with
            // znjts 10 and 12 days elapsed, ts is 12.
            if (Convert.ToInt32(time) - (znjts) > 0)
            {
                int ts = Convert.ToInt32(time);
                decimal sfje = Convert.ToDecimal(ds.Tables[0].Rows[i]["sje"].ToString());
                // The fee base is sje + wsje + qtprice - jm.
                decimal zhnjjsyj = Convert.ToDecimal(ds.Tables[0].Rows[i]["sje"].ToString()) + Convert.ToDecimal(ds.Tables[0].Rows[i]["wsje"].ToString()) + Convert.ToDecimal(ds.Tables[0].Rows[i]["qtprice"].ToString()) - Convert.ToDecimal(ds.Tables[0].Rows[i]["jm"].ToString());
                if (ds.Tables[0].Rows[i]["znjlx"].ToString() == "费用X天数X比例")
                {
                    // The fee is rounded to two decimals through the "f2" format. For example, a
                    // base of 100 with ts 12 and znjbl 0.001 gives 1.20. If znjlx matches neither
                    // text, znjje stays 0.
                    znjje = Convert.ToDecimal((zhnjjsyj * ts * znjbl).ToString("f2"));
                }
                if (ds.Tables[0].Rows[i]["znjlx"].ToString() == "水费X天数X比例")
                {
                    znjje = Convert.ToDecimal((sfje * ts * znjbl).ToString("f2"));
                }
            }
            // zjzj is the row total including the late fee: sje + wsje + qtprice + znjje - jm.
            zjzj = zjzj + Convert.ToDecimal(ds.Tables[0].Rows[i]["sje"].ToString()) + Convert.ToDecimal(ds.Tables[0].Rows[i]["wsje"].ToString()) + Convert.ToDecimal(ds.Tables[0].Rows[i]["qtprice"].ToString()) + znjje - Convert.ToDecimal(ds.Tables[0].Rows[i]["jm"].ToString());
            // If the balance covers the total, for example balance 50 and total 30, then bcye =
            // 20, scye = -30 and sjfy = 0. If it does not, for example balance 20 and total 30,
            // then bcye stays 20, scye = 0 and sjfy = 30.
            if (caccountbz >= zjzj)
            {
                bcye = caccountbz - zjzj;
                scye = 0 - zjzj;
                sjfy = 0;
            }
            else
            {
                bcye = caccountbz;
                scye = 0;
                sjfy = zjzj;
            }

            // Reads the mode set by Button2_Click or Button3_Click. In mode "1" every row is
            // written. In the other mode, only rows the balance covers are written.
            if (Session["kk_cs"].ToString() == "1")
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update client set ");
                // Stores the new balance. When the balance did not cover the total, bcye equals
                // the old balance, so ycf is rewritten unchanged.
                strSql.Append("ycf=" + bcye.ToString());
                strSql.Append(" where useraccount='" + sks_user_id + "'");
                DbHelperSQL.ExecuteSql(strSql.ToString());

                StringBuilder strSql1y = new StringBuilder();
                strSql1y.Append("update data set ");
                // Setting ispay removes the row from the ispay='' filter used by Button1_Click.
                strSql1y.Append("ispay='已缴',");
                strSql1y.Append("jid='" + jd + "'");
                strSql1y.Append(" where rid='" + sks_rid + "'");
                DbHelperSQL.ExecuteSql(strSql1y.ToString());

                StringBuilder strSql1yy = new StringBuilder();
                // Marks qtdata rows whose qrid equals this row's rid as paid, with today's date.
                strSql1yy.Append("update qtdata set ");
                strSql1yy.Append("qispay='已缴',");
                strSql1yy.Append("qjdate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'");
                strSql1yy.Append(" where qrid='" + sks_rid + "'");
                DbHelperSQL.ExecuteSql(strSql1yy.ToString());

                StringBuilder strSql2 = new StringBuilder();
                // In ycmx, scye goes into ycje, the balance before settlement into scye, and the
                // balance after into bcye. The total goes into yjfy and the cash part into sjfy.
                strSql2.Append("insert into ycmx(");
                strSql2.Append("user_id,user_name,ycdate,lastpayid,ycje,lx,scye,bcye,yjfy,sjfy");
                strSql2.Append(")");
                strSql2.Append(" values (");
                strSql2.Append("'" + sks_user_id + "',");
                strSql2.Append("'" + sks_username + "',");
                strSql2.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
                strSql2.Append("'" + jd + "',");
                strSql2.Append("" + scye + ",");
                strSql2.Append("'" + "结转" + "',");
                strSql2.Append("" + caccountbz + ",");
                strSql2.Append("" + bcye + ",");
                strSql2.Append("" + zjzj + ",");
                strSql2.Append("" + sjfy + "");
                strSql2.Append(")");
                strSql2.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSql2.ToString());

                StringBuilder strSqlp = new StringBuilder();
                // In paymaster, payprice is the total, dx is the total written out by
                // MoneyToChinese, sjprice is the cash part, and moper is the session user.
                strSqlp.Append("insert into paymaster(");
                strSqlp.Append("accountid,mpaytime,mpayid,moper,payprice,dx,sjprice");
                strSqlp.Append(")");
                strSqlp.Append(" values (");
                strSqlp.Append("'" + sks_user_id + "',");
                strSqlp.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
                strSqlp.Append("'" + jd + "',");
                strSqlp.Append("'" + Session["username"].ToString() + "',");
                strSqlp.Append("" + zjzj + ",");
                strSqlp.Append("'" + new MoneyConvertChinese().MoneyToChinese(zjzj.ToString()) + "',");
                strSqlp.Append("" + sjfy + "");
                strSqlp.Append(")");
                strSqlp.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSqlp.ToString());

                StringBuilder strSqld = new StringBuilder();
                // In paydetail, znj is the late fee, jffs is fixed to "现金", and hjje is the total.
                strSqld.Append("insert into paydetail(");
                strSqld.Append("payid,paytime,oriid,znj,jffs,hjje");
                strSqld.Append(")");
                strSqld.Append(" values (");
                strSqld.Append("'" + jd + "',");
                strSqld.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
                strSqld.Append("'" + sks_rid + "',");
                strSqld.Append("" + znjje + ",");
                strSqld.Append("'" + "现金" + "',");
                strSqld.Append("" + zjzj + "");
                strSqld.Append(")");
                strSqld.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSqld.ToString());


            }
            else
            {
                // In this mode a row is settled only when the balance covers it. The statements
                // below are the same as in mode "1", and a row that is not covered gets no writes
                // at all.
                if (caccountbz >= zjzj)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update client set ");
                    strSql.Append("ycf=" + bcye.ToString());
                    strSql.Append(" where useraccount='" + sks_user_id + "'");
                    DbHelperSQL.ExecuteSql(strSql.ToString());

                    StringBuilder strSql1y = new StringBuilder();
                    strSql1y.Append("update data set ");
                    strSql1y.Append("ispay='已缴',");
                    strSql1y.Append("jid='" + jd + "'");
                    strSql1y.Append(" where rid='" + sks_rid + "'");
                    DbHelperSQL.ExecuteSql(strSql1y.ToString());

                    StringBuilder strSql1yy = new StringBuilder();
                    strSql1yy.Append("update qtdata set ");
                    strSql1yy.Append("qispay='已缴',");
                    strSql1yy.Append("qjdate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'");
                    strSql1yy.Append(" where qrid='" + sks_rid + "'");
                    DbHelperSQL.ExecuteSql(strSql1yy.ToString());

                    StringBuilder strSql2 = new StringBuilder();
                    strSql2.Append("insert into ycmx(");
                    strSql2.Append("user_id,user_name,ycdate,lastpayid,ycje,lx,scye,bcye,yjfy,sjfy");
                    strSql2.Append(")");
                    strSql2.Append(" values (");
                    strSql2.Append("'" + sks_user_id + "',");
                    strSql2.Append("'" + sks_username + "',");
                    strSql2.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
                    strSql2.Append("'" + jd + "',");
                    strSql2.Append("" + scye + ",");
                    strSql2.Append("'" + "结转" + "',");
                    strSql2.Append("" + caccountbz + ",");
                    strSql2.Append("" + bcye + ",");
                    strSql2.Append("" + zjzj + ",");
                    strSql2.Append("" + sjfy + "");
                    strSql2.Append(")");
                    strSql2.Append(";select @@IDENTITY");
                    DbHelperSQL.GetSingle(strSql2.ToString());

                    StringBuilder strSqlp = new StringBuilder();
                    strSqlp.Append("insert into paymaster(");
                    strSqlp.Append("accountid,mpaytime,mpayid,moper,payprice,dx,sjprice");
                    strSqlp.Append(")");
                    strSqlp.Append(" values (");
                    strSqlp.Append("'" + sks_user_id + "',");
                    strSqlp.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
                    strSqlp.Append("'" + jd + "',");
                    strSqlp.Append("'" + Session["username"].ToString() + "',");
                    strSqlp.Append("" + zjzj + ",");
                    strSqlp.Append("'" + new MoneyConvertChinese().MoneyToChinese(zjzj.ToString()) + "',");
                    strSqlp.Append("" + sjfy + "");
                    strSqlp.Append(")");
                    strSqlp.Append(";select @@IDENTITY");
                    DbHelperSQL.GetSingle(strSqlp.ToString());

                    StringBuilder strSqld = new StringBuilder();
                    strSqld.Append("insert into paydetail(");
                    strSqld.Append("payid,paytime,oriid,znj,jffs,hjje");
                    strSqld.Append(")");
                    strSqld.Append(" values (");
                    strSqld.Append("'" + jd + "',");
                    strSqld.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
                    strSqld.Append("'" + sks_rid + "',");
                    strSqld.Append("" + znjje + ",");
                    strSqld.Append("'" + "现金" + "',");
                    strSqld.Append("" + zjzj + "");
                    strSqld.Append(")");
                    strSqld.Append(";select @@IDENTITY");
                    DbHelperSQL.GetSingle(strSqld.ToString());
                }
            }
        }
        // Shown once, after all listed rows have been processed.
        Response.Write(MessageBox.Show("生成完毕!"));
    }
    protected void Button10_Click(object sender, EventArgs e)
    {
        // Opens the report in a modal dialog. After the dialog closes, it posts back as Button1 so
        // the list is searched again.
        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/pljfdcReport.htm','','dialogHeight:600px;dialogWidth:1050px;status:no;help:no'); __doPostBack('Button1','')}</script>");
    }
}
