/*
 * Lists daily report headers (yybblb) within a date range, generates one report's per-user detail
 * rows (yybbmx) for the end date, and opens, deletes or summarises the selected report. Page_Load
 * checks the session, sets defaults on first load, then calls Button1_Click on every request, so
 * the grid is rebound before any button handler runs. Session["bbname_cs"] holds the focused
 * report name; it is written by Button1_Click and the focus-change handler and read by the open,
 * delete and range-summary buttons. Session["clientsql_cs"] carries the query that the popup
 * report page runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using System.Text;


public partial class module_tjcx_yybb : System.Web.UI.Page
{
    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. ab'c
    /// becomes ab''c; a null value throws, since Replace is called on it.
    /// </summary>
    private static string SqlText(string value)
    {
        return value.Replace("'", "''");
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The || short-circuits, so module_cs is read only once dl is "y"; access also requires
        // module_cs to contain "yybb.aspx#".
        if ((Convert.ToString(Session["dl"]) != "y") || (Session["module_cs"].ToString().IndexOf("yybb.aspx#") == -1))
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            // Builds year-month-01 from today, so the default range starts on day 1 of the current
            // month and ends today; the string is parsed with the current culture.
            this.ASPxDateEdit1.Date = Convert.ToDateTime(DateTime.Now.Year.ToString() +"-"+ DateTime.Now.Month.ToString()+ "-01");
            this.ASPxDateEdit2.Date = DateTime.Now.Date;
            StringBuilder strSql2 = new StringBuilder();
            // Loads the logged-in user's row to read sz15, the stored grid page size; Rows[0]
            // assumes the user row exists.
            strSql2.Append("select * from [USER] where username='" + SqlText(Session["username"].ToString()) + "'");
            DataSet ds2 = DbHelperSQL.Query(strSql2.ToString());
            this.ASPxSpinEdit1.Value = int.Parse(ds2.Tables[0].Rows[0]["sz15"].ToString());
            // Adds a client-side confirm, so a cancelled dialog stops the delete postback.
            Button11.Attributes["onclick"] = "javascript: return confirm('确定要删除选中行的报表吗？');";
        }
        // Runs on every request, so a page size changed in the spin editor takes effect at once;
        // Button7 persists it.
        this.ASPxGridView1.SettingsPager.PageSize = int.Parse(this.ASPxSpinEdit1.Value.ToString());
        // Rebinds the grid on every request; handlers that change data call Button1_Click again
        // afterwards to show the result.
        Button1_Click(sender, e);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        // Both bounds are inclusive; the dates are embedded through DateTime.ToString with the
        // server culture.
        strSql.Append("select * from yybblb where (bbdate >= '" + this.ASPxDateEdit1.Date.ToString() + "') and (bbdate <= '" + this.ASPxDateEdit2.Date.ToString() + "')");
        strSql.Append(" order by bbdate");
        DataSet ds = DbHelperSQL.Query(strSql.ToString());
        this.ASPxGridView1.DataSource = ds;
        this.ASPxGridView1.DataBind();
        // Records the focused row's bbname as the report the open, delete and summary buttons act
        // on.
        Session["bbname_cs"] = this.ASPxGridView1.GetRowValues(this.ASPxGridView1.FocusedRowIndex, "bbname");

    }
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        // Keeps Session["bbname_cs"] in step when the user focuses another row.
        Session["bbname_cs"] = this.ASPxGridView1.GetRowValues(this.ASPxGridView1.FocusedRowIndex, "bbname");
    }
    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder strSql2 = new StringBuilder();
        strSql2.Append("update [USER] set ");
        // int.Parse of the spin value; the saved number is read back into the spin editor on the
        // next first load.
        strSql2.Append("sz15=" + int.Parse(this.ASPxSpinEdit1.Value.ToString()));
        strSql2.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(strSql2.ToString());

    }
    protected void Button10_Click(object sender, EventArgs e)
    {
        // These totals are reassigned for each user in both branches below, so no value carries
        // over between users.
        decimal ysje = 0;
        decimal ywsje = 0;
        decimal yqtje = 0;
        decimal yznj = 0;
        decimal yjm = 0;
        decimal yjje = 0;
        decimal sjje = 0;
        decimal yycf = 0;
        decimal yddqt = 0;
        decimal yhj = 0;


        // The name is a fixed prefix plus the end date as yyyyMMdd, so there is one report per day
        // and regenerating a day reuses its name.
        String bbname = "营业日报表"+ this.ASPxDateEdit2.Date.ToString("yyyy")+ASPxDateEdit2.Date.ToString("MM")+this.ASPxDateEdit2.Date.ToString("dd");
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select * from yybblb where bbname= '" + bbname + "'");
        DataSet ds = DbHelperSQL.Query(strSql.ToString());
        // If the header exists, only lastdate is refreshed; otherwise a new header is inserted.
        // The identity returned by GetSingle is discarded.
        if (ds.Tables[0].Rows.Count > 0)
        {
            StringBuilder strSql10 = new StringBuilder();
            strSql10.Append("update yybblb set ");
            strSql10.Append("lastdate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'");
            strSql10.Append(" where bbname='" + bbname + "'");
            DbHelperSQL.ExecuteSql(strSql10.ToString());
        }
        else
        {
            StringBuilder strSql3 = new StringBuilder();
            strSql3.Append("insert into yybblb(");
            strSql3.Append("bbname,bbdate,lastdate,bboper");
            strSql3.Append(")");
            strSql3.Append(" values (");
            strSql3.Append("'" + bbname + "',");
            // bbdate is the end date at midnight, converted with the default DateTime string
            // format.
            strSql3.Append("'" + this.ASPxDateEdit2.Date + "',");
            strSql3.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
            strSql3.Append("'" + SqlText(Session["username"].ToString()) + "'");

            strSql3.Append(")");
            strSql3.Append(";select @@IDENTITY");
            DbHelperSQL.GetSingle(strSql3.ToString());
        }

        // Clears the report's existing detail rows so regeneration replaces them instead of adding
        // duplicates.
        StringBuilder strSql11 = new StringBuilder();
        strSql11.Append("delete yybbmx ");
        strSql11.Append(" where ybj='" + bbname + "'");
        DbHelperSQL.ExecuteSql(strSql11.ToString());

        StringBuilder strSql0 = new StringBuilder();
        strSql0.Append("select * from [USER]");
        // Every row in [USER] gets a detail row below, even when all of its sums are zero.
        DataSet ds0 = DbHelperSQL.Query(strSql0.ToString());
        StringBuilder strSql1 = new StringBuilder();
        DataSet ds1 = new DataSet();

        for (int i = 0; i < ds0.Tables[0].Rows.Count; i++)
        {
            // The builder and dataset are reused for each query, so the text is cleared before
            // each Append.
            strSql1.Remove(0, strSql1.Length);
            ds1.Clear();
           
            // Sums this user's joined data/paydetail/paymaster amounts whose paytime equals the
            // end date.
            strSql1.Append("select sum(sje) as sje, sum(qtprice) as qtprice,sum(jm) as jm,sum(wsje) as wsje,sum(znj) as znj ,sum(hjje) as hjje  " +
                "from data,paydetail,paymaster where (oriid=rid) and (payid=mpayid) and (moper='" + SqlText(ds0.Tables[0].Rows[i]["USERNAME"].ToString()) + "') and (paytime='" + this.ASPxDateEdit2.Date + "')");
            ds1 = DbHelperSQL.Query(strSql1.ToString());

            if (ds1.Tables[0].Rows.Count>0)
            {
                // A SUM over no matching rows returns NULL; DBNull converts to an empty string,
                // which is mapped to 0 here and in the checks that follow.
                if (ds1.Tables[0].Rows[0]["sje"].ToString() == "")
                {
                    ysje = 0;
                }
                else
                {
                    ysje = Convert.ToDecimal(ds1.Tables[0].Rows[0]["sje"].ToString());
                }
                if (ds1.Tables[0].Rows[0]["wsje"].ToString() == "")
                {
                    ywsje = 0;
                }
                else
                {
                    ywsje = Convert.ToDecimal(ds1.Tables[0].Rows[0]["wsje"].ToString());
                }
                if (ds1.Tables[0].Rows[0]["qtprice"].ToString() == "")
                {
                    yqtje = 0;
                }
                else
                {
                    yqtje = Convert.ToDecimal(ds1.Tables[0].Rows[0]["qtprice"].ToString());
                }

                if (ds1.Tables[0].Rows[0]["znj"].ToString() == "")
                {
                    yznj = 0;
                }
                else
                {
                    yznj = Convert.ToDecimal(ds1.Tables[0].Rows[0]["znj"].ToString());
                }

                if (ds1.Tables[0].Rows[0]["jm"].ToString() == "")
                {
                    yjm = 0;
                }
                else
                {
                    yjm = Convert.ToDecimal(ds1.Tables[0].Rows[0]["jm"].ToString());
                }

                if (ds1.Tables[0].Rows[0]["hjje"].ToString() == "")
                {
                    yjje = 0;
                }
                else
                {
                    yjje = Convert.ToDecimal(ds1.Tables[0].Rows[0]["hjje"].ToString());
                }

            }
            else
            {
                ysje = 0;
                ywsje = 0;
                yqtje = 0;
                yznj = 0;
                yjm = 0;
                yjje = 0;

            }

            strSql1.Remove(0, strSql1.Length);
            ds1.Clear();
            // sjje comes only from paymaster, matched on mpaytime rather than paytime.
            strSql1.Append("select sum(sjprice) as sjprice  from paymaster where (moper='" + SqlText(ds0.Tables[0].Rows[i]["USERNAME"].ToString()) + "') and (mpaytime='" + this.ASPxDateEdit2.Date + "')");
            ds1 = DbHelperSQL.Query(strSql1.ToString());

            if (ds1.Tables[0].Rows.Count > 0)
            {
                if (ds1.Tables[0].Rows[0]["sjprice"].ToString() == "")
                {
                    sjje = 0;
                }
                else
                {
                    sjje = Convert.ToDecimal(ds1.Tables[0].Rows[0]["sjprice"].ToString());
                }

            }
            else
            {
                sjje = 0;

            }




            strSql1.Remove(0, strSql1.Length);
            ds1.Clear();
            // yycf sums only ycmx rows of this user on the end date whose lx matches the literal.
            strSql1.Append("select sum(ycje) as ycje  from ycmx where (yoper='" + SqlText(ds0.Tables[0].Rows[i]["USERNAME"].ToString()) + "') and (ycdate='" + this.ASPxDateEdit2.Date + "') and (lx='预存')");
            ds1 = DbHelperSQL.Query(strSql1.ToString());

            if (ds1.Tables[0].Rows.Count > 0)
            {
                if (ds1.Tables[0].Rows[0]["ycje"].ToString() == "")
                {
                    yycf = 0;
                }
                else
                {
                    yycf = Convert.ToDecimal(ds1.Tables[0].Rows[0]["ycje"].ToString());
                }

            }
            else
            {
                yycf = 0;

            }


            strSql1.Remove(0, strSql1.Length);
            ds1.Clear();
            // yddqt sums only qtdata rows whose sfdd matches the literal.
            strSql1.Append("select sum(qprice) as qprice  from qtdata where (qoper='" + SqlText(ds0.Tables[0].Rows[i]["USERNAME"].ToString()) + "') and (qjdate='" + this.ASPxDateEdit2.Date + "') and (sfdd='单独')");
            ds1 = DbHelperSQL.Query(strSql1.ToString());

            if (ds1.Tables[0].Rows.Count > 0)
            {
                if (ds1.Tables[0].Rows[0]["qprice"].ToString() == "")
                {
                    yddqt = 0;
                }
                else
                {
                    yddqt = Convert.ToDecimal(ds1.Tables[0].Rows[0]["qprice"].ToString());
                }

            }
            else
            {
                yddqt = 0;

            }

            // The row total includes only sjje, yycf and yddqt; e.g. 100 + 20 + 5 gives yhj = 125,
            // while ysje through yjje stay outside it.
            yhj = sjje + yycf + yddqt;

            strSql1.Remove(0, strSql1.Length);
            ds1.Clear();

            strSql1.Append("insert into yybbmx(");
            strSql1.Append("ybj,ydate,yoper,ysje,ywsje,yqtje,yznj,yjm,yjje,sjje,yycf,yddqt,yhj");
            strSql1.Append(")");
            strSql1.Append(" values (");
            strSql1.Append("'" + bbname + "',");
            strSql1.Append("'" + this.ASPxDateEdit2.Date.ToString() + "',");
            strSql1.Append("'" + SqlText(ds0.Tables[0].Rows[i]["USERNAME"].ToString()) + "',");
            // Decimals are appended unquoted through ToString with the current culture.
            strSql1.Append(ysje + ",");
            strSql1.Append(ywsje + ",");
            strSql1.Append(yqtje + ",");
            strSql1.Append(yznj + ",");
            strSql1.Append(yjm + ",");
            strSql1.Append(yjje + ",");
            strSql1.Append(sjje + ",");
            strSql1.Append(yycf + ",");
            strSql1.Append(yddqt + ",");
            strSql1.Append(yhj + "");
            strSql1.Append(")");
            strSql1.Append(";select @@IDENTITY");
            DbHelperSQL.GetSingle(strSql1.ToString());

        }
        // Writes the message markup into the response, then rebinds so a new header appears in the
        // grid.
        Response.Write(MessageBox.Show("生成完毕!"));
        Button1_Click(sender, e);
     }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Null means no row was focused when the grid was last bound.
        if (Session["bbname_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要打开的报表!"));
            return;
        }
        // Stores the detail query for the report page, with the report name escaped for the
        // literal.
        Session["clientsql_cs"] = "select * from yybbmx where ybj='"+SqlText(Session["bbname_cs"].ToString())+"'";
        // The script opens the report page in a modal dialog sized to the screen, then posts back
        // as Button1 so the grid is refreshed.
        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/yyrbbReport.htm','','dialogHeight:'+screen.height+'px;dialogWidth:'+screen.width+'px;','center=yes;','resizable=yes;','Minimize=yes;'); __doPostBack('Button1','')}</script>");

    }
    protected void Button11_Click(object sender, EventArgs e)
    {
        if (Session["bbname_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要删除的报表!"));
            return;
        }
        StringBuilder strSql3 = new StringBuilder();
        strSql3.Append("delete yybbmx ");
        // Detail rows are deleted before their header; both statements use the same trimmed name.
        strSql3.Append(" where ybj='" + SqlText(Session["bbname_cs"].ToString().Trim()) + "'");
        DbHelperSQL.ExecuteSql(strSql3.ToString());
        StringBuilder strSql4 = new StringBuilder();
        strSql4.Append("delete yybblb ");
        strSql4.Append(" where bbname='" + SqlText(Session["bbname_cs"].ToString().Trim()) + "'");
        DbHelperSQL.ExecuteSql(strSql4.ToString());
        // Rebinding also resets Session["bbname_cs"] to whichever row is then focused.
        Button1_Click(sender, e);

    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // A null name is treated as the range having no report.
        if (Session["bbname_cs"] == null)
        {
            Response.Write(MessageBox.Show("所选择的期间没有报表!"));
            return;
        }
        StringBuilder strSql2 = new StringBuilder();
        strSql2.Append("update [USER] set ");
        // Saves the selected range as text in the user's cs column, in yyyy-MM-dd form joined by a
        // fixed separator.
        strSql2.Append("cs='"+ASPxDateEdit1.Date.ToString("yyyy-MM-dd")+" 至 "+ASPxDateEdit2.Date.ToString("yyyy-MM-dd")+"'");
        strSql2.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(strSql2.ToString());

        // Sums each user's detail rows over every report whose ydate falls within the inclusive
        // range, giving one row per yoper.
        Session["clientsql_cs"] = "select yoper,sum(ysje) as ysje,sum(ywsje) as ywsje,sum(yqtje) as yqtje,sum(yznj) as yznj,sum(yjm) as yjm,sum(yjje) as yjje,sum(sjje) as sjje,sum(yycf) as yycf,sum(yddqt) as yddqt,sum(yhj) as yhj from yybbmx where (ydate >= '" + this.ASPxDateEdit1.Date.ToString() + "') and (ydate <= '" + this.ASPxDateEdit2.Date.ToString() + "') group by yoper";
        // Uses the same popup-and-refresh pattern as Button3, but opens the range report page.
        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/yyqjbbReport.htm','','dialogHeight:'+screen.height+'px;dialogWidth:'+screen.width+'px;'); __doPostBack('Button1','')}</script>");

    }
}
