/// <summary>Meter readings and the charges they compute: cblr, cblrbj, pllr, pllrbj, dllr.</summary>
public class ReadingTests
{
    // A rate of thresholds 10 and 20, prices 2, 3, 4 and sewage 1; the seeded tscssz row gives
    // rkjs 4, tzl 3, jmysl 5, hbjj 0.2 and sfxs ''.
    static void Rate(string yslx) => Db.Execute("insert into rate (yslx, tjlb, highnum, unitprice1, highnum1, unitprice2, unitprice3, wsunitprice, znjlx) values (@p0, '居民用水', 10, 2, 20, 3, 4, 1, '水费X天数X比例')", yslx);

    /// <summary>
    /// Every test client gets the same address, area and reader. rks, the number of people,
    /// defaults to 4.
    /// </summary>
    static void Client(string account, string jtlx, int rks = 4, string sfpk = "") => Db.Execute("insert into client (useraccount, username, address, areaid, readoperid, jtlx, rks, sfpk) values (@p0, @p1, '人民路', '一区', '张三', @p2, @p3, @p4)", account, "户" + account, jtlx, rks, sfpk);

    /// <summary>
    /// defaultnum 100 is the meter's start reading, so an end reading of 125 uses 25 units. zdysl
    /// is a minimum quantity and ysdl a fixed quantity.
    /// </summary>
    static void Meter(string account, string yslx, string status = "正常", int zdysl = 0, int ysdl = 0) => Db.Execute("insert into sbinfo (sbinfoid, suseraccount, yslb, status, defaultnum, zdysl, ysdl) values (@p0, @p1, @p2, @p3, 100, @p4, @p5)", account + "M", account, yslx, status, zdysl, ysdl);

    static void Fee(string name, decimal price, string type) => Db.Execute("insert into qtprice (qtname, qtprice, qtlx, qy) values (@p0, @p1, @p2, '启用')", name, price, type);

    /// <summary>
    /// Every delete matches prefix + "%", which also covers meter ids such as CBA1M, rate names
    /// such as CBA类 and fee names such as CBB固定.
    /// </summary>
    static void Cleanup(string prefix)
    {
        foreach (var sql in new[] { "delete from data where accountid like @p0", "delete from qtdata where qaccount like @p0", "delete from sbinfo where sbinfoid like @p0",
            "delete from client where useraccount like @p0", "delete from rate where yslx like @p0", "delete from qtprice where qtname like @p0" })
            Db.Execute(sql, prefix + "%");
    }

    /// <summary>
    /// rids for May 2030 are "d203005" plus the meter id, for example d203005CBA1M.
    /// </summary>
    static decimal Data(string column, string rid) => Convert.ToDecimal(Db.Scalar("select " + column + " from data where rid=@p0", rid));

    /// <summary>
    /// Count is also used for defaultnum, which it returns as a long.
    /// </summary>
    static long Count(string sql, params object[] values) => Convert.ToInt64(Db.Scalar(sql, values));

    /// <summary>cblrbj.aspx?zt=1: find the account's meter, then save an end reading for 2030-05.</summary>
    static string Read(Browser browser, string account, string end)
    {
        // Button3 looks up the meter and Button1 saves. The start reading comes from the meter's
        // current defaultnum.
        browser.Get("module/cblr/cblrbj.aspx?zt=1");
        browser.Click("Button3", ("TextBox25", account));
        // The page after saving is returned, so callers can check its refusal messages.
        return browser.Click("Button1", ("TextBox23", end), ("TextBox24", "2030"), ("DropDownList8", "05"));
    }

