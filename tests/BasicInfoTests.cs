/*
 * Browser-level tests for the basic-information pages: staff records, page-size settings, charging
 * and resident settings, parameters, rates and other fees. Each test seeds or clears its own rows
 * through Db with a "BI" marker, drives the pages as a signed-in admin, and checks both the
 * returned HTML and the stored columns. Focus locates a grid row by its cell text and posts the
 * same Select$N a click would send. Tests that change shared settings or fees put the rows back in
 * a finally block, so a failed assertion does not leak state into later runs.
 */
using System.Text.RegularExpressions;

/// <summary>基本信息: the staff pages and the parameter pages.</summary>
public class BasicInfoTests
{
    /// <summary>Focuses the grid row that shows the text, as a click on it does.</summary>
    static string Focus(Browser browser, string grid, string text)
    {
        // The pattern finds a tr whose attributes name the grid and carry Select$N, then a td
        // holding exactly the text within that same row. The (?!</tr>) guard stops the match from
        // running into the next row. For a row tagged "ASPxGridView1 ... Select$3" that contains a
        // td of BI员工甲, group 1 is "3".
        var row = Regex.Match(browser.Html, "<tr[^>]*" + grid + "[^>]*Select\\$(\\d+)[^>]*>(?:(?!</tr>).)*<td>" + Regex.Escape(text) + "</td>", RegexOptions.Singleline);
        Assert.True(row.Success, text + " not in " + grid);
        // This returns the page after the postback, and Select$3 in that example marks the fourth
        // row as focused for the buttons that act on the focused row.
        return browser.PostBack(grid, "Select$" + row.Groups[1].Value);
    }

