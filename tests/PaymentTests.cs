/// <summary>缴费管理: payments, batch payments, notices, receipts, other income and prepayments.
/// tscssz as seeded: late fee after 30 days at 0.003 a day, minimum balance 0, receipts printed.</summary>
public class PaymentTests
{
    static readonly string Year = DateTime.Now.ToString("yyyy");

    /// <summary>A customer, meter account+"M", unpaid readings of this year (month, water fee, sewage fee, days since read,
    /// late fee kind), each with other fees of 2.00: a 托收 fee account+"费"+month.</summary>
    static void Seed(string account, decimal balance, string gxfl, params (string Month, decimal Sje, decimal Wsje, int Days, string Kind)[] readings)
    {
        // ycf is the customer's stored balance, which payments draw from and add change to. gxfl
        // is stored as given; the notice test filters on it.
        Db.Execute("insert into client (useraccount, username, ycf, gxfl) values (@p0, @p1, @p2, @p3)", account, account + "户", balance, gxfl);
        Db.Execute("insert into sbinfo (sbinfoid, suseraccount) values (@p0, @p1)", account + "M", account);
        foreach (var r in readings)
        {
            // For account JFA1 and month 01 the rid is "d", the year, "01JFA1M". Payment ids and
            // fee rows are tied to readings through it.
            string rid = "d" + Year + r.Month + account + "M";
            Db.Execute("insert into data (rid, accountid, accountname, dsbinfoid, writedate, syear, smonth, sje, wsje, qtprice, znjlx) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, 2, @p9)",
                rid, account, account + "户", account + "M", DateTime.Now.AddDays(-r.Days).ToString("yyyy-MM-dd"), Year, r.Month, r.Sje, r.Wsje, r.Kind);
            Db.Execute("insert into qtdata (qrid, qaccount, qaccountname, qprice, qname, sfdd) values (@p0, @p1, @p2, 2, @p3, '托收')", rid, account, account + "户", account + "费" + r.Month);
        }
    }

    /// <summary>
    /// Rows are deleted children first. paydetail rows are found through data rids, so they must go
    /// before data. Each pattern is prefix + "%", so "JFA" also removes JFA1.
    /// </summary>
    static void Clean(string prefix)
    {
        foreach (var sql in new[] {
            "delete from paydetail where oriid in (select rid from data where accountid like @p0)", "delete from paymaster where accountid like @p0",
            "delete from ycmx where user_id like @p0", "delete from qtdata where qaccount like @p0 or qaccountname like @p0",
            "delete from data where accountid like @p0", "delete from sbinfo where suseraccount like @p0", "delete from client where useraccount like @p0" })
            Db.Execute(sql, prefix + "%");
    }

    static decimal Number(string sql, params object[] values) => Convert.ToDecimal(Db.Scalar(sql, values));

