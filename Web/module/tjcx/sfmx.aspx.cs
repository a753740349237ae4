/*
 * Lists saved report headers from the srbblb table in a grid and builds, deletes or opens summary
 * reports whose detail rows live in srbbmx, linked by srbbmx.bj equal to srbblb.bbname. Every
 * request first checks the login session, then rebinds the grid through Button1_Click. Rebinding
 * stores the focused row's bbname in Session["bbname_cs"], which the delete and open handlers
 * read. Button10_Click aggregates the data table by year, month or tjlb, upserts the header,
 * deletes the old detail rows and inserts fresh ones. The open handler passes its query to the
 * dialog page through Session["clientsql_cs"].
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.ASPxPanel;
using DevExpress.Web.ASPxClasses;
using System.Text;

public partial class module_tjcx_sfmx : System.Web.UI.Page
{
    //转义SQL字符串中的单引号
    private static string SqlText(string value)
    {
        // Doubles every single quote so the value can sit inside a '...' literal in the SQL built
        // on this page, e.g. O'Neil becomes O''Neil; a null value throws here because Replace is
        // called on it.
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Page_Load runs before any button handler on a postback, so the grid is already rebound and
    /// Session["bbname_cs"] refreshed by the time Button3, Button7, Button10 or Button11 run.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        // The || short-circuits, so Session["module_cs"] is read only when the dl check passes;
        // access needs module_cs to contain the text "sfmx.aspx#".
        if ((Session["dl"] != "y") || (Session["module_cs"].ToString().IndexOf("sfmx.aspx#") == -1))
        {
            Response.Redirect("~/login.aspx");
            // Stops the rest of Page_Load, so the grid is not bound for a rejected request.
            return;
        }
        if (!IsPostBack)
        {
            // Defaults the year to the current four-digit year; the month list is matched by
            // two-digit text such as "03", and if no item has that text FindByText gives null,
            // IndexOf gives -1 and the selection is cleared.
            ASPxSpinEdit2.Text = DateTime.Now.ToString("yyyy");

            DropDownList4.SelectedIndex = DropDownList4.Items.IndexOf(DropDownList4.Items.FindByText(DateTime.Now.ToString("MM")));

            StringBuilder strSql = new StringBuilder();
            // Loads the logged-in user's row to read the saved page size; the username is taken
            // from the session, not from the form.
            strSql.Append("select * from [USER] where username='" + SqlText(Session["username"].ToString()) + "'");
            DataSet ds = DbHelperSQL.Query(strSql.ToString());

            // Uses the first returned row, so this throws if the user row is missing or sz16 is
            // not an integer.
            ASPxSpinEdit1.Value = int.Parse(ds.Tables[0].Rows[0]["sz16"].ToString());

            // Returning false from the confirm dialog cancels the postback, so Button11_Click runs
            // only after the user agrees.
            Button11.Attributes["onclick"] = "javascript: return confirm('确定要删除选中行的报表吗？');";
        }
        // Runs on every request, so the page size follows the spin edit's current value even when
        // Button7 has not saved it yet.
        ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());
        // Rebinding here on every request keeps the grid data and the focused-row session value
        // current before the postback event handlers run.
        Button1_Click(sender, e);

    }

    //显示报表类表
    protected void Button1_Click(object sender, EventArgs e)
    {

        // Reads every report header ordered by syear then smonth; this is called again at the end
        // of the generate and delete handlers so the grid shows their changes.
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select * from srbblb ");
        strSql.Append(" order by syear,smonth");
        DataSet ds = DbHelperSQL.Query(strSql.ToString());

        // Binding before GetRowValues is needed, because the focused row index refers to rows of
        // the freshly bound data.
        ASPxGridView1.DataSource = ds;
        ASPxGridView1.DataBind();
        //添加选中行值设表值
        Session["bbname_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "bbname");
    }
    /// <summary>
    /// Keeps Session["bbname_cs"] in step when the user moves focus, so delete and open act on the
    /// row the user last focused.
    /// </summary>
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        //添加选中行值设表值
        Session["bbname_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "bbname");
    }



    //设置记录条数
    protected void Button7_Click(object sender, EventArgs e)
    {
        // Saves the spin edit value as the user's sz16, which Page_Load reads back on a first
        // load; int.Parse throws if the text is not a whole number.
        StringBuilder strSql = new StringBuilder();
        strSql.Append("update [USER] set ");
        // The number is parsed and reformatted before going into the SQL, so only an integer
        // literal reaches the statement.
        strSql.Append("sz16=" + int.Parse(ASPxSpinEdit1.Text).ToString());
        strSql.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
    }

    //生成统计报表
    protected void Button10_Click(object sender, EventArgs e)
    {
        // Shared accumulators for all three report kinds; each loop pass assigns every one of them
        // before it is used, so nothing carries over from the previous tjlb or month.
        decimal sje = 0;
        decimal ssje = 0;
        decimal qtje = 0;
        decimal jmje = 0;

        decimal ysl = 0;
        decimal ysje = 0;
        decimal qjje = 0;
        decimal wsje = 0;

        //月按类型表名 
        string bbname1 = ASPxSpinEdit2.Text + "年" + DropDownList4.Text + "月份按用水类型明细报表";
        //年按类型表名 
        string bbname2 = ASPxSpinEdit2.Text + "年全年按用水类型明细报表";
        //年按月表名 
        string bbname3 = ASPxSpinEdit2.Text + "年全年按月份明细报表";

        //增加或修改月类型表
        if (DropDownList5.Text == "按用水类型统计月表")
        {
            // The report name is the key: if a header with this name exists, only its lastdate is
            // updated and syear, smonth, bblb and oper stay as first inserted; otherwise a new
            // header is inserted.
            StringBuilder strSql1a = new StringBuilder();
            strSql1a.Append("select * from srbblb where bbname= '" + SqlText(bbname1) + "'");
            DataSet ds1a = DbHelperSQL.Query(strSql1a.ToString());
            if (ds1a.Tables[0].Rows.Count > 0)
            {

                StringBuilder strSql1b = new StringBuilder();
                strSql1b.Append("update srbblb set ");
                // lastdate is stored as yyyy-MM-dd text built from the server clock.
                strSql1b.Append("lastdate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'");
                strSql1b.Append(" where bbname='" + SqlText(bbname1) + "'");
                DbHelperSQL.ExecuteSql(strSql1b.ToString());
            }
            else {
                StringBuilder strSql1c = new StringBuilder();
                strSql1c.Append("insert into srbblb(");
                strSql1c.Append("bbname,syear,smonth,bblb,lastdate,oper");
                strSql1c.Append(")");
                strSql1c.Append(" values (");
                strSql1c.Append("'" + SqlText(bbname1) + "',");
                // The year and month text go in as entered, so the header's syear and smonth match
                // the values used to filter the data table below.
                strSql1c.Append("'" + SqlText(ASPxSpinEdit2.Text) + "',");
                strSql1c.Append("'" + SqlText(DropDownList4.Text) + "',");
                strSql1c.Append("'" + SqlText(DropDownList5.Text) + "',");
                strSql1c.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
                strSql1c.Append("'" + SqlText(Session["username"].ToString()) + "'");
                strSql1c.Append(")");
                // The returned identity is discarded; the header is linked to its details only
                // through the name.
                strSql1c.Append(";select @@IDENTITY");

                // GetSingle runs the insert together with the trailing select.
                DbHelperSQL.GetSingle(strSql1c.ToString());
            }
            //删除其明细表
            StringBuilder strSql1d = new StringBuilder();
            // Old detail rows for this name are removed before the reinsert, so generating the
            // same year and month twice replaces the report rather than doubling its rows.
            strSql1d.Append("delete srbbmx ");
            strSql1d.Append(" where bj='" + SqlText(bbname1) + "'");
            DbHelperSQL.ExecuteSql(strSql1d.ToString());
            //插入月类型表明细
            StringBuilder strSql1e = new StringBuilder();
            // One detail row is produced per distinct tjlb in the rate table; tjlb values that
            // appear only in the data table get no row.
            strSql1e.Append("select tjlb from rate group by tjlb");
            DataSet ds1e = DbHelperSQL.Query(strSql1e.ToString());

            StringBuilder strSql1f = new StringBuilder();
            DataSet ds1f = new DataSet();
            for (int i = 0; i < ds1e.Tables[0].Rows.Count; i++)
            {
                #region 计算数据
                // The builder and DataSet are reused across passes; Remove empties the SQL text
                // before the next statement is appended.
                strSql1f.Remove(0, strSql1f.Length);
                ds1f.Clear();
                // An aggregate without GROUP BY returns one row even when nothing matches, with
                // every sum NULL; DBNull.ToString() is "", which the checks below turn into 0.
                strSql1f.Append("select sum(sje) as sje, sum(qtprice) as qtprice,sum(jm) as jm,sum(wsje) as wsje,sum(ysl) as ysl  from data where (tjlb='" + SqlText(ds1e.Tables[0].Rows[i]["tjlb"].ToString()) + "') and (syear='" + SqlText(ASPxSpinEdit2.Text) + "') and (smonth='" + SqlText(DropDownList4.Text) + "')");
                ds1f = DbHelperSQL.Query(strSql1f.ToString());
                if (ds1f.Tables[0].Rows.Count > 0)
                {
                    if (ds1f.Tables[0].Rows[0]["sje"].ToString() == "")
                    {
                        sje = 0;
                    }
                    else
                    {
                        // Convert.ToDecimal parses the string with the server's current culture.
                        sje = Convert.ToDecimal(ds1f.Tables[0].Rows[0]["sje"].ToString());
                    }
                    if (ds1f.Tables[0].Rows[0]["wsje"].ToString() == "")
                    {
                        wsje = 0;
                    }
                    else
                    {
                        wsje = Convert.ToDecimal(ds1f.Tables[0].Rows[0]["wsje"].ToString());
                    }
                    if (ds1f.Tables[0].Rows[0]["qtprice"].ToString() == "")
                    {
                        qtje = 0;
                    }
                    else
                    {
                        qtje = Convert.ToDecimal(ds1f.Tables[0].Rows[0]["qtprice"].ToString());
                    }
                    if (ds1f.Tables[0].Rows[0]["ysl"].ToString() == "")
                    {
                        ysl = 0;
                    }
                    else
                    {
                        ysl = Convert.ToDecimal(ds1f.Tables[0].Rows[0]["ysl"].ToString());
                    }
                    if (ds1f.Tables[0].Rows[0]["jm"].ToString() == "")
                    {
                        jmje = 0;
                    }
                    else
                    {
                        jmje = Convert.ToDecimal(ds1f.Tables[0].Rows[0]["jm"].ToString());
                    }
                }
                else
                {
                    sje = 0;
                    wsje = 0;
                    qtje = 0;
                    ysl = 0;
                    jmje = 0;
                }
                // ysje is the charged total, e.g. sje 100 + wsje 20 + qtje 5 - jmje 10 = 115.
                ysje = sje + wsje + qtje - jmje;


                strSql1f.Remove(0, strSql1f.Length);
                ds1f.Clear();
                // Same formula as ysje but computed in SQL over rows with ispay='已缴'; in SQL a
                // NULL sum makes the whole expression NULL, which is read as 0 below.
                strSql1f.Append("select sum(sje) + sum(qtprice) -sum(jm) +sum(wsje) as sje from data where (tjlb='" + SqlText(ds1e.Tables[0].Rows[i]["tjlb"].ToString()) + "') and (syear='" + SqlText(ASPxSpinEdit2.Text) + "') and (smonth='" + SqlText(DropDownList4.Text) + "') and (ispay='已缴') ");
                ds1f = DbHelperSQL.Query(strSql1f.ToString());
                if (ds1f.Tables[0].Rows.Count > 0)
                {
                    if (ds1f.Tables[0].Rows[0]["sje"].ToString() == "")
                    {
                        ssje = 0;
                    }
                    else
                    {
                        // ssje holds the total for rows marked '已缴' only.
                        ssje = Convert.ToDecimal(ds1f.Tables[0].Rows[0]["sje"].ToString());
                    }
                }
                else
                {
                    ssje = 0;
                }

                // qjje is the remainder, e.g. ysje 115 - ssje 80 = 35.
                qjje = ysje - ssje;

                strSql1f.Remove(0, strSql1f.Length);
                // Clears the builder again so the insert below starts from empty text.
                ds1f.Clear();
                #endregion
                //插入明细表
                strSql1f.Append("insert into srbbmx(");
                // Column order here must match the value order appended below.
                strSql1f.Append("bj,syear,smonth,yslx,ysl,sje,wsje,qtje,jm,ysje,ssje,qjje");
                strSql1f.Append(")");
                strSql1f.Append(" values (");
                strSql1f.Append("'" + SqlText(bbname1) + "',");
                strSql1f.Append("'" + SqlText(ASPxSpinEdit2.Text) + "',");
                strSql1f.Append("'" + SqlText(DropDownList4.Text) + "',");
                // yslx holds the tjlb this row was aggregated for.
                strSql1f.Append("'" + SqlText(ds1e.Tables[0].Rows[i]["tjlb"].ToString()) + "',");
                // Numbers are appended as unquoted literals produced by decimal.ToString().
                strSql1f.Append(ysl.ToString() + ",");
                strSql1f.Append(sje.ToString() + ",");
                strSql1f.Append(wsje.ToString() + ",");
                strSql1f.Append(qtje.ToString() + ",");
                strSql1f.Append(jmje.ToString() + ",");
                strSql1f.Append(ysje.ToString() + ",");
                strSql1f.Append(ssje.ToString() + ",");
                strSql1f.Append(qjje.ToString() + ")");
                strSql1f.Append(";select @@IDENTITY");
                // The identity result is discarded; each detail row is linked to its report only
                // through bj.
                DbHelperSQL.GetSingle(strSql1f.ToString());
            }
        }


        //增加或修改年按类型表
        if (DropDownList5.Text == "按用水类型统计年表")
        {
            // Whole-year report by tjlb; it follows the same upsert, delete and reinsert steps as
            // the monthly one, but smonth is stored as '全年' and the data is filtered by year only.
            StringBuilder strSql2a = new StringBuilder();
            strSql2a.Append("select * from srbblb where bbname= '" + SqlText(bbname2) + "'");
            DataSet ds2a = DbHelperSQL.Query(strSql2a.ToString());
            if (ds2a.Tables[0].Rows.Count > 0)
            {

                StringBuilder strSql2b = new StringBuilder();
                strSql2b.Append("update srbblb set ");
                strSql2b.Append("lastdate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'");
                strSql2b.Append(" where bbname='" + SqlText(bbname2) + "'");
                DbHelperSQL.ExecuteSql(strSql2b.ToString());
            }
            else {
                StringBuilder strSql2c = new StringBuilder();
                strSql2c.Append("insert into srbblb(");
                strSql2c.Append("bbname,syear,smonth,bblb,lastdate,oper");
                strSql2c.Append(")");
                strSql2c.Append(" values (");
                strSql2c.Append("'" + SqlText(bbname2) + "',");
                strSql2c.Append("'" + SqlText(ASPxSpinEdit2.Text) + "',");
                // The header's smonth is the fixed text '全年' rather than the selected month.
                strSql2c.Append("'全年',");
                strSql2c.Append("'" + SqlText(DropDownList5.Text) + "',");
                strSql2c.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
                strSql2c.Append("'" + SqlText(Session["username"].ToString()) + "'");
                strSql2c.Append(")");
                strSql2c.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSql2c.ToString());
            }
            //删除其明细表
            StringBuilder strSql2d = new StringBuilder();
            strSql2d.Append("delete srbbmx ");
            strSql2d.Append(" where bj='" + SqlText(bbname2) + "'");
            // Clears the year report's old details so regenerating replaces them.
            DbHelperSQL.ExecuteSql(strSql2d.ToString());
            //插入年类型表明细
            StringBuilder strSql2e = new StringBuilder();
            strSql2e.Append("select tjlb from rate group by tjlb");
            DataSet ds2e = DbHelperSQL.Query(strSql2e.ToString());

            StringBuilder strSql2f = new StringBuilder();
            DataSet ds2f = new DataSet();
            for (int i = 0; i < ds2e.Tables[0].Rows.Count; i++)
            {
                #region 计算数据
                strSql2f.Remove(0, strSql2f.Length);
                ds2f.Clear();
                // No smonth filter, so the sums cover every month of the selected year for this
                // tjlb.
                strSql2f.Append("select sum(sje) as sje, sum(qtprice) as qtprice,sum(jm) as jm,sum(wsje) as wsje,sum(ysl) as ysl  from data where (tjlb='" + SqlText(ds2e.Tables[0].Rows[i]["tjlb"].ToString()) + "') and (syear='" + SqlText(ASPxSpinEdit2.Text) + "')");
                ds2f = DbHelperSQL.Query(strSql2f.ToString());
                if (ds2f.Tables[0].Rows.Count > 0)
                {
                    if (ds2f.Tables[0].Rows[0]["sje"].ToString() == "")
                    {
                        sje = 0;
                    }
                    else
                    {
                        sje = Convert.ToDecimal(ds2f.Tables[0].Rows[0]["sje"].ToString());
                    }
                    if (ds2f.Tables[0].Rows[0]["wsje"].ToString() == "")
                    {
                        wsje = 0;
                    }
                    else
                    {
                        wsje = Convert.ToDecimal(ds2f.Tables[0].Rows[0]["wsje"].ToString());
                    }
                    if (ds2f.Tables[0].Rows[0]["qtprice"].ToString() == "")
                    {
                        qtje = 0;
                    }
                    else
                    {
                        qtje = Convert.ToDecimal(ds2f.Tables[0].Rows[0]["qtprice"].ToString());
                    }
                    if (ds2f.Tables[0].Rows[0]["ysl"].ToString() == "")
                    {
                        ysl = 0;
                    }
                    else
                    {
                        ysl = Convert.ToDecimal(ds2f.Tables[0].Rows[0]["ysl"].ToString());
                    }
                    if (ds2f.Tables[0].Rows[0]["jm"].ToString() == "")
                    {
                        jmje = 0;
                    }
                    else
                    {
                        jmje = Convert.ToDecimal(ds2f.Tables[0].Rows[0]["jm"].ToString());
                    }
                }
                else
                {
                    sje = 0;
                    wsje = 0;
                    qtje = 0;
                    ysl = 0;
                    jmje = 0;
                }
                // Same ysje formula as the monthly report, applied to full-year sums.
                ysje = sje + wsje + qtje - jmje;


                strSql2f.Remove(0, strSql2f.Length);
                ds2f.Clear();
                // Paid total for the whole year, with the same NULL rule as the monthly report.
                strSql2f.Append("select sum(sje) + sum(qtprice) -sum(jm) +sum(wsje) as sje from data where (tjlb='" + SqlText(ds2e.Tables[0].Rows[i]["tjlb"].ToString()) + "') and (syear='" + SqlText(ASPxSpinEdit2.Text) + "') and (ispay='已缴') ");
                ds2f = DbHelperSQL.Query(strSql2f.ToString());
                if (ds2f.Tables[0].Rows.Count > 0)
                {
                    if (ds2f.Tables[0].Rows[0]["sje"].ToString() == "")
                    {
                        ssje = 0;
                    }
                    else
                    {
                        ssje = Convert.ToDecimal(ds2f.Tables[0].Rows[0]["sje"].ToString());
                    }
                }
                else
                {
                    ssje = 0;
                }

                // Remainder for this tjlb over the year.
                qjje = ysje - ssje;

                strSql2f.Remove(0, strSql2f.Length);
                ds2f.Clear();
                #endregion
                //插入明细表
                strSql2f.Append("insert into srbbmx(");
                strSql2f.Append("bj,syear,smonth,yslx,ysl,sje,wsje,qtje,jm,ysje,ssje,qjje");
                strSql2f.Append(")");
                strSql2f.Append(" values (");
                strSql2f.Append("'" + SqlText(bbname2) + "',");
                strSql2f.Append("'" + SqlText(ASPxSpinEdit2.Text) + "',");
                // Detail rows of the year reports also carry '全年' as smonth.
                strSql2f.Append("'全年',");
                strSql2f.Append("'" + SqlText(ds2e.Tables[0].Rows[i]["tjlb"].ToString()) + "',");
                strSql2f.Append(ysl.ToString() + ",");
                strSql2f.Append(sje.ToString() + ",");
                strSql2f.Append(wsje.ToString() + ",");
                strSql2f.Append(qtje.ToString() + ",");
                strSql2f.Append(jmje.ToString() + ",");
                strSql2f.Append(ysje.ToString() + ",");
                strSql2f.Append(ssje.ToString() + ",");
                strSql2f.Append(qjje.ToString() + ")");
                strSql2f.Append(";select @@IDENTITY");
                // One row is inserted per tjlb found in rate.
                DbHelperSQL.GetSingle(strSql2f.ToString());
            }
        }

        //增加或修改年按月表
        if (DropDownList5.Text == "按月份统计年表")
        {
            // Year report by month: it iterates the month dropdown's items instead of tjlb, so it
            // produces one detail row per listed month across all tjlb values.
            StringBuilder strSql3a = new StringBuilder();
            strSql3a.Append("select * from srbblb where bbname= '" + SqlText(bbname3) + "'");
            DataSet ds3a = DbHelperSQL.Query(strSql3a.ToString());
            if (ds3a.Tables[0].Rows.Count > 0)
            {

                StringBuilder strSql3b = new StringBuilder();
                strSql3b.Append("update srbblb set ");
                strSql3b.Append("lastdate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'");
                strSql3b.Append(" where bbname='" + SqlText(bbname3) + "'");
                DbHelperSQL.ExecuteSql(strSql3b.ToString());
            }
            else {
                StringBuilder strSql3c = new StringBuilder();
                strSql3c.Append("insert into srbblb(");
                strSql3c.Append("bbname,syear,smonth,bblb,lastdate,oper");
                strSql3c.Append(")");
                strSql3c.Append(" values (");
                strSql3c.Append("'" + SqlText(bbname3) + "',");
                strSql3c.Append("'" + SqlText(ASPxSpinEdit2.Text) + "',");
                // Header smonth is '全年', as for the other year report.
                strSql3c.Append("'全年',");
                strSql3c.Append("'" + SqlText(DropDownList5.Text) + "',");
                strSql3c.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
                strSql3c.Append("'" + SqlText(Session["username"].ToString()) + "'");
                strSql3c.Append(")");
                strSql3c.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSql3c.ToString());
            }
            //删除其明细表
            StringBuilder strSql3d = new StringBuilder();
            strSql3d.Append("delete srbbmx ");
            strSql3d.Append(" where bj='" + SqlText(bbname3) + "'");
            // Removes this year-by-month report's previous details before reinserting.
            DbHelperSQL.ExecuteSql(strSql3d.ToString());
            //插入年按月表明细


            StringBuilder strSql3f = new StringBuilder();
            DataSet ds3f = new DataSet();
            // The number of rows equals the number of items in DropDownList4, and each item's text
            // is used as the smonth filter.
            for (int i = 0; i < DropDownList4.Items.Count; i++)
            {
                #region 计算数据
                strSql3f.Remove(0, strSql3f.Length);
                ds3f.Clear();
                // Filters by year and the item's month text only, so every tjlb is summed
                // together.
                strSql3f.Append("select sum(sje) as sje, sum(qtprice) as qtprice,sum(jm) as jm,sum(wsje) as wsje,sum(ysl) as ysl  from data where (syear='" + SqlText(ASPxSpinEdit2.Text) + "') and (smonth='" + SqlText(DropDownList4.Items[i].Text) + "')");
                ds3f = DbHelperSQL.Query(strSql3f.ToString());
                if (ds3f.Tables[0].Rows.Count > 0)
                {
                    if (ds3f.Tables[0].Rows[0]["sje"].ToString() == "")
                    {
                        sje = 0;
                    }
                    else
                    {
                        sje = Convert.ToDecimal(ds3f.Tables[0].Rows[0]["sje"].ToString());
                    }
                    if (ds3f.Tables[0].Rows[0]["wsje"].ToString() == "")
                    {
                        wsje = 0;
                    }
                    else
                    {
                        wsje = Convert.ToDecimal(ds3f.Tables[0].Rows[0]["wsje"].ToString());
                    }
                    if (ds3f.Tables[0].Rows[0]["qtprice"].ToString() == "")
                    {
                        qtje = 0;
                    }
                    else
                    {
                        qtje = Convert.ToDecimal(ds3f.Tables[0].Rows[0]["qtprice"].ToString());
                    }
                    if (ds3f.Tables[0].Rows[0]["ysl"].ToString() == "")
                    {
                        ysl = 0;
                    }
                    else
                    {
                        ysl = Convert.ToDecimal(ds3f.Tables[0].Rows[0]["ysl"].ToString());
                    }
                    if (ds3f.Tables[0].Rows[0]["jm"].ToString() == "")
                    {
                        jmje = 0;
                    }
                    else
                    {
                        jmje = Convert.ToDecimal(ds3f.Tables[0].Rows[0]["jm"].ToString());
                    }
                }
                else
                {
                    sje = 0;
                    wsje = 0;
                    qtje = 0;
                    ysl = 0;
                    jmje = 0;
                }
                // Per-month charged total, computed as in the other reports.
                ysje = sje + wsje + qtje - jmje;


                strSql3f.Remove(0, strSql3f.Length);
                ds3f.Clear();
                // Paid total for the month, with the same NULL rule as above.
                strSql3f.Append("select sum(sje) + sum(qtprice) -sum(jm) +sum(wsje) as sje from data where (syear='" + SqlText(ASPxSpinEdit2.Text) + "') and (ispay='已缴')  and (smonth='" + SqlText(DropDownList4.Items[i].Text) + "')");
                ds3f = DbHelperSQL.Query(strSql3f.ToString());
                if (ds3f.Tables[0].Rows.Count > 0)
                {
                    if (ds3f.Tables[0].Rows[0]["sje"].ToString() == "")
                    {
                        ssje = 0;
                    }
                    else
                    {
                        ssje = Convert.ToDecimal(ds3f.Tables[0].Rows[0]["sje"].ToString());
                    }
                }
                else
                {
                    ssje = 0;
                }

                // Per-month remainder.
                qjje = ysje - ssje;

                strSql3f.Remove(0, strSql3f.Length);
                ds3f.Clear();
                #endregion

                //插入明细表
                strSql3f.Append("insert into srbbmx(");
                strSql3f.Append("bj,syear,smonth,yslx,ysl,sje,wsje,qtje,jm,ysje,ssje,qjje");
                strSql3f.Append(")");
                strSql3f.Append(" values (");
                strSql3f.Append("'" + SqlText(bbname3) + "',");
                strSql3f.Append("'" + SqlText(ASPxSpinEdit2.Text) + "',");
                strSql3f.Append("'全年',");
                // ListItem.ToString() returns the item's text, so yslx gets the month text
                // followed by '月份', e.g. "03" becomes "03月份".
                strSql3f.Append("'" + SqlText(DropDownList4.Items[i].ToString()) + "月份',");
                strSql3f.Append(ysl.ToString() + ",");
                strSql3f.Append(sje.ToString() + ",");
                strSql3f.Append(wsje.ToString() + ",");
                strSql3f.Append(qtje.ToString() + ",");
                strSql3f.Append(jmje.ToString() + ",");
                strSql3f.Append(ysje.ToString() + ",");
                strSql3f.Append(ssje.ToString() + ",");
                strSql3f.Append(qjje.ToString() + ")");
                strSql3f.Append(";select @@IDENTITY");
                // Inserts the month's row; if DropDownList5 matched none of the three texts, no
                // report is built but the message below still appears.
                DbHelperSQL.GetSingle(strSql3f.ToString());
            }
        }

        // The message is written to the response before the grid is rebound.
        Response.Write(MessageBox.Show("生成完毕!"));

        // Rebinds so a newly inserted header shows in the grid.
        Button1_Click(sender, e);
    }

    //删除报表
    protected void Button11_Click(object sender, EventArgs e)
    {
        // Relies on the session value set by the last rebind or focus change; a null value means
        // no report row is focused.
        if (Session["bbname_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要删除的报表!"));
            return;
        }
        StringBuilder strSql = new StringBuilder();
        // Detail rows are deleted before the header; both deletes match the trimmed name.
        strSql.Append("delete srbbmx ");
        strSql.Append(" where bj='" + SqlText(Session["bbname_cs"].ToString().Trim()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());

        StringBuilder strSql1 = new StringBuilder();
        strSql1.Append("delete srbblb ");
        strSql1.Append(" where bbname='" + SqlText(Session["bbname_cs"].ToString().Trim()) + "'");
        DbHelperSQL.ExecuteSql(strSql1.ToString());

        // Rebinds after deleting, which also refreshes Session["bbname_cs"] to the newly focused
        // row.
        Button1_Click(sender, e);
    }

    //显示报表
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Opening needs a focused report, just as deleting does.
        if (Session["bbname_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要打开的报表!"));
            return;
        }
        // The query is handed to the dialog page through the session, selecting the report's
        // detail rows ordered by yslx.
        Session["clientsql_cs"] = "select * from srbbmx where bj='" + SqlText(Session["bbname_cs"].ToString()) + "' order by yslx";

        // Once the page loads, the script opens the report page in a screen-sized modal dialog;
        // showModalDialog blocks until it closes, after which __doPostBack('Button1','') posts
        // back and refreshes the grid.
        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/srbbReport.htm','','dialogHeight:'+screen.height+'px;dialogWidth:'+screen.width+'px;','center=yes;','resizable=yes;','Minimize=yes;'); __doPostBack('Button1','')}</script>");

    }
}