    [Fact]
    public void SingleReadingChargesEachTierTypeTheMinimumAndTheReduction()
    {
        Cleanup("CBA");
        try
        {
            Rate("CBA类");
            // Every case uses 25 units unless its end reading says otherwise. Sewage is 25 * 1 =
            // 25. CBA3 pays 12 * 2 + 13 * 3 = 63, and CBA5's minimum gives 5 * 2 = 10 with sewage
            // 5.
            var cases = new (string Account, string Jtlx, int Rks, string Sfpk, int Zdysl, string End, decimal Sje, decimal Wsje)[]
            {
                ("CBA1", "普通类型", 4, "", 0, "125", 70, 25),               // 10*2 + 10*3 + 5*4
                ("CBA2", "居民生活用水合表用户", 4, "", 0, "125", 55, 25),   // 25 * (2 + 0.2)
                ("CBA3", "以人为单位的集体用户", 4, "", 0, "125", 63, 25),   // 4*3 = 12 units at 2, 13 at 3
                ("CBA4", "以户为单位的居民用户", 6, "", 0, "125", 59, 25),   // thresholds 16 and 26: 16*2 + 9*3
                ("CBA5", "普通类型", 4, "", 5, "103", 10, 5),                // minimum 5 billed for 3
                ("CBA6", "以户为单位的居民用户", 4, "√", 0, "125", 60, 20),  // 5 free units: 70 - 5*2, 25 - 5*1
                ("CBA8", "普通类型", 4, "", 0, "100", 0, 0),                 // nothing used
                ("CBA9", "以户为单位的居民用户", 4, "", 0, "100", 0, 0),
                ("CBAA", "居民生活用水合表用户", 4, "", 0, "100", 0, 0),
            };
            foreach (var c in cases)
            {
                Client(c.Account, c.Jtlx, c.Rks, c.Sfpk);
                Meter(c.Account, "CBA类", zdysl: c.Zdysl);
            }
            Client("CBA7", "普通类型");
            // CBA7 uses its own prices 1, 2 and 3 at thresholds 10 and 20 in place of the rate's.
            Db.Execute("update client set gxfl='启用', unitprice1=1, hightnum=10, unitprice2=2, highnum1=20, unitprice3=3 where useraccount='CBA7'");
            Meter("CBA7", "CBA类");

            var browser = Browser.Admin();
            Assert.Contains("module/cblr/cblr.aspx", browser.Html);
            browser.Get("module/cblr/cblr.aspx");
            Assert.Contains("cblrbj.aspx?zt=1", browser.Click("Button2"));
            browser.Get("module/cblr/cblrbj.aspx?zt=1");
            // The lookup shows the rate's first price for CBA1, and CBA7's own first price with
            // its label.
            Assert.Contains("第一级单价：2.00元", browser.Click("Button3", ("TextBox25", "CBA1")));
            Assert.Contains("个性费率 第一级单价：1.00元", browser.Click("Button3", ("TextBox25", "CBA7")));
            foreach (var c in cases)
            {
                Read(browser, c.Account, c.End);
                Assert.Equal(c.Sje, Data("sje", "d203005" + c.Account + "M"));
                Assert.Equal(c.Wsje, Data("wsje", "d203005" + c.Account + "M"));
            }
            // CBA1's 25 units are split into tiers of 10, 10 and 5.
            Assert.Equal("10.00 10.00 5.00", Db.Scalar("select concat_ws(' ', ysl1, ysl2, ysl3) from data where rid='d203005CBA1M'"));
            Assert.Equal(26m, Data("highnum1", "d203005CBA4M"));
            Assert.Equal(5m, Data("ysl", "d203005CBA5M"));
            Read(browser, "CBA7", "125");
            Assert.Equal(45m, Data("sje", "d203005CBA7M"));  // own prices: 10*1 + 10*2 + 5*3
            // Saving a reading moves the meter's defaultnum to the end reading, so the next
            // reading starts at 125.
            Assert.Equal(125L, Count("select defaultnum from sbinfo where sbinfoid='CBA1M'"));
        }
        finally { Cleanup("CBA"); }
    }

    [Fact]
    public void OtherFeesOfEachTypeAndTheRefusals()
    {
        Cleanup("CBB");
        try
        {
            Rate("CBB类");
            Client("CBB1", "普通类型");
            Meter("CBB1", "CBB类");
            Fee("CBB固定", 5, "固定");
            Fee("CBB水费", 0.1m, "水费*比例");
            Fee("CBB水量", 0.5m, "水量*比例");
            var browser = Browser.Admin();
            browser.Get("module/cblr/cblrbj.aspx?zt=1");
            // An account with no client or meter gets this refusal on lookup.
            Assert.Contains("该用户不存在或未挂水表或水表状态为定量及停用!", browser.Click("Button3", ("TextBox25", "CBBX")));
            Assert.Contains("☆CBB固定☆CBB水费☆CBB水量", browser.Click("Button3", ("TextBox25", "CBB1")));
            Assert.Contains("水表编号，起始数，终止数不能空!", browser.Click("Button1", ("TextBox23", "")));
            // 99 is below the start reading of 100, so it is refused before anything is saved.
            Assert.Contains("终止数不能小于起始数!", browser.Click("Button1", ("TextBox23", "99")));
            Read(browser, "CBB1", "125");
            // The fixed fee is 5. The water-fee share is 70 * 0.1 = 7, and the quantity share is
            // 25 * 0.5 = 12.5. Together they give data.qtprice 24.5.
            foreach (var (name, price) in new[] { ("CBB固定", 5m), ("CBB水费", 7m), ("CBB水量", 12.5m) })
                Assert.Equal(price, Convert.ToDecimal(Db.Scalar("select qprice from qtdata where qrid='d203005CBB1M' and qname=@p0 and sfdd='托收'", name)));
            Assert.Equal(24.5m, Data("qtprice", "d203005CBB1M"));
            // A second reading for the same meter and month is refused, and the one row stays.
            Assert.Contains("该水表本月份数据已经存在不能重复录入!", Read(browser, "CBB1", "130"));
            Assert.Equal(1L, Count("select count(*) from data where rid='d203005CBB1M'"));
        }
        finally { Cleanup("CBB"); }
    }