    [Fact]
    public void PaymentChargesLateFeesKeepsTheChangeAndAVoidRestoresIt()
    {
        // Leftovers from an aborted run would change the counts, so the prefix is cleaned before
        // seeding.
        Clean("JFA");
        // late fees: (100+20+2)*40*0.003 = 14.64 on all fees, 50*40*0.003 = 6.00 on the water fee, none within 30 days
        Seed("JFA1", 0, "", ("01", 100, 20, 40, "费用X天数X比例"), ("02", 50, 10, 40, "水费X天数X比例"), ("03", 10, 0, 10, "费用X天数X比例"));
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/jfgl/ckjf.aspx");
            // RadioButton1 together with TextBox1 searches by account, and the result must list
            // the seeded customer.
            Assert.Contains("JFA1户", browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "JFA1")));
            Assert.Contains("showModalDialog('jfjm.aspx?zt=1'", browser.Click("Button8"));
            browser.Get("module/jfgl/jfjm.aspx?zt=1");
            // Reading 01 costs 100 + 20 + 2 = 122, plus the 14.64 late fee, giving 136.64. Reading
            // 02 costs 50 + 10 + 2 = 62, plus 6.00, giving 68.00.
            Assert.Contains("<td>14.64</td><td>0.00</td><td>136.64</td>", browser.Html);
            Assert.Contains("<td>6.00</td><td>0.00</td><td>68.00</td>", browser.Html);
            // Reading 03 adds 10 + 2 = 12 with no late fee, so the total is 136.64 + 68.00 + 12 =
            // 216.64. TextBox8 shows the same amount in Chinese capital numerals.
            Assert.Equal("216.64", browser.Form()["TextBox29"]);
            Assert.Equal("贰佰壹拾陆元陆角肆分", browser.Form()["TextBox8"]);
            Assert.Contains("实收金额不能空!", browser.Click("Button1", ("TextBox23", "")));
            Assert.Contains("累计余额低于设定的最低余额值!", browser.Click("Button1", ("TextBox23", "200")));
            Assert.Equal(3, Number("select count(*) from data where accountid='JFA1' and ispay=''"));
            // Paying 250 leaves 250 - 216.64 = 33.36 as change, which becomes the balance. The
            // later checks tie every paid row to this one pay id.
            Assert.Contains("showModalDialog('../../Tutorial/ckjfPrint.htm'", browser.Click("Button1", ("TextBox23", "250")));
            string payid = (string)Db.Scalar("select mpayid from paymaster where accountid='JFA1'");
            Assert.Equal(33.36m, Number("select ycf from client where useraccount='JFA1'"));
            Assert.Equal(3, Number("select count(*) from data where jid=@p0 and ispay='已缴'", payid));
            Assert.Equal(3, Number("select count(*) from qtdata where qaccount='JFA1' and qispay='已缴'"));
            Assert.Equal(250m, Number("select sjprice from paymaster where mpayid=@p0 and payprice=216.64 and dx='贰佰壹拾陆元陆角肆分'", payid));
            // The late fees recorded in paydetail add up to 14.64 + 6.00 = 20.64.
            Assert.Equal(20.64m, Number("select sum(znj) from paydetail where payid=@p0", payid));
            Assert.Equal(33.36m, Number("select ycje from ycmx where lastpayid=@p0 and lx='结转' and bcye=33.36", payid));

            browser.Get("module/jfgl/fpbdzf.aspx");
            Assert.Contains(payid, browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "JFA1")));
            // Select$0 focuses the first grid row, which the print and void buttons that follow
            // act on.
            browser.PostBack("ASPxGridView1", "Select$0");
            Assert.Contains("Tutorial/fpbdPrintone.htm'", browser.Click("Button3"));
            // With CheckBox4 on, Button3 uses the fpbdPrintonet template instead of fpbdPrintone.
            Assert.Contains("fpbdPrintonet.htm", browser.Click("Button3", ("CheckBox4", "on")));
            Assert.Contains("fpbdPrintmany.htm", browser.Click("Button11", ("CheckBox4", null)));
            Assert.Contains("fpbddcReport.htm", browser.Click("Button10"));
            Assert.Contains("请按实收金额退款给用户!", browser.Click("Button2"));
            Assert.Equal(0m, Number("select ycf from client where useraccount='JFA1'"));
            Assert.Equal(3, Number("select count(*) from data where accountid='JFA1' and ispay='' and jid=''"));
            Assert.Equal(3, Number("select count(*) from qtdata where qaccount='JFA1' and qispay='' and qjdate is null"));
            Assert.Equal(0, Number("select (select count(*) from paymaster where mpayid=@p0) + (select count(*) from paydetail where payid=@p0)"
                + " + (select count(*) from ycmx where lastpayid=@p0)", payid));

            // A second session that searches but selects no row is refused both printing and
            // voiding.
            var other = Browser.Admin();
            other.Get("module/jfgl/fpbdzf.aspx");
            other.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "JFA1"));
            Assert.Contains("请选择要打印的票据数据!", other.Click("Button3"));
            Assert.Contains("请选择要作废的票据!", other.Click("Button2"));
        }
        finally
        {
            Clean("JFA");
        }
    }

    [Fact]
    public void PaymentByTypedAccountPrintsByTheFlagsAndRefusesUnknownAccounts()
    {
        Clean("JFB");
        // JFB1 has a balance of 5, a month 01 reading of 10 + 2 = 12 and a month 02 reading of 20
        // + 2 = 22, neither late. JFB2 has a single reading.
        Seed("JFB1", 5, "", ("01", 10, 0, 0, ""), ("02", 20, 0, 0, ""));
        Seed("JFB2", 0, "", ("01", 10, 0, 0, ""));
        // Both print flags are saved as "sfyl,sftd" so the finally block can split and restore
        // them.
        var flags = (string)Db.Scalar("select concat(sfyl, ',', sftd) from tscssz");
        Db.Execute("update tscssz set sfyl='1', sftd='1'");
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/jfgl/ckjf.aspx");
            // The search finds nothing, so Button8 has no user to pay. Button9 opens the zt=2
            // page, where the account is typed in.
            browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "JFB-none"));
            Assert.Contains("请选择要缴费的用户！", browser.Click("Button8"));
            Assert.Contains("showModalDialog('jfjm.aspx?zt=2'", browser.Click("Button9"));
            browser.Get("module/jfgl/jfjm.aspx?zt=2");
            Assert.Contains("请输入用户账号!", browser.Click("Button3"));
            Assert.Contains("该用户不欠费或不存在!", browser.Click("Button3", ("TextBox25", "JFB-none")));
            // Only month 01 is chosen, so the amount due is 12.00.
            browser.Click("Button3", ("TextBox25", "JFB1"), ("DropDownList9", "01"));
            Assert.Equal("12.00", browser.Form()["TextBox29"]);
            // another cashier looks up another account before this one pays
            var cashier = Browser.Admin();
            cashier.Get("module/jfgl/jfjm.aspx?zt=2");
            cashier.Click("Button3", ("TextBox25", "JFB2"));
            Assert.Contains("<script>dyt();</script>", browser.Click("Button1", ("TextBox23", "10")));
            Assert.Contains("function dyt()", browser.Html);
            Assert.Equal(3m, Number("select ycf from client where useraccount='JFB1'"));
            // The pay id ends with the account it was made for.
            Assert.EndsWith("JFB1", (string)Db.Scalar("select mpayid from paymaster where accountid='JFB1'"));
            // Only the month 02 reading is left unpaid, so the amount due is 22.00.
            browser.Click("Button3", ("TextBox25", "JFB1"), ("DropDownList9", "全部"));
            Assert.Equal("22.00", browser.Form()["TextBox29"]);
            // the balance is topped up elsewhere after the lookup: the change of 19 - 22 is taken from the new balance
            Db.Execute("update client set ycf=ycf+7 where useraccount='JFB1'");
            // With ASPxCheckBox2 given null, the page emits dy() instead of dyt(). The balance
            // goes from 3 + 7 = 10 to 10 - 3 = 7.
            Assert.Contains("<script>dy();</script>", browser.Click("Button1", ("TextBox23", "19"), ("ASPxCheckBox2", null)));
            Assert.Equal(7m, Number("select ycf from client where useraccount='JFB1'"));
            Assert.Equal(0, Number("select count(*) from data where accountid='JFB1' and ispay=''"));

            browser.Click("Button3", ("TextBox25", "JFB2"));
            // A payment posted after logging out leaves JFB2's reading unpaid.
            browser.ClickAfterLogOut("Button1", ("TextBox23", "10"));
            Assert.Equal(1, Number("select count(*) from data where accountid='JFB2' and ispay=''"));
        }
        finally
        {
            Db.Execute("update tscssz set sfyl=@p0, sftd=@p1", flags.Split(',')[0], flags.Split(',')[1]);
            Clean("JFB");
        }
    }

    [Fact]
    public void BatchPaymentPaysListedReadingsOrFromBalancesAndShowsTheirFees()
    {
        Clean("JFC");
        // JFC1 has a balance of 0 and readings of 122 and 12 with no late fee. JFC2 has a balance
        // of 500 and one reading of 122 that is 40 days old, giving a late fee of 14.64.
        Seed("JFC1", 0, "", ("01", 100, 20, 0, ""), ("02", 10, 0, 0, ""));
        Seed("JFC2", 500, "", ("01", 100, 20, 40, "费用X天数X比例"));
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/jfgl/pljf.aspx");
            browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "JFC"));
            Assert.Contains("JFC1费", browser.Html);
            // Select$2 focuses the third listed row. The fee panel then shows JFC2's fee and no
            // JFC1 fee.
            Assert.Contains("JFC2费01", browser.PostBack("ASPxGridView1", "Select$2"));
            Assert.DoesNotContain("JFC1费", browser.Html);
            Assert.Contains("生成完毕!", browser.Click("Button3"));
            // only JFC2 has the balance: 500 - (122 + 14.64)
            Assert.Equal(363.36m, Number("select ycf from client where useraccount='JFC2'"));
            Assert.Equal(2, Number("select count(*) from data where accountid='JFC1' and ispay=''"));
            // The balance payment's id is "jq", the year, the month and the meter id. sjprice is 0
            // because no cash was handed over.
            Assert.Equal(136.64m, Number("select payprice from paymaster where mpayid=@p0 and sjprice=0", "jq" + Year + "01JFC2M"));
            // Button2 pays the remaining listed readings. JFC1 receives 122 + 12 = 134, and three
            // fee rows end up paid: two for JFC1 and one for JFC2.
            Assert.Contains("生成完毕!", browser.Click("Button2"));
            Assert.Equal(0, Number("select count(*) from data where accountid like 'JFC%' and ispay=''"));
            Assert.Equal(3, Number("select count(*) from qtdata where qaccount like 'JFC%' and qispay='已缴'"));
            Assert.Equal(134m, Number("select sum(sjprice) from paymaster where accountid='JFC1'"));
            Assert.Contains("pljfdcReport.htm", browser.Click("Button10"));
            // Button7 stores the two spin values in admin's sz6 and kd1, so their sum is 5 + 900 =
            // 905. The finally block writes 10 and 1000 back.
            browser.Click("Button7", ("ASPxSpinEdit1", "5"), ("ASPxSpinEdit2", "900"));
            Assert.Equal(905m, Number("select sz6 + kd1 from `USER` where USERNAME='admin'"));
        }
        finally
        {
            Db.Execute("update `USER` set sz6=10, kd1=1000 where USERNAME='admin'");
            Clean("JFC");
        }
    }

    [Fact]
    public void NoticesPrintTheFocusedOrAllListedReadings()
    {
        Clean("JFD");
        Seed("JFD1", 0, "启用", ("01", 10, 0, 0, ""));
        Seed("JFD2", 0, "", ("01", 10, 0, 0, ""));
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/jfgl/dyjftzd.aspx");
            // A search that finds nothing leaves no notice to print, so Button2 is refused.
            Assert.Contains("请选择要打印的通知单数据!", browser.Click("Button2", ("cx", "RadioButton1"), ("TextBox1", "JFD-none")));
            browser.Click("Button1", ("TextBox1", "JFD"), ("CheckBox4", "on"));
            Assert.DoesNotContain("JFD2户", browser.Html);
            Assert.Contains("JFD1费01", browser.Html);
            Assert.Contains("Tutorial/cjtzdPrintone.htm'", browser.Click("Button2"));
            // CheckBox6 picks the t templates. It stays on for the first Button3 click (manyt),
            // and null then gives the plain many template.
            Assert.Contains("cjtzdPrintonet.htm", browser.Click("Button2", ("CheckBox6", "on")));
            Assert.Contains("cjtzdPrintmanyt.htm", browser.Click("Button3"));
            Assert.Contains("cjtzdPrintmany.htm", browser.Click("Button3", ("CheckBox6", null)));
            Assert.Contains("pljfdcReport.htm", browser.Click("Button10"));
            browser.Click("Button7", ("ASPxSpinEdit1", "7"), ("ASPxSpinEdit2", "800"));
            Assert.Equal(807m, Number("select sz11 + kd3 from `USER` where USERNAME='admin'"));
        }
        finally
        {
            Db.Execute("update `USER` set sz11=10, kd3=1000 where USERNAME='admin'");
            Clean("JFD");
        }
    }

    [Fact]
    public void OtherIncomeIsRecordedPrintedAndDeleted()
    {
        // Other-income rows carry no account, so cleanup goes by payer-name prefix. The inserted
        // fee type of 5 fills the dropdown.
        Db.Execute("delete from qtdata where qaccountname like 'JFE%'");
        Db.Execute("insert into qtprice (qtname, qtprice, qtlx, qy) values ('JFE工本费', 5, '固定', '')");
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/jfgl/qtsr.aspx");
            Assert.Contains("showModalDialog('qtsrbj.aspx?zt=1'", browser.Click("Button2"));
            browser.Get("module/jfgl/qtsrbj.aspx?zt=1");
            // The payer name is checked before the amount, so the second click sets a name to
            // reach the zero-amount refusal.
            Assert.Contains("请输入缴费人名称!", browser.Click("Button1", ("TextBox23", "8")));
            Assert.Contains("缴费金额不能空或0!", browser.Click("Button1", ("TextBox25", "JFE张"), ("TextBox23", "0")));
            // The typed 8.5 is what gets stored, not the fee type's price of 5. The row is marked
            // '单独' and records admin as operator.
            browser.Click("Button1", ("TextBox25", "JFE张"), ("DropDownList1", "JFE工本费"), ("TextBox23", "8.5"), ("TextBox26", "补卡"));
            Assert.Equal(8.5m, Number("select qprice from qtdata where qaccountname='JFE张' and qname='JFE工本费' and sfdd='单独' and bz='补卡' and qoper='admin'"));

            browser.Get("module/jfgl/qtsr.aspx");
            Assert.Contains("JFE张", browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "JFE"), ("CheckBox1", "on"), ("DropDownList1", "JFE工本费")));
            Assert.Contains("Tutorial/qtfyPrint.htm'", browser.Click("Button3"));
            Assert.Contains("qtsrdcReport.htm", browser.Click("Button10"));
            // Button11 deletes the listed row. A second click finds nothing left to delete and is
            // refused.
            Assert.DoesNotContain("JFE张", browser.Click("Button11"));
            Assert.Equal(0, Number("select count(*) from qtdata where qaccountname='JFE张'"));
            Assert.Contains("请选择要删除的记录！", browser.Click("Button11"));

            browser.Get("module/jfgl/qtsrbj.aspx?zt=1");
            // A save posted after logging out stores no row.
            browser.ClickAfterLogOut("Button1", ("TextBox25", "JFE张"), ("DropDownList1", "JFE工本费"), ("TextBox23", "8.5"));
            Assert.Equal(0, Number("select count(*) from qtdata where qaccountname='JFE张'"));
        }
        finally
        {
            Db.Execute("delete from qtdata where qaccountname like 'JFE%'");
            Db.Execute("delete from qtprice where qtname='JFE工本费'");
        }
    }

    [Fact]
    public void PrepaymentAddsToTheBalanceWithARecord()
    {
        Clean("JFF");
        // Seed is called with no readings, so JFF1 gets only a customer and a meter, with a
        // balance of 3.
        Seed("JFF1", 3, "");
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/jfgl/ycsf.aspx");
            Assert.Contains("请选择要打印的记录！", browser.Click("Button3", ("cx", "RadioButton1"), ("TextBox1", "JFF")));
            Assert.Contains("showModalDialog('ycfcz.aspx?zt=1'", browser.Click("Button2"));
            browser.Get("module/jfgl/ycfcz.aspx?zt=1");
            Assert.Contains("该用户不存在!", browser.Click("Button3", ("TextBox25", "JFF-none")));
            browser.Click("Button3", ("TextBox25", "JFF1"));
            Assert.Equal("JFF1户", browser.Form()["TextBox5"]);
            Assert.Contains("预存金额不能空或0!", browser.Click("Button1", ("TextBox23", "0")));
            // A top-up of 100 takes the balance from 3 to 103, and ycmx records both values as
            // scye and bcye.
            browser.Click("Button1", ("TextBox23", "100"), ("TextBox26", "现金"));
            Assert.Equal(103m, Number("select ycf from client where useraccount='JFF1'"));
            Assert.Equal(100m, Number("select ycje from ycmx where user_id='JFF1' and lx='预存' and scye=3 and bcye=103 and yoper='admin'"));
            // the balance is topped up elsewhere after the lookup: this top-up adds to the new balance
            browser.Click("Button3", ("TextBox25", "JFF1"));
            Db.Execute("update client set ycf=ycf+10 where useraccount='JFF1'");
            browser.Click("Button1", ("TextBox23", "1"));
            // The top-up of 1 lands on the balance already raised elsewhere: 103 + 10 + 1 = 114.
            Assert.Equal(114m, Number("select ycf from client where useraccount='JFF1'"));

            browser.Get("module/jfgl/ycsf.aspx");
            Assert.Contains("JFF1户", browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "JFF"), ("CheckBox1", "on"), ("DropDownList1", "预存")));
            Assert.Contains("Tutorial/ycfPrint.htm'", browser.Click("Button3"));
            Assert.Contains("ycsfdcReport.htm", browser.Click("Button10"));

            browser.Get("module/jfgl/ycfcz.aspx?zt=1");
            // After logging out, the lookup no longer shows the customer's name.
            Assert.DoesNotContain("JFF1户", browser.ClickAfterLogOut("Button3", ("TextBox25", "JFF1")));
        }
        finally
        {
            Clean("JFF");
        }
    }
}