    [Fact]
    public void StaffAreAddedFoundEditedAndDeleted()
    {
        // Rows left over from an earlier run are removed first, so the searches and counts below
        // see only this run's rows.
        Db.Execute("delete from gsryxx where name like 'BI员工%'");
        var browser = Browser.Admin();
        Assert.Contains("module/jbxx/gsryxx.aspx", browser.Html);
        browser.Get("module/jbxx/gsryxx.aspx");
        // A search that matches nothing leaves the grid empty, and the next asserts check that the
        // add and report buttons still work in that state.
        browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "BI无此人"));
        // the script's __doPostBack('Button1','') needs the postback function even with no rows
        Assert.Contains("__doPostBack = function", browser.Click("Button12"));
        Assert.Contains("gsrybj.aspx?zt=1", browser.Html);
        Assert.Contains("../../Tutorial/gsrydcReport.htm", browser.Click("Button10"));

        browser.Get("module/jbxx/gsrybj.aspx?zt=1");
        // Saving with the name empty must be refused before anything is written.
        Assert.Contains("姓名不能空!", browser.Click("Button1"));
        Assert.Contains("保存成功", browser.Click("Button1", ("TextBox5", "BI员工甲"), ("TextBox13", "110101199001011234"), ("TextBox9", "本科"),
            ("TextBox10", "13800000000"), ("TextBox8", "a@b.cn"), ("TextBox11", "人民路2号"), ("TextBox14", "营业科"), ("TextBox15", "收费员"),
            ("DropDownList1", "女"), ("ASPxMemo1", "新员工")));
        // The concat joins sex, department and remark into one string, so a single assert proves
        // that the dropdown and memo were both saved.
        Assert.Equal("女|营业科|新员工", Db.Scalar("select concat(sex, '|', bm, '|', bz) from gsryxx where name='BI员工甲'"));
        // The second staff member is inserted straight into the table, so the search can be
        // checked against more than one matching row.
        Db.Execute("insert into gsryxx (name) values ('BI员工乙')");

        browser.Get("module/jbxx/gsryxx.aspx");
        // The prefix search finds both members; narrowing to the full name of 甲 must then leave 乙
        // out.
        browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "BI员工"));
        Assert.Contains("BI员工乙", browser.Html);
        browser.Click("Button1", ("TextBox1", "BI员工甲"));
        Assert.DoesNotContain("BI员工乙", browser.Html);
        Focus(browser, "ASPxGridView1", "BI员工甲");
        // Button2 only answers with the zt=2 edit link, so the edit page has to be fetched
        // separately on the next Get.
        Assert.Contains("gsrybj.aspx?zt=2", browser.Click("Button2"));

        browser.Get("module/jbxx/gsrybj.aspx?zt=2");
        // The edit page comes up filled from the focused row, which shows here as the saved phone
        // number.
        Assert.Contains("value=\"13800000000\"", browser.Html);
        // another window opens another staff member for editing; this window still saves its own
        var other = browser.Window();
        other.Get("module/jbxx/gsryxx.aspx");
        other.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "BI员工乙"));
        Focus(other, "ASPxGridView1", "BI员工乙");
        other.Click("Button2");
        other.Get("module/jbxx/gsrybj.aspx?zt=2");
        // In edit mode an empty name is still refused.
        Assert.Contains("姓名不能空!", browser.Click("Button1", ("TextBox5", "")));
        Assert.Contains("保存成功", browser.Click("Button1", ("TextBox5", "BI员工甲"), ("TextBox10", "13900000000"), ("DropDownList1", "男")));
        // The new phone and sex are stored, and the address entered at creation survives the edit
        // because it was not changed.
        Assert.Equal("13900000000|男|人民路2号", Db.Scalar("select concat(tel, '|', sex, '|', address) from gsryxx where name='BI员工甲'"));
        // 乙 still exists under its own name, which shows that the save did not land on the member
        // the other window opened.
        Assert.Equal(1L, Db.Scalar("select count(*) from gsryxx where name='BI员工乙'"));

        browser.Get("module/jbxx/gsryxx.aspx");
        browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "BI员工"));
        Focus(browser, "ASPxGridView1", "BI员工乙");
        // Button11 deletes the focused row and returns the grid without it.
        browser.Click("Button11");
        Assert.DoesNotContain("BI员工乙", browser.Html);
        Assert.Equal(0L, Db.Scalar("select count(*) from gsryxx where name='BI员工乙'"));
        Assert.Equal(1L, Db.Scalar("select count(*) from gsryxx where name='BI员工甲'"));

        browser.Get("module/jbxx/gsrybj.aspx?zt=1");
        // A save posted after logging out must not insert the record.
        browser.ClickAfterLogOut("Button1", ("TextBox5", "BI员工丙"));
        Assert.Equal(0L, Db.Scalar("select count(*) from gsryxx where name='BI员工丙'"));
    }

    [Fact]
    public void StaffPageSizeIsSavedAndPagesTheGrid()
    {
        // A separate user is created so that its page size in sz14 can be changed without touching
        // admin.
        Db.Execute("delete from `USER` where USERNAME='bistaff'");
        Db.Execute("insert into `USER` (USERNAME, PASSWORD, ROLEID, Depart_id, Depart_name, DEPARTJB, DEPARTFL) values ('bistaff', 'b', 1, '001', '营业科', 1, 0)");
        Db.Execute("delete from gsryxx where name like 'BI分页%'");
        // Three rows sorted as BI分页0, 1 and 2 give a page size of 2 exactly one overflow row.
        for (int i = 0; i < 3; i++)
            Db.Execute("insert into gsryxx (name) values (@p0)", "BI分页" + i);
        var browser = Browser.Admin("bistaff", "b");
        browser.Get("module/jbxx/gsryxx.aspx");
        // Button7 stores the spin value as this user's page size.
        browser.Click("Button7", ("ASPxSpinEdit1", "2"));
        Assert.Equal(2, Convert.ToInt32(Db.Scalar("select sz14 from `USER` where USERNAME='bistaff'")));
        browser.Get("module/jbxx/gsryxx.aspx");
        // Reloading the page shows the stored size, so the value is read back and not only held
        // for the postback.
        Assert.Contains("value=\"2\"", browser.Html);
        browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "BI分页"));
        Assert.Contains("BI分页1", browser.Html);
        // With two rows per page, BI分页2 falls off the first page; Page$1 is the zero-based second
        // page, where it must appear.
        Assert.DoesNotContain("BI分页2", browser.Html);
        Assert.Contains("BI分页2", browser.PostBack("ASPxGridView1", "Page$1"));
    }

    [Fact]
    public void ChargingAndResidentSettingsAreSaved()
    {
        // The current settings are captured in column order, and the finally block writes them
        // back through @p0 to @p10 in that same order.
        var tscssz = Db.Scalar("select concat_ws('|', sfdy, sftd, sfyl, zdye, znjbl, znjts, sfxs, rkjs, tzl, jmysl, hbjj) from tscssz").ToString().Split('|');
        var param = Db.Scalar("select concat_ws('|', DepName, ServiceTel, Address, ggxx) from ParamInfo").ToString().Split('|');
        try
        {
            var browser = Browser.Admin();
            Assert.Contains("module/jbxx/cssz.aspx", browser.Html);
            browser.Get("module/jbxx/cssz.aspx");
            Assert.Contains("value=\"" + param[0] + "\"", browser.Html);
            // An empty late-fee field must block the save of the whole charging group.
            Assert.Contains("参数不能为空!", browser.Click("Button7", ("TextBox11", "")));
            // A null value leaves CheckBox1 out of the post, as an unchecked box would be, so sfdy
            // is expected as 0 and the two checked boxes as 1.
            Assert.Contains("保存成功!", browser.Click("Button7", ("CheckBox1", null), ("CheckBox2", "on"), ("CheckBox3", "on"),
                ("TextBox11", "5"), ("TextBox12", "0.005"), ("TextBox13", "15"),
                ("TextBox1", "BI水务"), ("TextBox18", "12345"), ("TextBox19", "BI路"), ("TextBox20", "BI公告")));
            // The stored text follows the column scales: 5 comes back as 5.00 and 0.005 as 0.0050.
            Assert.Equal("0|1|1|5.00|0.0050|15", Db.Scalar("select concat_ws('|', sfdy, sftd, sfyl, zdye, znjbl, znjts) from tscssz"));
            Assert.Equal("BI水务|12345|BI路|BI公告", Db.Scalar("select concat_ws('|', DepName, ServiceTel, Address, ggxx) from ParamInfo"));

            Assert.Contains("参数不能为空!", browser.Click("Button16", ("TextBox14", "")));
            Assert.Contains("保存成功!", browser.Click("Button16", ("CheckBox4", "on"), ("TextBox14", "3"), ("TextBox15", "2.5"), ("TextBox16", "6"), ("TextBox17", "0.3")));
            // The resident group stores a checked CheckBox4 as √, and the decimals as 2.50, 6.00
            // and 0.30.
            Assert.Equal("√|3|2.50|6.00|0.30", Db.Scalar("select concat_ws('|', sfxs, rkjs, tzl, jmysl, hbjj) from tscssz"));
            Assert.Contains("保存成功!", browser.Click("Button16", ("CheckBox4", null)));
            // Unchecking the box stores an empty string rather than 0.
            Assert.Equal("", Db.Scalar("select sfxs from tscssz"));

            // Button2 and Button17 only answer with the demo-version message; no effect on the
            // data is checked.
            Assert.Contains("演示版功能限制!", browser.Click("Button2"));
            Assert.Contains("演示版功能限制!", browser.Click("Button17"));
        }
        finally
        {
            // The arrays from the snapshot are passed whole as the parameter values, one element
            // per @p placeholder.
            Db.Execute("update tscssz set sfdy=@p0, sftd=@p1, sfyl=@p2, zdye=@p3, znjbl=@p4, znjts=@p5, sfxs=@p6, rkjs=@p7, tzl=@p8, jmysl=@p9, hbjj=@p10", tscssz);
            Db.Execute("update ParamInfo set DepName=@p0, ServiceTel=@p1, Address=@p2, ggxx=@p3", param);
        }
    }

    [Fact]
    public void ParametersAndRatesAreDeletedWhenFocused()
    {
        Db.Execute("delete from cssz where cslb='BI类别'");
        Db.Execute("delete from rate where yslx='BI用水'");
        Db.Execute("insert into cssz (cslb, csmc) values ('BI类别', 'BI参数')");
        Db.Execute("insert into rate (yslx, tjlb) values ('BI用水', 'BI统计')");
        var browser = Browser.Admin();
        browser.Get("module/jbxx/cssz.aspx");
        // With no row focused, the delete buttons of both grids and the two edit buttons must
        // refuse with a message.
        Assert.Contains("请选择要删除的记录!", browser.Click("Button4"));
        Assert.Contains("请选择要删除的记录!", browser.Click("Button19"));
        Assert.Contains("没有可修改的记录!", browser.Click("Button18"));
        Assert.Contains("没有可修改的记录!", browser.Click("Button21"));

        // Deleting the focused parameter removes it from both the page and the table.
        Focus(browser, "ASPxGridView1", "BI参数");
        browser.Click("Button4");
        Assert.DoesNotContain("BI参数", browser.Html);
        Assert.Equal(0L, Db.Scalar("select count(*) from cssz where cslb='BI类别'"));

        Focus(browser, "ASPxGridView2", "BI用水");
        Assert.Contains("ratebj.aspx?zt=2", browser.Click("Button18"));
        browser.Get("module/jbxx/ratebj.aspx?zt=2");
        // On the rate edit page, Button1 is checked only to return that page again with its
        // Button2 control.
        Assert.Contains("name=\"Button2\"", browser.Click("Button1"));
        browser.Get("module/jbxx/cssz.aspx");
        // No row is focused again here: the rate focused before the edit page is still the one
        // deleted after cssz.aspx is reloaded.
        browser.Click("Button19");
        Assert.DoesNotContain("BI用水", browser.Html);
        Assert.Equal(0L, Db.Scalar("select count(*) from rate where yslx='BI用水'"));
    }

    [Fact]
    public void OtherFeesAreAddedEditedAndDeleted()
    {
        // A fee with this name left from a failed run would set off the duplicate-name message on
        // the first save.
        Db.Execute("delete from qtprice where qtname='BI排污费'");
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/jbxx/cssz.aspx");
            Assert.Contains("qtpricebj.aspx?zt=1", browser.Click("Button20"));
            browser.Get("module/jbxx/qtpricebj.aspx?zt=1");
            // With only a name filled in, the save is refused until every field has a value.
            Assert.Contains("所有项目不能空!", browser.Click("Button1", ("TextBox25", "BI排污费")));
            Assert.Contains("保存成功", browser.Click("Button1", ("TextBox25", "BI排污费"), ("TextBox29", "0.5"), ("DropDownList2", "水费*比例"), ("DropDownList3", "停用")));
            // The price is stored with four decimals, so 0.5 comes back as 0.5000.
            Assert.Equal("0.5000|水费*比例|停用", Db.Scalar("select concat_ws('|', qtprice, qtlx, qy) from qtprice where qtname='BI排污费'"));
            browser.Get("module/jbxx/qtpricebj.aspx?zt=1");
            // The add page refuses a second fee with the same name.
            Assert.Contains("该其它费用名称已经存在，不能重复!", browser.Click("Button1", ("TextBox25", "BI排污费"), ("TextBox29", "1")));

            browser.Get("module/jbxx/cssz.aspx");
            // The fee grid ASPxGridView3 is searched through Focus only after this Button23
            // postback.
            browser.PostBack("Button23", "");
            Focus(browser, "ASPxGridView3", "BI排污费");
            Assert.Contains("qtpricebj.aspx?zt=2", browser.Click("Button21"));
            browser.Get("module/jbxx/qtpricebj.aspx?zt=2");
            Assert.Contains("<option selected=\"selected\" value=\"水费*比例\">", browser.Html);
            // another window opens another fee for editing; this window still saves its own
            Db.Execute("insert into qtprice (qtname, qtprice, qtlx, qy) values ('BI检测费', 2, '固定', '启用')");
            var other = browser.Window();
            other.Get("module/jbxx/cssz.aspx");
            other.PostBack("Button23", "");
            Focus(other, "ASPxGridView3", "BI检测费");
            other.Click("Button21");
            other.Get("module/jbxx/qtpricebj.aspx?zt=2");
            // With the name box left out of the post and the price empty, the edit save is
            // refused.
            Assert.Contains("所有项目不能空!", browser.Click("Button1", ("TextBox25", null), ("TextBox29", "")));
            // the disabled name box is not posted, as in a browser
            Assert.Contains("保存成功", browser.Click("Button1", ("TextBox25", null), ("TextBox29", "0.8"), ("DropDownList2", "水量*比例"), ("DropDownList3", "启用")));
            Assert.Equal("0.8000|水量*比例|启用", Db.Scalar("select concat_ws('|', qtprice, qtlx, qy) from qtprice where qtname='BI排污费'"));
            // The fee that the other window opened keeps its values, so the edit landed on this
            // window's fee.
            Assert.Equal("2.0000|固定|启用", Db.Scalar("select concat_ws('|', qtprice, qtlx, qy) from qtprice where qtname='BI检测费'"));
            Db.Execute("delete from qtprice where qtname='BI检测费'");

            browser.Get("module/jbxx/cssz.aspx");
            browser.PostBack("Button23", "");
            Focus(browser, "ASPxGridView3", "BI排污费");
            // Button22 deletes the focused fee.
            browser.Click("Button22");
            Assert.DoesNotContain("BI排污费", browser.Html);
            Assert.Equal(0L, Db.Scalar("select count(*) from qtprice where qtname='BI排污费'"));

            browser.Get("module/jbxx/qtpricebj.aspx?zt=1");
            // After logging out, the add page must not insert the fee again.
            browser.ClickAfterLogOut("Button1", ("TextBox25", "BI排污费"), ("TextBox29", "0.5"));
            Assert.Equal(0L, Db.Scalar("select count(*) from qtprice where qtname='BI排污费'"));
        }
        finally
        {
            // Both fees are removed even when an assertion fails part way through.
            Db.Execute("delete from qtprice where qtname in ('BI排污费', 'BI检测费')");
        }
    }
}