    [Fact]
    public void EditingAFocusedReadingReplacesItsRows()
    {
        Cleanup("CBC");
        try
        {
            Rate("CBC类");
            Client("CBC1", "普通类型");
            Meter("CBC1", "CBC类");
            Fee("CBC固定", 5, "固定");
            var browser = Browser.Admin();
            // 10 units at 2 give 20.
            Read(browser, "CBC1", "110");
            Assert.Equal(20m, Data("sje", "d203005CBC1M"));
            browser.Get("module/cblr/cblr.aspx");
            Assert.Contains("d203005CBC1M", browser.Click("Button1", ("TextBox1", "2030"), ("DropDownList1", "05")));
            // Select$0 focuses the found reading, and Button3 opens it for editing at zt=2, which
            // shows the saved 110.
            browser.PostBack("ASPxGridView1", "Select$0");
            Assert.Contains("cblrbj.aspx?zt=2", browser.Click("Button3"));
            Assert.Contains("value=\"110\"", browser.Get("module/cblr/cblrbj.aspx?zt=2"));
            // a reduction that is no number stops the recalculation: the reading and its fee stay
            Assert.NotNull(Record.Exception(() => browser.Click("Button1", ("TextBox23", "125"), ("TextBox11", "五元"))));
            Assert.Equal(20m, Data("sje", "d203005CBC1M"));
            Assert.Equal(1L, Count("select count(*) from qtdata where qrid='d203005CBC1M'"));
            browser.Get("module/cblr/cblrbj.aspx?zt=2");
            // another window opens another reading for editing; this window still saves its own
            Client("CBC2", "普通类型");
            Meter("CBC2", "CBC类");
            // CBC2's reading of 105 uses 5 units at 2, giving 10.
            Read(browser.Window(), "CBC2", "105");
            var other = browser.Window();
            other.Get("module/cblr/cblr.aspx");
            other.Click("Button1", ("TextBox1", "2030"), ("DropDownList1", "05"));
            // Select$1 focuses the second row of the month, CBC2's reading.
            other.PostBack("ASPxGridView1", "Select$1");
            other.Click("Button3");
            Assert.Contains("value=\"105\"", other.Get("module/cblr/cblrbj.aspx?zt=2"));
            // The edit to 125 replaces CBC1's reading and fee rows: one data row with sje 70 and
            // one fee row. CBC2 keeps 10.
            Assert.Contains("window.close()", browser.Click("Button1", ("TextBox23", "125")));
            Assert.Equal(1L, Count("select count(*) from data where rid='d203005CBC1M'"));
            Assert.Equal(70m, Data("sje", "d203005CBC1M"));
            Assert.Equal(1L, Count("select count(*) from qtdata where qrid='d203005CBC1M'"));
            Assert.Equal(10m, Data("sje", "d203005CBC2M"));

            // An edit posted after logging out leaves CBC2 at 10.
            other.ClickAfterLogOut("Button1", ("TextBox23", "130"));
            Assert.Equal(10m, Data("sje", "d203005CBC2M"));
        }
        finally { Cleanup("CBC"); }
    }

