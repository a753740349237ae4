/// <summary>统计查询: the charge reports (sfmx) and the business day reports (yybb). The
/// readings and payments are seeded in 2041, a year no other test uses, so the sums are exact.</summary>
public class ReportTests
{
    static void Reading(string rid, string month, string category, int ysl, decimal sje, decimal wsje, decimal qtprice, decimal jm, string ispay)
        => Db.Execute("insert into data (rid, syear, smonth, tjlb, ysl, sje, wsje, qtprice, jm, ispay) values (@p0, '2041', @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
            rid, month, category, ysl, sje, wsje, qtprice, jm, ispay);

    /// <summary>
    /// Counts and user settings come back from Db.Scalar as objects of varying numeric type, so
    /// they are converted to long for the equality checks.
    /// </summary>
    static long Count(string sql, params object[] values) => Convert.ToInt64(Db.Scalar(sql, values));

    [Fact]
    public void ChargeReportsAreTheSumsOfTheReadingsOfTheirPeriod()
    {
        // These are the bj values the page writes for the two report types, built from the year,
        // the month and the report type.
        string month = "2041年01月份按用水类型明细报表", year = "2041年全年按月份明细报表";
        // concat_ws joins the eight money columns so that one string comparison checks a whole
        // row; if the row is missing, Scalar gives null and Convert.ToString gives "".
        string Figures(string report, string row) => Convert.ToString(Db.Scalar(
            "select concat_ws('|', ysl, sje, wsje, qtje, jm, ysje, ssje, qjje) from srbbmx where bj=@p0 and yslx=@p1", report, row));
        // Residential January is A plus B: usage 10+20=30, charge 25+55=80, sewage 9.5+19=28.5,
        // other 2+4=6 and relief 1+0=1, so billed is 80+28.5+6-1=113.5. Only A is paid
        // (25+9.5+2-1=35.5), which leaves 78 owed.
        Reading("tjcxA", "01", "居民用水", 10, 25, 9.5m, 2, 1, "已缴");
        Reading("tjcxB", "01", "居民用水", 20, 55, 19, 4, 0, "");
        Reading("tjcxC", "01", "非居民用水", 5, 17, 6, 0, 0.5m, "已缴");
        // This is the only February reading and it is unpaid, so the year report's February row is
        // billed 17.5+6.65+1=25.15 with all of it owed.
        Reading("tjcxD", "02", "居民用水", 7, 17.5m, 6.65m, 1, 0, "");
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/tjcx/sfmx.aspx");
            // Every build posts the year 2041 and month 01, including the year report; only the
            // report type changes.
            string Build(string type) => browser.Click("Button10", ("ASPxSpinEdit2", "2041"), ("DropDownList4", "01"), ("DropDownList5", type));
            Assert.Contains("生成完毕!", Build("按用水类型统计月表"));
            Assert.Contains(month, browser.Html);
            // usage, charge, sewage, other, relief, billed (charge + sewage + other - relief), paid, owed
            Assert.Equal("30.00|80.00|28.50|6.00|1.00|113.50|35.50|78.00", Figures(month, "居民用水"));
            Assert.Equal("5.00|17.00|6.00|0.00|0.50|22.50|22.50|0.00", Figures(month, "非居民用水"));
            // A category with no readings still gets an all-zero row, which is why the month
            // report has 3 rows.
            Assert.Equal("0.00|0.00|0.00|0.00|0.00|0.00|0.00|0.00", Figures(month, "特种用水"));
            // The rebuild after B is paid replaces the month report instead of adding to it: there
            // are still 3 detail rows and one list entry, and paid now equals billed.
            Db.Execute("update data set ispay='已缴' where rid='tjcxB'");
            Build("按用水类型统计月表");
            Assert.Equal("30.00|80.00|28.50|6.00|1.00|113.50|113.50|0.00", Figures(month, "居民用水"));
            Assert.Equal(3, Count("select count(*) from srbbmx where bj=@p0", month));
            Assert.Equal(1, Count("select count(*) from srbblb where bbname=@p0", month));
            Build("按月份统计年表");
            Assert.Equal(12, Count("select count(*) from srbbmx where bj=@p0", year));
            // January in the year report adds both categories after the update: 30+5=35, 80+17=97,
            // 28.5+6=34.5, relief 1+0.5=1.5, and billed 113.5+22.5=136, all of it paid.
            Assert.Equal("35.00|97.00|34.50|6.00|1.50|136.00|136.00|0.00", Figures(year, "01月份"));
            Assert.Equal("7.00|17.50|6.65|1.00|0.00|25.15|0.00|25.15", Figures(year, "02月份"));

            // This selects the second listed report; the printed report must hold the year figures
            // (136.00 and 02月份).
            browser.PostBack("ASPxGridView1", "Select$1");
            Assert.Contains("window.showModalDialog('../../Tutorial/srbbReport.htm'", browser.Click("Button3"));
            string report = browser.Report("srbbReport");
            Assert.Contains("136.00", report);
            Assert.Contains("02月份", report);
            // Button7 stores the page size in the admin's sz16; with one report per page the list
            // then needs a Page$1 pager link.
            browser.Click("Button7", ("ASPxSpinEdit1", "1"));
            Assert.Equal(1, Count("select sz16 from `USER` where USERNAME='admin'"));
            Assert.Contains("Page$1", browser.Get("module/tjcx/sfmx.aspx"));
            // Each delete removes the selected report, so two clicks clear both reports, and after
            // that both delete and open answer with their nothing-selected messages.
            browser.Click("Button11");
            browser.Click("Button11");
            Assert.Equal(0, Count("select count(*) from srbbmx where bj in (@p0, @p1)", month, year));
            Assert.Contains("请选择要删除的报表!", browser.Click("Button11"));
            Assert.Contains("请选择要打开的报表!", browser.Click("Button3"));
        }
        finally
        {
            // The cleanup runs even after a failed assertion and also puts the admin's page size
            // back to 10.
            Db.Execute("delete from data where rid like 'tjcx%'");
            Db.Execute("delete from srbbmx where syear='2041'");
            Db.Execute("delete from srbblb where syear='2041'");
            Db.Execute("update `USER` set sz16=10 where USERNAME='admin'");
        }
    }

    [Fact]
    public void BusinessDayReportIsTheSumOfThatDaysPayments()
    {
        // The report name carries the range's end date, and Panel is the name prefix of the
        // controls inside the page control's panel.
        const string Report = "营业日报表20410305", Panel = "ASPxPageControl1$ASPxPanel1$";
        string Figures() => Convert.ToString(Db.Scalar(
            "select concat_ws('|', ysje, ywsje, yqtje, yznj, yjm, yjje, sjje, yycf, yddqt, yhj) from yybbmx where ybj=@p0 and yoper='admin'", Report));
        Reading("tjcxP1", "03", "居民用水", 12, 30, 10, 2, 1, "已缴");
        Reading("tjcxP2", "03", "居民用水", 20, 50, 15, 3, 0, "已缴");
        // Only the two payments on 2041-03-05 fall inside the range 03-01..03-05, so paid is
        // 100+20=120; the 999 on 03-06 is left out.
        foreach (var (id, day, paid) in new[] { ("tjcxpay1", "2041-03-05", 100m), ("tjcxpay2", "2041-03-05", 20m), ("tjcxpay3", "2041-03-06", 999m) })
            Db.Execute("insert into paymaster (mpayid, moper, mpaytime, sjprice) values (@p0, 'admin', @p1, @p2)", id, day, paid);
        // paydetail links each payment to its reading through oriid, and tjcxpay1 carries the 0.5
        // late fee.
        Db.Execute("insert into paydetail (payid, paytime, oriid, znj, hjje) values ('tjcxpay1', '2041-03-05', 'tjcxP1', 0.5, 41.5), ('tjcxpay2', '2041-03-05', 'tjcxP2', 0, 68)");
        // Only the 预存 row dated 03-05 counts as prepaid (50); the 结转 row and the 03-06 row do not.
        Db.Execute("insert into ycmx (yoper, ycdate, ycje, lx, bz) values ('admin', '2041-03-05', 50, '预存', 'tjcx'), ('admin', '2041-03-05', 7, '结转', 'tjcx'), ('admin', '2041-03-06', 9, '预存', 'tjcx')");
        // Only the 单独 row counts as a separate other charge (12); the 托收 row does not.
        Db.Execute("insert into qtdata (qoper, qjdate, qprice, sfdd, bz) values ('admin', '2041-03-05', 12, '单独', 'tjcx'), ('admin', '2041-03-05', 3, '托收', 'tjcx')");
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/tjcx/yybb.aspx");
            var range = new[] { (Panel + "ASPxDateEdit1", "2041-03-01"), (Panel + "ASPxDateEdit2", "2041-03-05") };
            Assert.Contains("生成完毕!", browser.Click(Panel + "Button10", range));
            Assert.Contains(Report, browser.Html);
            // water charge, sewage, other, late fee, relief, lines total, paid, prepaid, separate other charges, total (paid + prepaid + separate)
            Assert.Equal("80.00|25.00|5.00|0.50|1.00|109.50|120.00|50.00|12.00|182.00", Figures());
            // An extra prepaid 5 on the same day, with the dates still held in the page's form,
            // gives a rebuilt prepaid of 55 and a total of 187.
            Db.Execute("insert into ycmx (yoper, ycdate, ycje, lx, bz) values ('admin', '2041-03-05', 5, '预存', 'tjcx')");
            browser.Click(Panel + "Button10");
            Assert.Equal("80.00|25.00|5.00|0.50|1.00|109.50|120.00|55.00|12.00|187.00", Figures());
            Assert.Equal(1, Count("select count(*) from yybblb where bbname=@p0", Report));
            // The rebuild keeps one list entry and writes one detail row per user in USER, not
            // only for users with payments.
            Assert.Equal(Count("select count(*) from `USER`"), Count("select count(*) from yybbmx where ybj=@p0", Report));

            Assert.Contains("window.showModalDialog('../../Tutorial/yyrbbReport.htm'", browser.Click("ASPxPageControl1$Button3"));
            Assert.Contains("187.00", browser.Report("yyrbbReport"));
            Assert.Contains("window.showModalDialog('../../Tutorial/yyqjbbReport.htm'", browser.Click("ASPxPageControl1$Button2"));
            // Opening the period report saves its date range as text in the admin's cs column.
            Assert.Equal("2041-03-01 至 2041-03-05", Db.Scalar("select cs from `USER` where USERNAME='admin'"));
            Assert.Contains("187.00", browser.Report("yyqjbbReport"));
            browser.Click("ASPxPageControl1$Button7", ("ASPxPageControl1$ASPxSpinEdit1", "5"));
            Assert.Equal(5, Count("select sz15 from `USER` where USERNAME='admin'"));

            // After the delete, neither the detail rows nor the list entry remain, and the period
            // report finds nothing for its range.
            browser.Click("ASPxPageControl1$Button11");
            Assert.Equal(0, Count("select count(*) from yybbmx where ybj=@p0", Report) + Count("select count(*) from yybblb where bbname=@p0", Report));
            Assert.Contains("请选择要打开的报表!", browser.Click("ASPxPageControl1$Button3"));
            Assert.Contains("请选择要删除的报表!", browser.Click("ASPxPageControl1$Button11"));
            Assert.Contains("所选择的期间没有报表!", browser.Click("ASPxPageControl1$Button2"));
        }
        finally
        {
            Db.Execute("delete from data where rid like 'tjcx%'");
            Db.Execute("delete from paymaster where mpayid like 'tjcx%'");
            Db.Execute("delete from paydetail where payid like 'tjcx%'");
            Db.Execute("delete from ycmx where bz='tjcx'");
            Db.Execute("delete from qtdata where bz='tjcx'");
            Db.Execute("delete from yybbmx where ybj=@p0", Report);
            Db.Execute("delete from yybblb where bbname=@p0", Report);
            // Restores the admin's page size and clears the stored period text.
            Db.Execute("update `USER` set sz15=10, cs='' where USERNAME='admin'");
        }
    }
}
