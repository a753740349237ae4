/*
 * Batch entry of meter readings: the page walks a meter list from a query kept in session and
 * shows one meter's customer and price details at a time. On save it computes the tiered water
 * bill and writes it. Each request rebuilds the position in that list by matching the meter id
 * held in DropDownList5, so that dropdown carries the progress between postbacks. Saving checks
 * the input and any existing record for the same year, month and meter, calls Button4_Click to
 * bill, then moves to the next meter whether or not a row was written. Billing inserts one row per
 * enabled extra fee, then the bill row, then moves the meter's stored start reading up to the new
 * end reading.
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
public partial class module_cblr_pllrbj : System.Web.UI.Page
{
    public static StringBuilder strSql8 = new StringBuilder();
    public static DataSet ds8 = new DataSet();
    public static int i = 0;
    /// <summary>
    /// Meter list for the batch, filled by LoadBatch. ASP.NET builds a new page object for each
    /// request, so this starts null and is queried again on every postback.
    /// </summary>
    private DataSet batch;
    /// <summary>
    /// Row of batch that is on screen. It is recomputed from DropDownList5 by LoadBatch, and
    /// Button1 and Button5 then step it forward.
    /// </summary>
    private int batchIndex = 0;
    private void LoadBatch()
    {
        // Loads at most once per request, so repeated calls within one postback reuse the same
        // rows and keep any index already advanced.
        if (batch != null) return;
        // The session value is a full SQL query, and only its first table is used. Each row must
        // have an sbinfoid column.
        batch = DbHelperSQL.Query(Session["wcbsql_cs"].ToString());
        batchIndex = 0;
        // Finds the first row whose meter id equals the dropdown text. If none matches, batchIndex
        // stays 0 and the batch restarts at the first meter.
        for (int r = 0; r < batch.Tables[0].Rows.Count; r++)
        {
            if (batch.Tables[0].Rows[r]["sbinfoid"].ToString() == DropDownList5.Text) { batchIndex = r; break; }
        }
    }
    private static string SqlValue(string value)
    {
        // Doubles single quotes so that a quote inside the value does not end the surrounding SQL
        // string literal. Null becomes an empty string.
        return value == null ? "" : value.Replace("'", "''");
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Access needs the session flag dl equal to "y" and this page's marker inside module_cs.
        // Otherwise the user is sent to the login page and nothing else in the handler runs.
        if ((Convert.ToString(Session["dl"]) != "y") || (Session["module_cs"].ToString().IndexOf("pllr.aspx#") == -1))
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            // The form is prefilled only on the first load with zt=1: year and month come from
            // session, the date is today, and the first meter of the batch is shown.
            if (Request.QueryString["zt"].ToString() == "1")
            {
                TextBox24.Text = Session["syear"].ToString();
                DropDownList8.SelectedIndex = DropDownList8.Items.IndexOf(DropDownList8.Items.FindByText(Session["smonth"].ToString()));
                ASPxDateEdit1.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
                SetFocus(TextBox25);
                // Clearing batch forces a fresh query. Setting batchIndex to 0 afterwards makes
                // the first row show even if the dropdown text matched a later meter.
                batch = null;
                LoadBatch();
                batchIndex = 0;
                Button3_Click(sender, e);
            }
            // Expires 0 tells the browser not to reuse a cached copy of the form.
            this.Page.Response.Expires = 0;
        }
        // This runs on postbacks too, because the query string stays in the posted URL.
        if (Request.QueryString["zt"].ToString() == "1")
        { this.Title = "抄表数据批量录入"; }

    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        LoadBatch();
        // The dropdown holds only the current meter id. Its text is what LoadBatch matches on the
        // next postback to recover batchIndex.
        DropDownList5.Items.Clear();
        DropDownList5.Items.Add(batch.Tables[0].Rows[batchIndex]["sbinfoid"].ToString());
        // Called directly so the customer and price fields fill without a client-side selection
        // event.
        DropDownList5_SelectedIndexChanged(sender, e);
    }
    protected void DropDownList5_SelectedIndexChanged(object sender, EventArgs e)
    {

        StringBuilder strSql1 = new StringBuilder();
        // The meter's yslb value goes to TextBox26, which later picks the rate row. Its
        // defaultnum, the end reading stored by the last save, becomes the start reading in
        // TextBox21.
        strSql1.Append("select * from sbinfo where sbinfoid='" + SqlValue(DropDownList5.Text) + "'");
        DataSet ds1 = DbHelperSQL.Query(strSql1.ToString());
        TextBox26.Text = ds1.Tables[0].Rows[0]["yslb"].ToString();
        TextBox21.Text = ds1.Tables[0].Rows[0]["defaultnum"].ToString();

        StringBuilder strSql2 = new StringBuilder();
        // The customer is found through the meter's suseraccount. TextBox5 receives the account
        // because Button4_Click queries the customer again by that box.
        strSql2.Append("select * from client where useraccount='" + SqlValue(ds1.Tables[0].Rows[0]["suseraccount"].ToString()) + "'");
        DataSet ds2 = DbHelperSQL.Query(strSql2.ToString());
        TextBox25.Text = ds2.Tables[0].Rows[0]["useraccount"].ToString();
        TextBox5.Text = ds2.Tables[0].Rows[0]["useraccount"].ToString();
        TextBox6.Text = ds2.Tables[0].Rows[0]["username"].ToString();
        TextBox7.Text = ds2.Tables[0].Rows[0]["address"].ToString();
        TextBox27.Text = ds2.Tables[0].Rows[0]["readoperid"].ToString();
        TextBox28.Text = ds2.Tables[0].Rows[0]["areaid"].ToString();

        // Uses the same choice Button4_Click makes when billing: the customer's own prices when
        // gxfl is "启用", otherwise the rate row for the meter's type.
        if (ds2.Tables[0].Rows[0]["gxfl"].ToString() == "启用")
        {
            TextBox8.Text = "个性费率 第一级单价：";
            TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["unitprice1"].ToString() + "元";
            TextBox8.Text = TextBox8.Text + " 第二级单价：";
            TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["unitprice2"].ToString() + "元 ";
            TextBox8.Text = TextBox8.Text + " 第三级单价：";
            TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["unitprice3"].ToString() + "元 ";
            TextBox8.Text = TextBox8.Text + " 污水处理单价：";
            TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["wsunitprice"].ToString() + "元 ";
        }
        else
        {
            StringBuilder strSql3 = new StringBuilder();
            strSql3.Append("select * from rate where yslx='" + SqlValue(TextBox26.Text) + "'");
            DataSet ds3 = DbHelperSQL.Query(strSql3.ToString());
            TextBox8.Text = "第一级单价：";
            TextBox8.Text = TextBox8.Text + ds3.Tables[0].Rows[0]["unitprice1"].ToString() + "元";
            TextBox8.Text = TextBox8.Text + " 第二级单价：";
            TextBox8.Text = TextBox8.Text + ds3.Tables[0].Rows[0]["unitprice2"].ToString() + "元 ";
            TextBox8.Text = TextBox8.Text + " 第三级单价：";
            TextBox8.Text = TextBox8.Text + ds3.Tables[0].Rows[0]["unitprice3"].ToString() + "元 ";
            TextBox8.Text = TextBox8.Text + " 污水处理单价：";
            TextBox8.Text = TextBox8.Text + ds3.Tables[0].Rows[0]["wsunitprice"].ToString() + "元 ";
        }

        TextBox9.Text = "";
        StringBuilder strSql4 = new StringBuilder();
        // Lists the name of every enabled extra fee, each prefixed with ☆, or "无" when none is
        // enabled. These are the fees Button4_Click will charge.
        strSql4.Append("select * from qtprice where qy='启用'");
        DataSet ds4 = DbHelperSQL.Query(strSql4.ToString());
        if (ds4.Tables[0].Rows.Count > 0)
        {
            for (int i = 0; i < ds4.Tables[0].Rows.Count; i++)
            { TextBox9.Text = TextBox9.Text + "☆" + ds4.Tables[0].Rows[i]["qtname"].ToString(); }
        }
        else { TextBox9.Text = "无"; }

        // Clears the end reading and focuses it, so the operator types only that value for each
        // meter.
        TextBox23.Text = "";
        SetFocus(TextBox23);
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Closes the browser window through a startup script. No data is saved.
        ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Checks the meter id, start reading, end reading and year. All must be non-blank before
        // any query runs.
        if (DropDownList5.Text == "" || TextBox21.Text == "" || TextBox23.Text == "" || TextBox24.Text == "")
        {
            Response.Write(MessageBox.Show("水表编号，起始数，终止数不能空!")); SetFocus(TextBox23); return;
        }
        // A reading equal to the start is allowed; it gives zero usage.
        if (Convert.ToInt32(TextBox23.Text) < Convert.ToInt32(TextBox21.Text))
        {
            Response.Write(MessageBox.Show("终止数不能小于起始数!")); return;
        }
        StringBuilder strSql2 = new StringBuilder();
        // Uses the same key that Button4_Click stores as rid: "d" followed by year, month and
        // meter id with no separators. One bill per meter per month is allowed.
        strSql2.Append("select * from data where rid='d" + SqlValue(TextBox24.Text + DropDownList8.Text + DropDownList5.Text) + "'");
        DataSet ds2 = DbHelperSQL.Query(strSql2.ToString());
        if (ds2.Tables[0].Rows.Count > 0)
        { Response.Write(MessageBox.Show("该水表本月份数据已经存在不能重复录入!")); }
        else
        { Button4_Click(sender, e); }

        // The batch advances even when the reading was rejected as a duplicate. At the last meter
        // only the completion message shows, and the form stays on that meter.
        LoadBatch();
        if (batchIndex < batch.Tables[0].Rows.Count - 1)
        {
            batchIndex++;
            Button3_Click(sender, e);
        }
        else
        {
            Response.Write(MessageBox.Show("批量录入完毕!"));
        }
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        // Skips to the next meter without saving anything. On the last meter it does nothing.
        LoadBatch();
        if (batchIndex < batch.Tables[0].Rows.Count - 1)
        {
            batchIndex++;
            Button3_Click(sender, e);
        }
    }

    #region 抄表录入定义button4，按照条件录入数据库中
    protected void Button4_Click(object sender, EventArgs e)
    {
        // charge1 to charge3 hold the per-tier water amounts and ysl1 to ysl3 the per-tier
        // quantities. Any tier that is not reached stays 0 and is stored as 0.
        decimal charge1 = 0;
        decimal charge2 = 0;
        decimal charge3 = 0;
        decimal charge = 0;
        decimal ysl1 = 0;
        decimal ysl2 = 0;
        decimal ysl3 = 0;
        decimal wsje = 0;
        decimal ytfy = 0;
        decimal qtprice = 0;
        decimal jm = 0;
        decimal pjunitprice = 0;
        string qt = "";
        string gxfl = "";
        string qtname = "";
        decimal unitprice1 = 0;
        decimal unitprice2 = 0;
        decimal unitprice3 = 0;
        decimal wsunitprice = 0;
        decimal hightnum = 0;
        decimal highnum1 = 0;
        string znjlx = "";
        int ysl = 0;
        // Same key that Button1_Click checks for duplicates.
        string rid = "d" + TextBox24.Text + DropDownList8.Text + DropDownList5.Text;
        int beginnum = Convert.ToInt32(TextBox21.Text);
        int endnum = Convert.ToInt32(TextBox23.Text);
        StringBuilder strSql8 = new StringBuilder();
        strSql8.Append("select * from client where useraccount='" + SqlValue(TextBox5.Text) + "'");
        DataSet ds8 = DbHelperSQL.Query(strSql8.ToString());
        StringBuilder strSql5 = new StringBuilder();
        strSql5.Append("select * from sbinfo where sbinfoid='" + SqlValue(DropDownList5.Text) + "'");
        DataSet ds5 = DbHelperSQL.Query(strSql5.ToString());
        // sfpk marks hardship customers, jtlx selects the tier scheme and rks is a person count.
        // All three drive the branches below, and zdysl is the meter's minimum billed usage.
        string xcc = ds8.Tables[0].Rows[0]["xcc"].ToString();
        string sfpk = ds8.Tables[0].Rows[0]["sfpk"].ToString();
        string jtlx = ds8.Tables[0].Rows[0]["jtlx"].ToString();
        int rks = Convert.ToInt32(ds8.Tables[0].Rows[0]["rks"].ToString());
        int zdysl = Convert.ToInt32(ds5.Tables[0].Rows[0]["zdysl"].ToString());
        StringBuilder strSql1 = new StringBuilder();
        strSql1.Append("select * from rate where yslx='" + SqlValue(TextBox26.Text) + "'");
        DataSet ds1 = DbHelperSQL.Query(strSql1.ToString());
        // tjlb is read from the rate row only to be copied into the bill.
        string tjlb = ds1.Tables[0].Rows[0]["tjlb"].ToString();
        StringBuilder strSql9 = new StringBuilder();
        strSql9.Append("select * from tscssz " );
        // The first row of tscssz supplies global parameters: rkjs is the base household size, tzl
        // the per-person increment and jmysl the hardship allowance. hbjj is the shared-meter
        // surcharge, and sfxs selects how the allowance is applied.
        DataSet ds9 = DbHelperSQL.Query(strSql9.ToString());
        int rkjs = Convert.ToInt32(ds9.Tables[0].Rows[0]["rkjs"].ToString());
        decimal tzl = Convert.ToDecimal(ds9.Tables[0].Rows[0]["tzl"].ToString());
        decimal jmysl = Convert.ToDecimal(ds9.Tables[0].Rows[0]["jmysl"].ToString());
        decimal hbjj = Convert.ToDecimal(ds9.Tables[0].Rows[0]["hbjj"].ToString());
        string sfxs = ds9.Tables[0].Rows[0]["sfxs"].ToString();
        // Prices and thresholds come from the customer row when gxfl is "启用", otherwise from the
        // rate row. The first-threshold column is hightnum in the customer row and highnum in the
        // rate row.
        if (ds8.Tables[0].Rows[0]["gxfl"].ToString() == "启用")
        {
            gxfl = "启用";
            unitprice1 = Convert.ToDecimal(ds8.Tables[0].Rows[0]["unitprice1"].ToString());
            unitprice2 = Convert.ToDecimal(ds8.Tables[0].Rows[0]["unitprice2"].ToString());
            unitprice3 = Convert.ToDecimal(ds8.Tables[0].Rows[0]["unitprice3"].ToString());
            wsunitprice = Convert.ToDecimal(ds8.Tables[0].Rows[0]["wsunitprice"].ToString());
            hightnum = Convert.ToDecimal(ds8.Tables[0].Rows[0]["hightnum"].ToString());
            highnum1 = Convert.ToDecimal(ds8.Tables[0].Rows[0]["highnum1"].ToString());
            znjlx = ds8.Tables[0].Rows[0]["znjlx"].ToString();
        }
        else
        {
            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append("select * from rate where yslx='" + SqlValue(TextBox26.Text) + "'");
            DataSet ds2 = DbHelperSQL.Query(strSql2.ToString());
            gxfl = "";
            unitprice1 = Convert.ToDecimal(ds2.Tables[0].Rows[0]["unitprice1"].ToString());
            unitprice2 = Convert.ToDecimal(ds2.Tables[0].Rows[0]["unitprice2"].ToString());
            unitprice3 = Convert.ToDecimal(ds2.Tables[0].Rows[0]["unitprice3"].ToString());
            wsunitprice = Convert.ToDecimal(ds2.Tables[0].Rows[0]["wsunitprice"].ToString());
            hightnum = Convert.ToDecimal(ds2.Tables[0].Rows[0]["highnum"].ToString());
            highnum1 = Convert.ToDecimal(ds2.Tables[0].Rows[0]["highnum1"].ToString());
            znjlx = ds2.Tables[0].Rows[0]["znjlx"].ToString();
        }

        // A blank jm counts as 0. The value is only stored in the bill and is not deducted from
        // any charge here.
        if (TextBox11.Text == "") { jm = 0; } else { jm = Convert.ToDecimal(TextBox11.Text); }

        // Billed usage is the larger of the reading difference and zdysl when zdysl is positive.
        // For example, readings 120 to 125 with zdysl 8 bill 8 units.
        if (zdysl > 0)
        {
            if (zdysl > (endnum - beginnum))
            {
                ysl = zdysl;
            }
            else { ysl = endnum - beginnum; }
        }
        else
        { ysl = endnum - beginnum; }

        // hightnum is the top of tier 1 and highnum1 the top of tier 2. With 10 and 20, usage 25
        // splits 10/10/5, usage 15 splits 10/5/0, and usage 8 is all tier 1. Sewage is always
        // charged on the full usage. If jtlx matches none of the four schemes, every charge stays
        // 0.
        if (jtlx == "普通类型")
        {

            if (ysl > highnum1)
            {
                ysl1 = hightnum;
                ysl2 = highnum1 - hightnum;
                ysl3 = ysl - highnum1;
                charge1 = ysl1 * unitprice1;
                charge2 = ysl2 * unitprice2;
                charge3 = ysl3 * unitprice3;
                wsje = ysl * wsunitprice;
                charge = charge1 + charge2 + charge3;
                // Every branch divides by ysl; zero billed usage gives an average price of 0.
                pjunitprice = ysl == 0 ? 0 : charge / ysl;

            }
            else if (ysl > hightnum)
            {
                ysl1 = hightnum;
                ysl2 = ysl - hightnum;
                charge1 = ysl1 * unitprice1;
                charge2 = ysl2 * unitprice2;
                wsje = ysl * wsunitprice;
                charge = charge1 + charge2;
                pjunitprice = ysl == 0 ? 0 : charge / ysl;
            }
            else
            {
                ysl1 = ysl;
                charge1 = ysl1 * unitprice1;
                wsje = ysl * wsunitprice;
                charge = charge1;
                pjunitprice = ysl == 0 ? 0 : charge / ysl;
            }
        }

        if (jtlx == "居民生活用水合表用户")
        {
            // All usage is billed at tier 1 plus the surcharge. With unitprice1 2 and hbjj 0.5,
            // each unit costs 2.5, and the raised unitprice1 is the value stored in the bill.
            unitprice1 = unitprice1 + hbjj;
            ysl1 = ysl;
            charge1 = ysl1 * unitprice1;
            wsje = ysl * wsunitprice;
            charge = charge1;
            pjunitprice = ysl == 0 ? 0 : charge / ysl;
        }

        if (jtlx == "以人为单位的集体用户")
        {

            // The tier-1 limit scales with the number of people and the client threshold is
            // ignored. For example, rks 5 and tzl 3 give 15, so usage 20 bills 15 units at
            // unitprice1 and 5 at unitprice2. This scheme has no third tier.
            hightnum = rks * tzl;
            if (ysl > hightnum)
            {
                ysl1 = hightnum;
                ysl2 = ysl - hightnum;
                charge1 = ysl1 * unitprice1;
                charge2 = ysl2 * unitprice2;
                wsje = ysl * wsunitprice;
                charge = charge1 + charge2;
                pjunitprice = ysl == 0 ? 0 : charge / ysl;
            }
            else
            {
                ysl1 = ysl;
                charge1 = ysl1 * unitprice1;
                wsje = ysl * wsunitprice;
                charge = charge1;
                pjunitprice = ysl == 0 ? 0 : charge / ysl;
            }

        }

        if (jtlx == "以户为单位的居民用户")
        {

            // Households with more people than the base count rkjs get both thresholds raised by
            // tzl per extra person. For example, base 4, actual 6 and tzl 3 raises each
            // threshold by 6. Smaller households keep the standard thresholds.
            if (rks > rkjs)
            {
                hightnum = hightnum + (rks - rkjs) * tzl;
                highnum1 = highnum1 + (rks - rkjs) * tzl;
            }

            if (ysl > highnum1)
            {
                ysl1 = hightnum;
                ysl2 = highnum1 - hightnum;
                ysl3 = ysl - highnum1;
                charge1 = ysl1 * unitprice1;
                charge2 = ysl2 * unitprice2;
                charge3 = ysl3 * unitprice3;
                wsje = ysl * wsunitprice;
                charge = charge1 + charge2 + charge3;
                pjunitprice = ysl == 0 ? 0 : charge / ysl;
            }
            else if (ysl > hightnum)
            {
                ysl1 = hightnum;
                ysl2 = ysl - hightnum;
                charge1 = ysl1 * unitprice1;
                charge2 = ysl2 * unitprice2;
                wsje = ysl * wsunitprice;
                charge = charge1 + charge2;
                pjunitprice = ysl == 0 ? 0 : charge / ysl;
            }
            else
            {
                ysl1 = ysl;
                charge1 = ysl1 * unitprice1;
                wsje = ysl * wsunitprice;
                charge = charge1;
                pjunitprice = ysl == 0 ? 0 : charge / ysl;
            }
            // For hardship customers, up to jmysl units are free of both water and sewage price at
            // tier-1 rates.
            if (sfpk == "√")
            {
                // With sfxs "√" the bill stays whole and only the allowance value is recorded in
                // ytfy. For example, jmysl 5, usage 3, unitprice1 2 and sewage 1 give ytfy 9.
                // Otherwise ytfy stays 0 and the allowance is deducted from the charges below.
                if (sfxs == "√")
                {
                    if (ysl > jmysl)
                    {
                        ytfy = jmysl * unitprice1 + wsunitprice * jmysl;
                    }
                    else
                    {
                        ytfy = ysl * unitprice1 + wsunitprice * ysl;
                    }
                }
                else
                {
                    if (ysl > jmysl)
                    {
                        // The free amount is taken only from tier 1 and the sewage fee. For
                        // example, with jmysl 5, unitprice1 2 and sewage 1, the water charge drops
                        // by 10 and sewage by 5.
                        charge = charge - jmysl * unitprice1;
                        charge1 = charge1 - jmysl * unitprice1;
                        wsje = wsje - jmysl * wsunitprice;
                        pjunitprice = ysl == 0 ? 0 : charge / ysl;
                    }
                    else
                    {
                        // Usage within the allowance zeroes the total, tier-1, sewage and average
                        // amounts.
                        charge = 0;
                        charge1 = 0;
                        wsje = 0;
                        pjunitprice = 0;
                    }
                }
            }
        }

        // This runs after the water charge is final, because the "水费*比例" fees multiply the charge
        // as reduced by any hardship deduction. The bill row needs the qt and qtprice totals built
        // here, so this loop must come before that insert.
        StringBuilder strSql12 = new StringBuilder();
        strSql12.Append("select * from qtprice where qy='启用'");
        DataSet ds12 = DbHelperSQL.Query(strSql12.ToString());
        if (ds12.Tables[0].Rows.Count > 0)
        {
            StringBuilder strSql13 = new StringBuilder();
            #region 其它金额
            for (int i = 0; i < ds12.Tables[0].Rows.Count; i++)
            {
                // One builder serves every fee, so it is emptied before each insert.
                strSql13.Remove(0, strSql13.Length);
                strSql13.Append("insert into qtdata(");
                strSql13.Append("qrid,qaccount,qaccountname,qprice,qname,qispay,qdate,sfdd,qsyear,qsmonth");
                strSql13.Append(")");
                strSql13.Append(" values (");
                strSql13.Append("'" + SqlValue(rid) + "',");
                strSql13.Append("'" + SqlValue(TextBox5.Text) + "',");
                strSql13.Append("'" + SqlValue(TextBox6.Text) + "',");
                // "固定" adds the stored amount. "水费*比例" multiplies it by the water charge, so rate
                // 0.1 on charge 50 gives 5. "水量*比例" multiplies it by the billed usage.
                if (ds12.Tables[0].Rows[i]["qtlx"].ToString() == "固定")
                {
                    qtprice = qtprice + Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString());
                    qt = qt + "☆" + ds12.Tables[0].Rows[i]["qtname"].ToString() + ds12.Tables[0].Rows[i]["qtprice"].ToString() + "元";
                    // qtname always holds the name of the fee being inserted, because it is
                    // reassigned inside each type branch.
                    qtname = ds12.Tables[0].Rows[i]["qtname"].ToString();
                    strSql13.Append(ds12.Tables[0].Rows[i]["qtprice"].ToString() + ",");
                }
                if (ds12.Tables[0].Rows[i]["qtlx"].ToString() == "水费*比例")
                {
                    qtprice = qtprice + Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * charge;
                    qt = qt + "☆" + ds12.Tables[0].Rows[i]["qtname"].ToString() + (Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * charge).ToString() + "元";
                    qtname = ds12.Tables[0].Rows[i]["qtname"].ToString();
                    strSql13.Append((Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * charge).ToString() + ",");
                }
                if (ds12.Tables[0].Rows[i]["qtlx"].ToString() == "水量*比例")
                {
                    qtprice = qtprice + Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * ysl;
                    qt = qt + "☆" + ds12.Tables[0].Rows[i]["qtname"].ToString() + (Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * ysl).ToString() + "元";
                    qtname = ds12.Tables[0].Rows[i]["qtname"].ToString();
                    strSql13.Append((Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * ysl).ToString() + ",");
                }
                strSql13.Append("'" + SqlValue(qtname) + "',");
                // The fee is inserted with an empty paid flag and the method "托收", for the same
                // year and month as the bill.
                strSql13.Append("'',");
                strSql13.Append("'" + SqlValue(ASPxDateEdit1.Text) + "',");
                strSql13.Append("'托收',");
                strSql13.Append("'" + SqlValue(TextBox24.Text) + "',");
                strSql13.Append("'" + SqlValue(DropDownList8.Text) + "'");
                strSql13.Append(")");
                // The identity returned by the appended select is discarded.
                strSql13.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSql13.ToString());
            }
            #endregion
        }

        StringBuilder strSql11 = new StringBuilder();
        #region 抄表数据录入数据库sql语句
        // The value list must match this column list one for one and in order, so adding a column
        // needs an entry in both places. Numeric values are appended unquoted.
        strSql11.Append("insert into data(");
        strSql11.Append("rid,accountid,accountname,dsbinfoid,writedate,beginnum,endnum,syear,smonth,oper,typename,readoper,gxfl,ispay,unitprice1,unitprice2,highnum,highnum1,unitprice3,wsunitprice,rsfpk,rjtlx,ytfy,wsje,tjlb,qt,qtprice,adress,areaname,ysl1,ysl2,ysl3,ysl,sje1,sje2,sje3,sje,jm,jmbz,znjlx,pjunitprice,xcc"); ;
        strSql11.Append(")");
        strSql11.Append(" values (");
        strSql11.Append("'" + SqlValue(rid) + "',");   //rid
        strSql11.Append("'" + SqlValue(TextBox5.Text) + "',");  //accountid
        strSql11.Append("'" + SqlValue(TextBox6.Text) + "',");    //accountname
        strSql11.Append("'" + SqlValue(DropDownList5.Text) + "',");  //dsbinfoid
        strSql11.Append("'" + SqlValue(ASPxDateEdit1.Text) + "',");  //writedate
        strSql11.Append(beginnum + ",");  //beginnum
        strSql11.Append(endnum + ",");   //endnum                            
        strSql11.Append("'" + SqlValue(TextBox24.Text) + "',");   //syear
        strSql11.Append("'" + SqlValue(DropDownList8.Text) + "',");     //smonth
        // The operator is the logged-in username from session.
        strSql11.Append("'" + SqlValue(Session["username"].ToString()) + "',");  //oper
        strSql11.Append("'" + SqlValue(TextBox26.Text) + "',");  //typename
        strSql11.Append("'" + SqlValue(TextBox27.Text) + "',"); //readoper
        // gxfl is "启用" when the customer's own prices were used, otherwise empty.
        strSql11.Append("'" + gxfl + "',");  //gxfl
        strSql11.Append("'',");  //ispay 
        strSql11.Append(unitprice1 + ","); ;  //unitprice1
        strSql11.Append(unitprice2 + ",");//unitprice2
        strSql11.Append(hightnum + ",");//highnum
        strSql11.Append(highnum1 + ",");//highnum1
        strSql11.Append(unitprice3 + ",");//unitprice3
        strSql11.Append(wsunitprice + ",");//wsunitprice
        strSql11.Append("'" + SqlValue(sfpk) + "',"); //rsfpk
        strSql11.Append("'" + SqlValue(jtlx) + "',");  //rjtlx   
        strSql11.Append(ytfy + ",");  //ytfy   
        strSql11.Append(wsje + ",");  //wsje
        strSql11.Append("'" + SqlValue(tjlb) + "',");  //tjlb   
        strSql11.Append("'" + SqlValue(qt) + "',");  //qt     
        strSql11.Append(qtprice + ",");  //qtprice
        strSql11.Append("'" + SqlValue(TextBox7.Text) + "',");  //adress
        strSql11.Append("'" + SqlValue(TextBox28.Text) + "',");  //areaname
        strSql11.Append(ysl1 + ",");  //ysl1
        strSql11.Append(ysl2 + ",");  //ysl2
        strSql11.Append(ysl3 + ",");  //ysl3
        strSql11.Append(ysl + ",");  //ysl
        strSql11.Append(charge1 + ",");  //sje1
        strSql11.Append(charge2 + ",");  //sje2
        strSql11.Append(charge3 + ",");  //sje3    
        strSql11.Append(charge + ",");  //sje    
        strSql11.Append(jm + ",");  //jm   
        strSql11.Append("'" + SqlValue(TextBox10.Text) + "',");  //jmbz
        strSql11.Append("'" + SqlValue(znjlx) + "',");  //znjlx
        strSql11.Append(pjunitprice + ",");  //pjunitprice  
        strSql11.Append("'" + SqlValue(xcc) + "'");  //xcc  
        strSql11.Append(")");
        strSql11.Append(";select @@IDENTITY");
        DbHelperSQL.GetSingle(strSql11.ToString());
        #endregion
        #region 水表编号写入水表档案表中sql语句

        // Sets the meter's start reading for the next period to this end reading, and records the
        // year and month last billed. Because this runs after the inserts, a failed insert leaves
        // the meter's stored reading unchanged.
        StringBuilder strSql6 = new StringBuilder();
        strSql6.Append("update sbinfo set ");
        strSql6.Append("defaultnum=" + endnum + ",");
        strSql6.Append("ssyear='" + SqlValue(TextBox24.Text) + "',");
        strSql6.Append("ssmonth='" + SqlValue(DropDownList8.Text) + "'");
        strSql6.Append(" where sbinfoid='" + SqlValue(DropDownList5.Text) + "'");
        DbHelperSQL.ExecuteSql(strSql6.ToString());

        #endregion
    }
    #endregion
}