    [Fact]
    public void BatchReadingSavesOrSkipsEachQueuedMeter()
    {
        Cleanup("CBD");
        try
        {
            Rate("CBD类");
            // CBD4's meter is 定量, so it never enters the batch queue.
            foreach (var account in new[] { "CBD1", "CBD2", "CBD3", "CBD4", "CBD5" })
            {
                Client(account, "普通类型");
                Meter(account, "CBD类", account == "CBD4" ? "定量" : "正常");
            }
            var browser = Browser.Admin();
            browser.Get("module/cblr/pllr.aspx");
            Assert.Contains("pllrbj.aspx?zt=1", browser.Click("Button1", ("TextBox1", "2032"), ("DropDownList1", "06")));
            // The queue shows CBD1M first. Saving 125 moves on to CBD2M, Button5 skips to CBD3M,
            // saving 110 moves on to CBD5M (CBD4 is skipped), and 100 finishes the batch.
            Assert.Contains(">CBD1M<", browser.Get("module/cblr/pllrbj.aspx?zt=1"));
            Assert.Contains(">CBD2M<", browser.Click("Button1", ("TextBox23", "125")));
            Assert.Contains(">CBD3M<", browser.Click("Button5"));
            Assert.Contains(">CBD5M<", browser.Click("Button1", ("TextBox23", "110")));
            Assert.Contains("批量录入完毕!", browser.Click("Button1", ("TextBox23", "100")));
            // CBD1 is billed 70, CBD3 10 units at 2, and CBD5 nothing. Skipped CBD2 and unqueued
            // CBD4 get no rows.
            Assert.Equal(70m, Data("sje", "d203206CBD1M"));
            Assert.Equal(20m, Data("sje", "d203206CBD3M"));
            Assert.Equal(0m, Data("sje", "d203206CBD5M"));
            Assert.Equal(0L, Count("select count(*) from data where accountid in ('CBD2', 'CBD4')"));

            browser.Get("module/cblr/pllrbj.aspx?zt=1");
            // A save posted after logging out leaves CBD1 at 70.
            browser.ClickAfterLogOut("Button1", ("TextBox23", "130"));
            Assert.Equal(70m, Data("sje", "d203206CBD1M"));
        }
        finally { Cleanup("CBD"); }
    }

    [Fact]
    public void FixedQuantityReadingBillsEveryFixedMeter()
    {
        Cleanup("CBE");
        try
        {
            Rate("CBE类");
            Client("CBE1", "普通类型");
            // Only 定量 meters are billed by the fixed-quantity run. CBE2 has a ysdl of 25 but its
            // status is 正常.
            Meter("CBE1", "CBE类", "定量", ysdl: 25);
            Client("CBE2", "普通类型");
            Meter("CBE2", "CBE类", "正常", ysdl: 25);
            var browser = Browser.Admin();
            browser.Get("module/cblr/pllr.aspx");
            Assert.Contains("dllr.aspx", browser.Click("Button2", ("TextBox1", "2033"), ("DropDownList1", "07")));
            browser.Get("module/cblr/dllr.aspx");
            // a fixed meter of no quantity is added, and another operator opens the batch for another month
            Client("CBE3", "普通类型");
            Meter("CBE3", "CBE类", "定量");
            var operator2 = Browser.Admin();
            operator2.Get("module/cblr/pllr.aspx");
            operator2.Click("Button2", ("TextBox1", "2034"), ("DropDownList1", "08"));
            operator2.Get("module/cblr/dllr.aspx");
            // CBE1 is billed its 25 fixed units for 2033-07: the end reading becomes 100 + 25 =
            // 125, sje is 70, and defaultnum moves to 125. CBE3, added after the page opened, gets
            // no row in this run.
            Assert.Contains("抄表完成!", browser.Click("Button1"));
            Assert.Equal(125m, Data("endnum", "d203307CBE1M"));
            Assert.Equal(70m, Data("sje", "d203307CBE1M"));
            Assert.Equal(125L, Count("select defaultnum from sbinfo where sbinfoid='CBE1M'"));
            Assert.Equal(0L, Count("select count(*) from data where accountid in ('CBE2', 'CBE3')"));
            Assert.Contains("抄表完成!", operator2.Click("Button1"));
            Assert.Equal(0m, Data("sje", "d203408CBE3M"));

            operator2.Get("module/cblr/dllr.aspx");
            // A run posted after logging out adds no third row for CBE1.
            operator2.ClickAfterLogOut("Button1");
            Assert.Equal(2L, Count("select count(*) from data where accountid='CBE1'"));
        }
        finally { Cleanup("CBE"); }
    }
}
