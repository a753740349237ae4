/*
 * Writes one month's fixed-volume meter records for a batch of meters whose query text comes from
 * Session["wcbsql_cs"]. Page_Load checks the session, and on the first load only it runs that
 * query into ds8, which ViewState carries to the later button postback. For each ds8 row,
 * Button1_Click reads the client, sbinfo, rate and tscssz rows, then picks prices and tier
 * thresholds. It computes the billed volume and charges according to the client's jtlx, inserts
 * one qtdata row per active extra charge and one data row, and finally moves the meter's
 * defaultnum forward by ysdl. Button2_Click closes the browser window with a startup script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
/// <summary>
/// ASPxDateEdit1 supplies the date stored as writedate in data and as qdate in qtdata. Button1 runs
/// the batch and Button2 closes the window.
/// </summary>
public class module_cblr_dllr : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected Label Label38;
    protected ASPxDateEdit ASPxDateEdit1;
    protected Button Button1;
    protected Button Button2;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Used only by Page_Load to hold the session query text. Because the page object is created
    /// anew for each request, it starts empty on every request.
    /// </summary>
    public StringBuilder strSql8 = new StringBuilder();
    // The batch's meters, kept with the page between postbacks.
    public DataSet ds8
    {
        get { return (DataSet)ViewState["ds8"]; }
        set { ViewState["ds8"] = value; }
    }
    /// <summary>
    /// Row index for Button1_Click's loop. As an instance field it does not survive between
    /// requests, so its value is set again wherever it is used.
    /// </summary>
    public int i = 0;
    /// <summary>
    /// Runs on every request. The login and module check comes first, so nothing else runs for a
    /// session that fails it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        ///对Session["dl"]进行验证，即进入本页面的操作员是否经过系统的正常登陆。验证Session["module_cs"]是为了禁止
        ///操作员非法访问本模块内的其他页面。
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("pllr.aspx#") == -1)
        {
            //退出至登录页面
            Response.Redirect("~/login.aspx");
            // Keeps the rest of the method from running if the redirect does not end the request
            // itself.
            return;
        }
        // Only on the first load are the date defaulted and the batch queried. On postbacks ds8
        // comes back from ViewState, so Button1 processes the rows shown at first load, not the
        // result of a fresh query.
        if (!IsPostBack)
        {
            ASPxDateEdit1.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
            i = 0;
            strSql8.Remove(0, strSql8.Length);
            // The session value must be a full select whose rows have ysdl, sbinfoid, defaultnum,
            // useraccount, username, yslb, readoperid, address and areaid, because Button1_Click
            // reads every one of these columns.
            strSql8.Append(Session["wcbsql_cs"].ToString());
            ds8 = DbHelperSQL.Query(strSql8.ToString());
            // Makes the response expire at once, so the browser does not reuse a cached copy of
            // the page.
            this.Page.Response.Expires = 0;
        }
        // Set on every request, postbacks included.
        this.Title = "定量水表数据录入";
    }
    /// <summary>
    /// Processes every ds8 row in turn with separate statements and no transaction. If a row throws
    /// (a missing client, sbinfo, rate or tscssz row, or a non-numeric value), the loop stops
    /// there. Rows already handled keep their inserts and their advanced defaultnum.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The disabled state goes out with this postback's response.
        Button1.Enabled = false;
        //取用户信息
        StringBuilder strSql1 = new StringBuilder();
        DataSet ds1 = new DataSet();
         //取水表信息
        StringBuilder strSql2 = new StringBuilder();
        DataSet ds2 = new DataSet();
        // The builders and DataSets are created once and reused for each row. Each builder is
        // emptied with Remove(0, Length) before its text is built, so no text from the previous
        // row carries over.
        StringBuilder strSql3 = new StringBuilder();
        DataSet ds3 = new DataSet();
        StringBuilder strSql4 = new StringBuilder();
        DataSet ds4 = new DataSet();
        StringBuilder strSql5 = new StringBuilder();
        StringBuilder strSql6 = new StringBuilder();
        StringBuilder strSql7 = new StringBuilder();
        StringBuilder strSql9 = new StringBuilder();
        DataSet ds9 = new DataSet();
        StringBuilder strSql10 = new StringBuilder();
        DataSet ds10 = new DataSet();
        // An empty batch writes nothing and still shows the completion message.
        for (i = 0; i < ds8.Tables[0].Rows.Count; i++)
        {
            // All amounts start at zero for each meter, so tiers that a branch does not fill (for
            // example sl2 and sl3 in a single-tier case) are written as 0.
            Decimal sl1 = 0;
            Decimal sl2 = 0;
            Decimal sl3 = 0;
            Decimal sje1 = 0;
            Decimal sje2 = 0;
            Decimal sje3 = 0;
            Decimal sje = 0;
            Decimal wsje = 0;
            Decimal ytfy = 0;
            Decimal pjunitprice = 0;
            Decimal jm = 0;
            Decimal unitprice1 = 0;
            Decimal unitprice2 = 0;
            Decimal unitprice3 = 0;
            Decimal wsunitprice = 0;
            Decimal hightnum = 0;
            Decimal highnum1 = 0;
            // qt collects a text line for each extra charge and qtjg their total, across every
            // active qtprice row for this meter.
            string qt = "";
            string qtname = "";
            string gxfl = "";
            string znjlx = "";
            Decimal qtjg = 0;
            int jsysl = 0;
            int ysdl = System.Convert.ToInt32(ds8.Tables[0].Rows[i]["ysdl"].ToString());
            // Built by plain concatenation with no separators. The same rid is written as qrid on
            // this meter's qtdata rows and as rid on its data row, which ties them together.
            string rid = "d" + Session["syear"].ToString() + Session["smonth"].ToString() + ds8.Tables[0].Rows[i]["sbinfoid"].ToString();
            // Convert.ToInt32 on an empty or non-numeric string throws FormatException, and DBNull
            // converts to an empty string.
            int beginnum = System.Convert.ToInt32(ds8.Tables[0].Rows[i]["defaultnum"].ToString());
            // The new reading is the old one plus the fixed volume. For example, defaultnum 120
            // with ysdl 15 gives endnum 135, and 135 is saved back as defaultnum at the end of the
            // row, so the next run starts from it.
            int endnum = beginnum + ysdl;
            strSql1.Remove(0, strSql1.Length);
            // Only the first matching client row is used. No match makes Rows[0] throw
            // IndexOutOfRangeException.
            strSql1.Append("select * from client where useraccount='" + SqlStr(ds8.Tables[0].Rows[i]["useraccount"].ToString()) + "'");
            ds1 = DbHelperSQL.Query(strSql1.ToString());
            strSql2.Remove(0, strSql2.Length);
            strSql2.Append("select * from sbinfo where sbinfoid='" + SqlStr(ds8.Tables[0].Rows[i]["sbinfoid"].ToString()) + "'");
            ds2 = DbHelperSQL.Query(strSql2.ToString());
            // xcc is only copied into data. sfpk is compared with "√" for the deduction, jtlx
            // picks the charging branch and rks feeds the thresholds.
            string xcc = ds1.Tables[0].Rows[0]["xcc"].ToString();
            string rsfpk = ds1.Tables[0].Rows[0]["sfpk"].ToString();
            string rjtlx = ds1.Tables[0].Rows[0]["jtlx"].ToString();
            int rks = System.Convert.ToInt32(ds1.Tables[0].Rows[0]["rks"].ToString());
            // typename, stored in data, comes from sbinfo's yslb, while the rate lookups below key
            // on the batch row's yslb.
            string typename = ds2.Tables[0].Rows[0]["yslb"].ToString();
            int zdysl = System.Convert.ToInt32(ds2.Tables[0].Rows[0]["zdysl"].ToString());
            strSql6.Remove(0, strSql6.Length);
            strSql6.Append("select * from rate where yslx='" + SqlStr(ds8.Tables[0].Rows[i]["yslb"].ToString()) + "'");
            // Only the first rate row for this yslb is used; none found throws.
            ds9 = DbHelperSQL.Query(strSql6.ToString());
            string tjlb = ds9.Tables[0].Rows[0]["tjlb"].ToString();
            strSql10.Remove(0, strSql10.Length);
            strSql10.Append("select * from tscssz ");
            // tscssz is read as one row of shared settings for each meter. rkjs and tzl move
            // thresholds, jmysl is the deducted volume, hbjj raises unitprice1 for 合表 users and
            // sfxs chooses how the deduction is applied.
            ds10 = DbHelperSQL.Query(strSql10.ToString());
            int rkjs = System.Convert.ToInt32(ds10.Tables[0].Rows[0]["rkjs"].ToString());
            decimal tzl = System.Convert.ToDecimal(ds10.Tables[0].Rows[0]["tzl"].ToString());
            decimal jmysl = System.Convert.ToDecimal(ds10.Tables[0].Rows[0]["jmysl"].ToString());
            decimal hbjj = System.Convert.ToDecimal(ds10.Tables[0].Rows[0]["hbjj"].ToString());
            string sfxs = ds10.Tables[0].Rows[0]["sfxs"].ToString();
            // When the client's gxfl is "启用", the client's own prices and thresholds are used
            // instead of the rate table. The rate row is still read for tjlb.
            if (ds1.Tables[0].Rows[0]["gxfl"].ToString() == "启用")
            {
                gxfl = "启用";
                unitprice1 = System.Convert.ToDecimal(ds1.Tables[0].Rows[0]["unitprice1"].ToString());
                unitprice2 = System.Convert.ToDecimal(ds1.Tables[0].Rows[0]["unitprice2"].ToString());
                unitprice3 = System.Convert.ToDecimal(ds1.Tables[0].Rows[0]["unitprice3"].ToString());
                wsunitprice = System.Convert.ToDecimal(ds1.Tables[0].Rows[0]["wsunitprice"].ToString());
                hightnum = System.Convert.ToDecimal(ds1.Tables[0].Rows[0]["hightnum"].ToString());
                highnum1 = System.Convert.ToDecimal(ds1.Tables[0].Rows[0]["highnum1"].ToString());
                znjlx = ds1.Tables[0].Rows[0]["znjlx"].ToString();
            }
            else
            {
                strSql3.Remove(0, strSql3.Length);
                strSql3.Append("select * from rate where yslx='" + SqlStr(ds8.Tables[0].Rows[i]["yslb"].ToString()) + "'");
                ds3 = DbHelperSQL.Query(strSql3.ToString());
                gxfl = "";
                unitprice1 = System.Convert.ToDecimal(ds3.Tables[0].Rows[0]["unitprice1"].ToString());
                unitprice2 = System.Convert.ToDecimal(ds3.Tables[0].Rows[0]["unitprice2"].ToString());
                unitprice3 = System.Convert.ToDecimal(ds3.Tables[0].Rows[0]["unitprice3"].ToString());
                wsunitprice = System.Convert.ToDecimal(ds3.Tables[0].Rows[0]["wsunitprice"].ToString());
                hightnum = System.Convert.ToDecimal(ds3.Tables[0].Rows[0]["highnum"].ToString());
                highnum1 = System.Convert.ToDecimal(ds3.Tables[0].Rows[0]["highnum1"].ToString());
                znjlx = ds3.Tables[0].Rows[0]["znjlx"].ToString();
            }
            //计费水量，不低于最低用水量
            jm = 0;
            // A positive zdysl acts as a floor. With zdysl 10 and ysdl 6, jsysl is 10. With zdysl
            // 0 or ysdl 12, jsysl is ysdl. endnum - beginnum is always ysdl here.
            if (zdysl > 0 && zdysl > endnum - beginnum)
            {
                jsysl = zdysl;
            }
            else
            {
                jsysl = endnum - beginnum;
            }
            //阶梯计费
            if (rjtlx == "普通类型")
            {
                // The jtlx checks are separate ifs rather than else-ifs, and a jtlx matching none
                // leaves every charge at 0. Here volume up to hightnum is priced at unitprice1,
                // volume up to highnum1 at unitprice2 and the rest at unitprice3. With thresholds
                // 10 and 20, prices 2, 3 and 4, and jsysl 25, the parts are 20, 30 and 20, so sje
                // is 70 and pjunitprice is 2.8. wsje always prices the full jsysl.
                if (jsysl > highnum1)
                {
                    sl1 = hightnum;
                    sl2 = highnum1 - hightnum;
                    sl3 = jsysl - highnum1;
                    sje1 = sl1 * unitprice1;
                    sje2 = sl2 * unitprice2;
                    sje3 = sl3 * unitprice3;
                    wsje = jsysl * wsunitprice;
                    sje = sje1 + sje2 + sje3;
                }
                else if (jsysl > hightnum)
                {
                    sl1 = hightnum;
                    sl2 = jsysl - hightnum;
                    sje1 = sl1 * unitprice1;
                    sje2 = sl2 * unitprice2;
                    wsje = jsysl * wsunitprice;
                    sje = sje1 + sje2;
                }
                else
                {
                    sl1 = jsysl;
                    sje1 = sl1 * unitprice1;
                    wsje = jsysl * wsunitprice;
                    sje = sje1;
                }
                // The average price divides by jsysl; a jsysl of 0 gives an average price of 0, as in
                // every pjunitprice division below.
                pjunitprice = jsysl == 0 ? 0 : sje / jsysl;
            }
            if (rjtlx == "居民生活用水合表用户")
            {
                // The raised price is also what data stores as unitprice1. For example, 2 plus
                // hbjj 0.5 is 2.5, so jsysl 10 gives sje 25.
                unitprice1 = unitprice1 + hbjj;
                sl1 = jsysl;
                sje1 = sl1 * unitprice1;
                wsje = jsysl * wsunitprice;
                sje = sje1;
                pjunitprice = jsysl == 0 ? 0 : sje / jsysl;
            }
            if (rjtlx == "以人为单位的集体用户")
            {
                // The threshold is replaced entirely by rks times tzl, and this value is stored as
                // highnum. For example, rks 5 and tzl 3 give 15, so jsysl 20 splits into 15 at
                // unitprice1 and 5 at unitprice2. highnum1 plays no part in this branch but is
                // still written.
                hightnum = rks * tzl;
                if (jsysl > hightnum)
                {
                    sl1 = hightnum;
                    sl2 = jsysl - hightnum;
                    sje1 = sl1 * unitprice1;
                    sje2 = sl2 * unitprice2;
                    wsje = jsysl * wsunitprice;
                    sje = sje1 + sje2;
                }
                else
                {
                    sl1 = jsysl;
                    sje1 = sl1 * unitprice1;
                    wsje = jsysl * wsunitprice;
                    sje = sje1;
                }
                pjunitprice = jsysl == 0 ? 0 : sje / jsysl;
            }
            if (rjtlx == "以户为单位的居民用户")
            {
                if (rks > rkjs)
                {
                    // This block only runs when rks is above rkjs, so (rks - rkjs) is positive and
                    // both thresholds move up. For example, with rkjs 4, rks 6 and tzl 3,
                    // hightnum 10 becomes 16 and highnum1 20 becomes 26. Smaller households keep the
                    // base thresholds, which are never lowered.
                    hightnum = hightnum + (rks - rkjs) * tzl;
                    highnum1 = highnum1 + (rks - rkjs) * tzl;
                }
                // The three-tier split of 普通类型 is repeated, using the thresholds as adjusted
                // above.
                if (jsysl > highnum1)
                {
                    sl1 = hightnum;
                    sl2 = highnum1 - hightnum;
                    sl3 = jsysl - highnum1;
                    sje1 = sl1 * unitprice1;
                    sje2 = sl2 * unitprice2;
                    sje3 = sl3 * unitprice3;
                    wsje = jsysl * wsunitprice;
                    sje = sje1 + sje2 + sje3;
                }
                else if (jsysl > hightnum)
                {
                    sl1 = hightnum;
                    sl2 = jsysl - hightnum;
                    sje1 = sl1 * unitprice1;
                    sje2 = sl2 * unitprice2;
                    wsje = jsysl * wsunitprice;
                    sje = sje1 + sje2;
                }
                else
                {
                    sl1 = jsysl;
                    sje1 = sl1 * unitprice1;
                    wsje = jsysl * wsunitprice;
                    sje = sje1;
                }
                pjunitprice = jsysl == 0 ? 0 : sje / jsysl;
                //减免水量
                if (rsfpk == "√")
                {
                    // When sfxs is "√", the charges are left intact and the deduction is recorded
                    // in ytfy for min(jsysl, jmysl) at unitprice1 plus wsunitprice. For example,
                    // jmysl 5, unitprice1 2, wsunitprice 1 and jsysl 8 give ytfy 15.
                    if (sfxs == "√")
                    {
                        if (jsysl > jmysl)
                        {
                            ytfy = jmysl * unitprice1 + wsunitprice * jmysl;
                        }
                        else
                        {
                            ytfy = jsysl * unitprice1 + wsunitprice * jsysl;
                        }
                    }
                    else if (jsysl > jmysl)
                    {
                        // The deduction is taken from sje and sje1 by the same amount, so sje
                        // still equals sje1 + sje2 + sje3. With jmysl 5 at unitprice1 2, sje 70
                        // becomes 60. When jsysl is not above jmysl, the else branch zeroes the
                        // charges instead.
                        sje = sje - jmysl * unitprice1;
                        sje1 = sje1 - jmysl * unitprice1;
                        wsje = wsje - jmysl * wsunitprice;
                        pjunitprice = jsysl == 0 ? 0 : sje / jsysl;
                    }
                    else
                    {
                        sje = 0;
                        sje1 = 0;
                        wsje = 0;
                        pjunitprice = 0;
                    }
                }
            }
            //处理其他费用
            strSql4.Remove(0, strSql4.Length);
            // Runs after sje is final, so a ratio charge on 水费*比例 uses the charge after any
            // deduction. The active qtprice list is queried again for each meter.
            strSql4.Append("select * from qtprice where qy='启用'");
            ds4 = DbHelperSQL.Query(strSql4.ToString());
            if (ds4.Tables[0].Rows.Count > 0)
            {
                strSql5.Remove(0, strSql5.Length);
                for (int k = 0; k < ds4.Tables[0].Rows.Count; k++)
                {
                    strSql5.Remove(0, strSql5.Length);
                    strSql5.Append("insert into qtdata(");
                    strSql5.Append("qrid,qaccount,qaccountname,qprice,qname,qispay,qdate,sfdd,qsyear,qsmonth");
                    strSql5.Append(")");
                    strSql5.Append(" values (");
                    strSql5.Append("'" + SqlStr(rid) + "',");
                    strSql5.Append("'" + SqlStr(ds8.Tables[0].Rows[i]["useraccount"].ToString()) + "',");
                    strSql5.Append("'" + SqlStr(ds8.Tables[0].Rows[i]["username"].ToString()) + "',");
                    if (ds4.Tables[0].Rows[k]["qtlx"].ToString() == "固定")
                    {
                        // A fixed charge adds qtprice as it is. Two fixed rows, A at 5 and B at 3,
                        // leave qt as "☆A5元☆B3元" and qtjg as 8.
                        qtjg = qtjg + System.Convert.ToDecimal(ds4.Tables[0].Rows[k]["qtprice"].ToString());
                        qt = qt + "☆" + ds4.Tables[0].Rows[k]["qtname"].ToString() + ds4.Tables[0].Rows[k]["qtprice"].ToString() + "元";
                        qtname = ds4.Tables[0].Rows[k]["qtname"].ToString();
                        strSql5.Append(ds4.Tables[0].Rows[k]["qtprice"].ToString() + ",");
                    }
                    if (ds4.Tables[0].Rows[k]["qtlx"].ToString() == "水费*比例")
                    {
                        // qtprice is a multiplier on sje here. For example, 0.1 times sje 60 adds
                        // 6.
                        qtjg = qtjg + System.Convert.ToDecimal(ds4.Tables[0].Rows[k]["qtprice"].ToString()) * sje;
                        qt = qt + "☆" + ds4.Tables[0].Rows[k]["qtname"].ToString() + (System.Convert.ToDecimal(ds4.Tables[0].Rows[k]["qtprice"].ToString()) * sje).ToString() + "元";
                        qtname = ds4.Tables[0].Rows[k]["qtname"].ToString();
                        strSql5.Append((System.Convert.ToDecimal(ds4.Tables[0].Rows[k]["qtprice"].ToString()) * sje).ToString() + ",");
                    }
                    if (ds4.Tables[0].Rows[k]["qtlx"].ToString() == "水量*比例")
                    {
                        // qtprice is a multiplier on the billed volume here. For example, 0.5
                        // times jsysl 10 adds 5.
                        qtjg = qtjg + System.Convert.ToDecimal(ds4.Tables[0].Rows[k]["qtprice"].ToString()) * jsysl;
                        qt = qt + "☆" + ds4.Tables[0].Rows[k]["qtname"].ToString() + (System.Convert.ToDecimal(ds4.Tables[0].Rows[k]["qtprice"].ToString()) * jsysl).ToString() + "元";
                        qtname = ds4.Tables[0].Rows[k]["qtname"].ToString();
                        strSql5.Append((System.Convert.ToDecimal(ds4.Tables[0].Rows[k]["qtprice"].ToString()) * jsysl).ToString() + ",");

                    }
                    // qname is the current charge's name. qispay is left empty and sfdd is always
                    // '托收'.
                    strSql5.Append("'" + SqlStr(qtname) + "',");
                    strSql5.Append("'',");
                    strSql5.Append("'" + SqlStr(ASPxDateEdit1.Text) + "',");
                    strSql5.Append("'托收',");
                    strSql5.Append("'" + SqlStr(Session["syear"].ToString()) + "',");
                    strSql5.Append("'" + SqlStr(Session["smonth"].ToString()) + "'");
                    strSql5.Append(")");
                    // The appended select makes GetSingle return the identity value that the
                    // insert generated.
                    strSql5.Append(";select @@IDENTITY");
                    DbHelperSQL.GetSingle(strSql5.ToString());

                }
            }
            //写抄表数据
            strSql7.Remove(0, strSql7.Length);
            // The column list and the value list below must stay in the same order. The thresholds
            // written are the values after any branch adjustment, and areaname receives the batch
            // row's areaid.
            strSql7.Append("insert into data(");
            strSql7.Append("rid,accountid,accountname,dsbinfoid,writedate,beginnum,endnum,syear,smonth,oper,typename,readoper,gxfl,ispay,unitprice1,unitprice2,highnum,highnum1,unitprice3,wsunitprice,rsfpk,rjtlx,ytfy,wsje,tjlb,qt,qtprice,adress,areaname,ysl1,ysl2,ysl3,ysl,sje1,sje2,sje3,sje,jm,jmbz,znjlx,pjunitprice,xcc");
            strSql7.Append(")");
            strSql7.Append(" values (");
            strSql7.Append("'" + SqlStr(rid) + "',");
            strSql7.Append("'" + SqlStr(ds8.Tables[0].Rows[i]["useraccount"].ToString()) + "',");
            strSql7.Append("'" + SqlStr(ds8.Tables[0].Rows[i]["username"].ToString()) + "',");
            strSql7.Append("'" + SqlStr(ds8.Tables[0].Rows[i]["sbinfoid"].ToString()) + "',");
            strSql7.Append("'" + SqlStr(ASPxDateEdit1.Text) + "',");
            // Numeric values are appended unquoted.
            strSql7.Append(beginnum + ",");
            strSql7.Append(endnum + ",");
            strSql7.Append("'" + SqlStr(Session["syear"].ToString()) + "',");
            strSql7.Append("'" + SqlStr(Session["smonth"].ToString()) + "',");
            strSql7.Append("'" + SqlStr(Session["username"].ToString()) + "',");
            strSql7.Append("'" + SqlStr(typename) + "',");
            strSql7.Append("'" + SqlStr(ds8.Tables[0].Rows[i]["readoperid"].ToString()) + "',");
            strSql7.Append("'" + SqlStr(gxfl) + "',");
            // The ispay column is written as an empty string.
            strSql7.Append("'',");
            strSql7.Append(unitprice1 + ",");
            strSql7.Append(unitprice2 + ",");
            strSql7.Append(hightnum + ",");
            strSql7.Append(highnum1 + ",");
            strSql7.Append(unitprice3 + ",");
            strSql7.Append(wsunitprice + ",");
            strSql7.Append("'" + SqlStr(rsfpk) + "',");
            strSql7.Append("'" + SqlStr(rjtlx) + "',");
            strSql7.Append(ytfy + ",");
            strSql7.Append(wsje + ",");
            strSql7.Append("'" + SqlStr(tjlb) + "',");
            strSql7.Append("'" + SqlStr(qt) + "',");
            strSql7.Append(qtjg + ",");
            strSql7.Append("'" + SqlStr(ds8.Tables[0].Rows[i]["address"].ToString()) + "',");
            strSql7.Append("'" + SqlStr(ds8.Tables[0].Rows[i]["areaid"].ToString()) + "',");
            strSql7.Append(sl1 + ",");
            strSql7.Append(sl2 + ",");
            strSql7.Append(sl3 + ",");
            strSql7.Append(jsysl + ",");
            strSql7.Append(sje1 + ",");
            strSql7.Append(sje2 + ",");
            strSql7.Append(sje3 + ",");
            strSql7.Append(sje + ",");
            strSql7.Append(jm + ",");
            // The jmbz column is written as an empty string.
            strSql7.Append("'',");
            strSql7.Append("'" + SqlStr(znjlx) + "',");
            strSql7.Append(pjunitprice + ",");
            strSql7.Append("'" + SqlStr(xcc) + "'");            
            strSql7.Append(")");
            strSql7.Append(";select @@IDENTITY");
            DbHelperSQL.GetSingle(strSql7.ToString());
            //更新表底
            strSql9.Remove(0, strSql9.Length);
            // Runs only after both inserts succeed for this row. If either throws, the meter's
            // defaultnum is not advanced for that row.
            strSql9.Append("update sbinfo set ");
            strSql9.Append("defaultnum=" + endnum + ",");
            strSql9.Append("ssyear='" + SqlStr(Session["syear"].ToString()) + "',");
            strSql9.Append("ssmonth='" + SqlStr(Session["smonth"].ToString()) + "'");
            strSql9.Append(" where sbinfoid='" + SqlStr(ds8.Tables[0].Rows[i]["sbinfoid"].ToString()) + "'");
            DbHelperSQL.ExecuteSql(strSql9.ToString());
        }
        // Reached only when every row went through without an exception.
        Response.Write(MessageBox.Show("抄表完成!"));
    }
    /// <summary>
    /// Doubles single quotes so the value can sit inside a '...' SQL literal, and turns null into
    /// an empty string. For example, a'b becomes a''b.
    /// </summary>
    private static string SqlStr(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Registers a startup script with an empty key that closes the browser window when the
        // response loads.
        ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
    }
}
