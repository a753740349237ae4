/*
 * Browser-level tests for the customer-file pages: customer search and paging, adding, editing and
 * deleting customers and their meters, picture upload, reports, batch changes and upkeep records.
 * Each test takes an account prefix of its own, seeds rows through the Client and Meter helpers,
 * and calls Clean both before and in finally, so runs stay independent. Customers opens khzl.aspx
 * and filters on a prefix, either in a new admin session or in a given browser, so a test can list
 * again in the same session. Buttons inside the tab control are addressed with the Tab prefix,
 * since their posted names carry it.
 */
using System.Text.RegularExpressions;

/// <summary>用户档案: customers, meters, pictures, batch changes and upkeep records.</summary>
public class CustomerTests
{
    /// <summary>khzl's tab pages are a naming container: their controls post under this prefix.</summary>
    const string Tab = "ASPxPageControl1$";

    /// <summary>
    /// This inserts a customer with a fixed meter reader 张三, book 001 and one resident; tel and
    /// address default to empty strings, not NULL.
    /// </summary>
    static void Client(string account, string name, string area, string tel = "", string address = "")
        => Db.Execute("insert into client (useraccount, username, areaid, readoperid, cbh, tel, address, rks) values (@p0, @p1, @p2, '张三', '001', @p3, @p4, 1)",
            account, name, area, tel, address);

    /// <summary>
    /// Each seeded meter is 正常, with a fixed install date.
    /// </summary>
    static void Meter(string id, string account)
        => Db.Execute("insert into sbinfo (sbinfoid, suseraccount, status, jdrq) values (@p0, @p1, '正常', '2024-01-01')", id, account);

    /// <summary>
    /// Meters and upkeep records are removed along with the customers of the prefix.
    /// </summary>
    static void Clean(string prefix)
    {
        Db.Execute("delete from sbinfo where suseraccount like @p0", prefix + "%");
        Db.Execute("delete from whbg where wuseraccount like @p0", prefix + "%");
        Db.Execute("delete from client where useraccount like @p0", prefix + "%");
        // The tests change admin's page sizes in sz2 to sz5, so these are put back to 10 for the
        // next run.
        Db.Execute("update `USER` set sz2=10, sz3=10, sz4=10, sz5=10 where USERNAME='admin'");
    }

    /// <summary>khzl listing the customers whose account holds the prefix.</summary>
    static Browser Customers(string prefix, Browser browser = null)
    {
        // When no browser is passed, a new admin session is started.
        browser ??= Browser.Admin();
        browser.Get("module/yhda/khzl.aspx");
        browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", prefix));
        return browser;
    }

    [Fact]
    public void CustomerListIsFilteredPagedAndSwitchedToTheMeters()
    {
        Clean("KHL");
        Client("KHL1", "甲一", "一区", "5550001", "东街1号");
        Client("KHL2", "乙二", "二区", "5550002", "西街2号");
        Meter("KHLM1", "KHL2");
        try
        {
            var browser = Browser.Admin();
            // Each of the three customer pages must be linked from the admin's start page.
            foreach (var page in new[] { "khzl", "plxg", "whbg" })
                Assert.Contains("module/yhda/" + page + ".aspx", browser.Html);
            // The area dropdown on the unfiltered page lists 二区 from the seeded data.
            Assert.Contains("<option value=\"二区\">", browser.Get("module/yhda/khzl.aspx"));
            Assert.Contains("KHL1", browser.Html);
            // The account prefix combined with the area filter leaves only KHL2.
            browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "KHL"), ("CheckBox1", "on"), ("DropDownList1", "二区"));
            Assert.Contains("KHL2", browser.Html);
            Assert.DoesNotContain("KHL1", browser.Html);
            foreach (var (radio, box, text) in new[] { ("RadioButton2", "TextBox2", "甲一"), ("RadioButton3", "TextBox3", "5550001"), ("RadioButton4", "TextBox4", "东街") })
            {
                // Each other search mode matches on part of one field, the address by 东街 alone.
                // CheckBox1 is left out of the post to drop the area filter, so only the field
                // test separates the two customers.
                browser.Click("Button1", ("cx", radio), (box, text), ("CheckBox1", null));
                Assert.Contains("KHL1", browser.Html);
                Assert.DoesNotContain("KHL2", browser.Html);
            }

            browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "KHL"));
            // Setting the page size to 1 stores it in sz2 and pages the two matches, so the first
            // page shows KHL1 alone.
            browser.Click("Button7", ("ASPxSpinEdit1", "1"));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select sz2 from `USER` where USERNAME='admin'")));
            Assert.Contains("[1]", browser.Html);
            Assert.DoesNotContain("KHL2", browser.Html);
            // Page$1 is the second page, where KHL2 appears.
            Assert.Contains("KHL2", browser.PostBack(Tab + "ASPxGridView1", "Page$1"));

            // Button9 switches the tab to the meters of the customer shown, which after the paging
            // is KHL2 with meter KHLM1.
            browser.Click(Tab + "Button9");
            Assert.Matches("<legend>\\s*水表信息\\s*</legend>", browser.Html);
            Assert.Contains("KHLM1", browser.Html);
            Meter("KHLM2", "KHL2");
            // Button15 reloads the meter list, so a meter inserted directly in the table shows up.
            Assert.Contains("KHLM2", browser.Click(Tab + "Button15"));
            browser.Click(Tab + "Button14");
            Assert.Matches("<legend>\\s*客户资料\\s*</legend>", browser.Html);
            Assert.DoesNotContain("KHLM1", browser.Html);

            // With a search that matches nothing, switching to meters is refused with 请选择用户!.
            browser.Click("Button1", ("TextBox1", "KHLNONE"));
            Assert.Contains("请选择用户!", browser.Click(Tab + "Button9"));
        }
        finally
        {
            Clean("KHL");
        }
    }

    [Fact]
    public void CustomerIsAddedEditedAndDeletedWithItsMetersAndRecords()
    {
        Clean("KHC");
        try
        {
            var browser = Customers("KHC");
            // The add button only returns the zt=1 link to the edit page, which is then fetched.
            Assert.Contains("khzlbj.aspx?zt=1", browser.Click(Tab + "Button2"));
            Assert.Contains("居民生活用水", browser.Get("module/yhda/khzlbj.aspx?zt=1"));
            Assert.Contains("保存成功", browser.Click("Button1", ("TextBox5", "KHC1"), ("TextBox6", "丙三"), ("TextBox7", "4"), ("TextBox9", "南街3号"),
                ("DropDownList4", "工商业用水"), ("DropDownList5", "三区"), ("DropDownList9", "以户为单位的居民用户"), ("CheckBox4", "on"),
                ("TextBox12", "2.8"), ("ASPxDateEdit1", "2024-03-05"), ("DropDownList8", "水费X天数X比例")));
            // A checked CheckBox4 is stored as 启用 in gxfl. The expected string also pins 2.80 in
            // unitprice1 and the date part of jhrq.
            Assert.Equal("丙三|4|南街3号|工商业用水|三区|以户为单位的居民用户|启用|2.80|2024-03-05|水费X天数X比例",
                Db.Scalar("select concat_ws('|', username, rks, address, typeid, areaid, jtlx, gxfl, unitprice1, date(jhrq), znjlx) from client where useraccount='KHC1'"));
            // Posting the same form again is refused as a duplicate account.
            Assert.Contains("该用户账号已经存在，不能重复!", browser.Click("Button1"));
            // The add form refuses an empty resident count.
            Assert.Contains("用户账号、人口数不能空!", browser.Click("Button1", ("TextBox5", "KHC2"), ("TextBox7", "")));

            // Select$0 focuses the first listed customer, which is KHC1, because KHC2 is inserted
            // only after this point.
            Customers("KHC", browser).PostBack(Tab + "ASPxGridView1", "Select$0");
            Assert.Contains("khzlbj.aspx?zt=2", browser.Click(Tab + "Button3"));
            browser.Get("module/yhda/khzlbj.aspx?zt=2");
            Assert.Contains("value=\"2024-03-05\"", browser.Html);
            Assert.Contains("<option selected=\"selected\" value=\"以户为单位的居民用户\">", browser.Html);
            // another window opens another customer for editing; this window still saves its own customer
            Client("KHC2", "丁四", "一区", address: "西街5号");
            var other = Customers("KHC", browser.Window());
            // Select$1 is KHC2, the second listed customer.
            other.PostBack(Tab + "ASPxGridView1", "Select$1");
            other.Click(Tab + "Button3");
            Assert.Contains("西街5号", other.Get("module/yhda/khzlbj.aspx?zt=2"));
            // Leaving out the account box and CheckBox4 saves a new address and an empty gxfl for
            // this window's customer.
            Assert.Contains("保存成功", browser.Click("Button1", ("TextBox5", null), ("TextBox9", "北街4号"), ("CheckBox4", null)));
            Assert.Equal("北街4号|工商业用水|", Db.Scalar("select concat_ws('|', address, typeid, gxfl) from client where useraccount='KHC1'"));
            // The customer that the other window opened keeps its address.
            Assert.Equal("西街5号", Db.Scalar("select address from client where useraccount='KHC2'"));
            // In edit mode the message names only the resident count.
            Assert.Contains("人口数不能空!", browser.Click("Button1", ("TextBox7", "")));

            Meter("KHCM1", "KHC1");
            Db.Execute("insert into whbg (wuseraccount, sy, sj) values ('KHC1', '换表', '2024-01-01')");
            // Button4 deletes the focused customer. The query passes one argument that all three
            // @p0 references use, and its 0|0|0 shows that the meter and the upkeep record were
            // deleted too.
            Customers("KHC", browser).Click(Tab + "Button4");
            Assert.Equal("0|0|0", Db.Scalar("select concat_ws('|', (select count(*) from client where useraccount=@p0), (select count(*) from sbinfo where suseraccount=@p0), (select count(*) from whbg where wuseraccount=@p0))", "KHC1"));

            browser.Get("module/yhda/khzlbj.aspx?zt=1");
            // After logging out, the add page must not insert a customer.
            browser.ClickAfterLogOut("Button1", ("TextBox5", "KHC3"), ("TextBox7", "2"));
            Assert.Null(Db.Scalar("select 1 from client where useraccount='KHC3'"));
        }
        finally
        {
            Clean("KHC");
        }
    }

    [Fact]
    public void MeterIsAddedEditedAndDeletedForTheFocusedCustomer()
    {
        Clean("KHM");
        Client("KHM1", "丁四", "一区");
        try
        {
            var browser = Customers("KHM");
            browser.Click(Tab + "Button9");
            // Button11 is pressed only after Button9 has switched the tab to meters.
            Assert.Contains("sbinfobj.aspx?zt=1", browser.Click(Tab + "Button11"));
            Assert.Contains("居民生活用水", browser.Get("module/yhda/sbinfobj.aspx?zt=1"));
            // The new meter is attached to KHM1, the customer focused in the list, not to an
            // account typed in the form.
            Assert.Contains("保存成功", browser.Click("Button1", ("TextBox5", "KHMS1"), ("TextBox6", "宁波水表"), ("DropDownList4", "工商业用水"),
                ("DropDownList6", "定量"), ("DropDownList7", "20"), ("TextBox22", "8"), ("ASPxDateEdit1", "2024-02-01")));
            Assert.Equal("KHM1|宁波水表|工商业用水|定量|20|8|2024-02-01",
                Db.Scalar("select concat_ws('|', suseraccount, cj, yslb, status, sbkjid, ysdl, jdrq) from sbinfo where sbinfoid='KHMS1'"));
            // Posting the same meter id again is refused; the message speaks of a user number.
            Assert.Contains("该用户编号已经存在，不能重复!", browser.Click("Button1"));
            // An empty id in TextBox5 is refused as well.
            Assert.Contains("用户账号不能空!", browser.Click("Button1", ("TextBox5", "")));

            Customers("KHM", browser).Click(Tab + "Button9");
            browser.PostBack(Tab + "ASPxGridView2", "Select$0");
            Assert.Contains("sbinfobj.aspx?zt=2", browser.Click(Tab + "Button12"));
            Assert.Contains("value=\"宁波水表\"", browser.Get("module/yhda/sbinfobj.aspx?zt=2"));
            // another window opens a meter that has no date for editing; this window still saves its own meter
            Db.Execute("insert into sbinfo (sbinfoid, suseraccount, cj) values ('KHMS2', 'KHM1', '旧表')");
            var other = Customers("KHM", browser.Window());
            other.Click(Tab + "Button9");
            other.PostBack(Tab + "ASPxGridView2", "Select$1");
            other.Click(Tab + "Button12");
            Assert.Contains("value=\"旧表\"", other.Get("module/yhda/sbinfobj.aspx?zt=2"));
            // The status dropdown is not overridden, and the assert expects it to stay 定量.
            Assert.Contains("保存成功", browser.Click("Button1", ("TextBox5", null), ("DropDownList5", "户外"), ("TextBox11", "9999")));
            Assert.Equal("户外|9999|定量", Db.Scalar("select concat_ws('|', sbwz, zdlc, status) from sbinfo where sbinfoid='KHMS1'"));
            // The other window's meter keeps its empty location and date.
            Assert.Equal("旧表||", Db.Scalar("select concat_ws('|', cj, sbwz, jdrq) from sbinfo where sbinfoid='KHMS2'"));
            Db.Execute("delete from sbinfo where sbinfoid='KHMS2'");

            Customers("KHM", browser).Click(Tab + "Button9");
            // Without a new Select, Button13 deletes the meter that is listed and focused.
            Assert.DoesNotContain("KHMS1", browser.Click(Tab + "Button13"));
            Assert.Null(Db.Scalar("select 1 from sbinfo where sbinfoid='KHMS1'"));
            // With no meter left, a second delete gives the selection message.
            Assert.Contains("请选择要删除的记录!", browser.Click(Tab + "Button13"));

            browser.Get("module/yhda/sbinfobj.aspx?zt=1");
            // After logging out, the meter is not added.
            browser.ClickAfterLogOut("Button1", ("TextBox5", "KHMS3"));
            Assert.Null(Db.Scalar("select 1 from sbinfo where sbinfoid='KHMS3'"));
        }
        finally
        {
            Clean("KHM");
        }
    }

    [Fact]
    public void PictureIsUploadedForTheFocusedCustomer()
    {
        Clean("KHP");
        Client("KHP1", "戊五", "一区");
        // The file is expected under the web project's picture folder, four levels up from the
        // test output, named after the account.
        string file = Path.Combine(AppContext.BaseDirectory, "../../../../Web/picture/KHP1.png");
        try
        {
            var browser = Customers("KHP");
            Assert.Contains("dlgwt.aspx?zt=1", browser.Click(Tab + "Button5"));
            Assert.Contains("multipart/form-data", browser.Get("module/yhda/dlgwt.aspx?zt=1"));
            // An empty file name, a non-image name and eight bytes named photo.png are posted in
            // turn. Only the last one is accepted.
            Assert.Contains("尚未选择文件!", browser.Upload("Button1", "FileUpload1", "", []));
            Assert.Contains("选择的文件必须是图像文件!", browser.Upload("Button1", "FileUpload1", "note.txt", "text"u8.ToArray()));
            Assert.Contains("上传成功", browser.Upload("Button1", "FileUpload1", "photo.png", [0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10]));
            // The stored picture name is taken from the account, not from the uploaded file name,
            // and gwtbj is set to √.
            Assert.Equal("KHP1.png|√", Db.Scalar("select concat_ws('|', gwt, gwtbj) from client where useraccount='KHP1'"));
            // The saved file has the same eight bytes' length as the upload.
            Assert.Equal(8, new FileInfo(file).Length);

            File.Delete(file);
            // The file is deleted first, so its absence after the upload from a logged-out session
            // shows that nothing was written.
            browser.LogOutElsewhere();
            browser.Upload("Button1", "FileUpload1", "photo.png", [0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10]);
            Assert.EndsWith("/login.aspx", browser.Url);
            Assert.False(File.Exists(file));
        }
        finally
        {
            // File.Delete does not throw when the file is missing, so this cleanup is safe to run
            // after the assert above.
            File.Delete(file);
            Clean("KHP");
        }
    }

    [Fact]
    public void ReportPagesShowTheListedCustomersOrTheFocusedOne()
    {
        Clean("KHR");
        Clean("KHS");
        Client("KHR1", "己六", "一区");
        Client("KHR2", "庚七", "一区");
        Client("KHS1", "辛八", "一区");
        try
        {
            var browser = Customers("KHR");
            Assert.Contains("showModalDialog('../../Tutorial/clientViewReport.htm'", browser.Click(Tab + "Button10"));
            // The list report must hold exactly the two listed KHR customers and none of the KHS
            // ones.
            string list = browser.Report("clientViewReport");
            Assert.Equal(2, Regex.Matches(list, "<td>KHR[12]</td>").Count);
            Assert.DoesNotContain("辛八", list);

            // Select$1 focuses 庚七, so the single-customer report must show that customer and not
            // the first one.
            browser.PostBack(Tab + "ASPxGridView1", "Select$1");
            Assert.Contains("showModalDialog('../../Tutorial/khdaViewReport.htm'", browser.Click(Tab + "Button6"));
            string file = browser.Report("khdaViewReport");
            Assert.Contains("庚七", file);
            Assert.DoesNotContain("己六", file);
        }
        finally
        {
            Clean("KHR");
            Clean("KHS");
        }
    }

    [Fact]
    public void BatchChangeWritesToEveryListedCustomerAndMeter()
    {
        Clean("KHB");
        Client("KHB1", "辛八", "一区");
        Client("KHB2", "壬九", "二区");
        Meter("KHBM1", "KHB1");
        Meter("KHBM2", "KHB2");
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/yhda/plxg.aspx");
            // The account filter and area 一区 together narrow the list to KHB1 and its meter KHBM1.
            browser.Click("Button1", ("cx", "RadioButton1"), ("TextBox1", "KHB"), ("CheckBox1", "on"), ("DropDownList1", "一区"));
            Assert.Contains("KHBM1", browser.Html);
            Assert.DoesNotContain("KHB2", browser.Html);

            // An empty address is refused when the batch field is the address.
            Assert.Contains("请输入要修改的地址!", browser.Click("Button8", ("TextBox5", "")));
            browser.Click("Button8", ("TextBox5", "新村路9号"));
            // Changing the field dropdown to 抄表员 replaces the address box with a reader list.
            browser.PostBack("DropDownList4", "", ("DropDownList4", "抄表员"));
            Assert.DoesNotContain("name=\"TextBox5\"", browser.Html);
            Assert.Contains("name=\"DropDownList5\"", browser.Html);
            browser.Click("Button8", ("DropDownList5", "李四"));
            Assert.Equal("新村路9号|李四", Db.Scalar("select concat_ws('|', address, readoperid) from client where useraccount='KHB1'"));
            // KHB2, which is not listed, keeps its empty address and the seeded reader 张三.
            Assert.Equal("|张三", Db.Scalar("select concat_ws('|', address, readoperid) from client where useraccount='KHB2'"));

            // For 水表状态 the value control is a dropdown holding 停用; for 最大量程 it is a text box that
            // refuses non-numbers.
            Assert.Contains("<option value=\"停用\">", browser.PostBack("DropDownList6", "", ("DropDownList6", "水表状态")));
            browser.Click("Button14", ("DropDownList7", "停用"));
            Assert.Contains("name=\"TextBox8\"", browser.PostBack("DropDownList6", "", ("DropDownList6", "最大量程")));
            Assert.Contains("请输入要修改数值!", browser.Click("Button14", ("TextBox8", "abc")));
            browser.Click("Button14", ("TextBox8", "500"));
            Assert.Equal("停用|500", Db.Scalar("select concat_ws('|', status, zdlc) from sbinfo where sbinfoid='KHBM1'"));
            // The unlisted meter keeps 正常 and a maximum range of 0.
            Assert.Equal("正常|0", Db.Scalar("select concat_ws('|', status, zdlc) from sbinfo where sbinfoid='KHBM2'"));

            // The two spin boxes store the customer and meter page sizes of this page in sz4 and
            // sz5.
            browser.Click("Button7", ("ASPxSpinEdit1", "7"));
            browser.Click("Button15", ("ASPxSpinEdit2", "8"));
            Assert.Equal("7|8", Db.Scalar("select concat_ws('|', sz4, sz5) from `USER` where USERNAME='admin'"));
        }
        finally
        {
            Clean("KHB");
        }
    }

    [Fact]
    public void UpkeepRecordsAreAddedEditedAndDeleted()
    {
        Clean("KHW");
        Client("KHW1", "癸十", "一区");
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/yhda/whbg.aspx");
            Assert.Contains("whbgbj.aspx?zt=1", browser.Click("Button2"));
            browser.Get("module/yhda/whbgbj.aspx?zt=1");
            Assert.Contains("用户账号不能空!", browser.Click("Button1"));
            // An account with no customer row is refused before any record is written.
            Assert.Contains("该用户编号不存在!", browser.Click("Button1", ("TextBox5", "KHWX")));
            Assert.Contains("保存成功", browser.Click("Button1", ("TextBox5", "KHW1"), ("TextBox8", "赵六"), ("ASPxMemo1", "换表"), ("ASPxDateEdit1", "2024-04-01")));
            Assert.Equal("赵六|换表|2024-04-01", Db.Scalar("select concat_ws('|', gsjbr, sy, sj) from whbg where wuseraccount='KHW1'"));

            browser.Get("module/yhda/whbg.aspx");
            // The filter text is posted together with the selection, so Select$0 is the first
            // record of KHW1.
            browser.PostBack("ASPxGridView1", "Select$0", ("TextBox1", "KHW"));
            Assert.Contains("whbgbj.aspx?zt=2", browser.Click("Button3"));
            Assert.Contains("换表", browser.Get("module/yhda/whbgbj.aspx?zt=2"));
            // another window opens a record that has no date for editing; this window still saves its own record
            Db.Execute("insert into whbg (wuseraccount, sy) values ('KHW1', '校表')");
            var other = browser.Window();
            other.Get("module/yhda/whbg.aspx");
            other.PostBack("ASPxGridView1", "Select$0", ("TextBox1", "KHW"));
            other.Click("Button3");
            Assert.Contains("校表", other.Get("module/yhda/whbgbj.aspx?zt=2"));
            // The expected group_concat string has the edited record first and 校表 second with no
            // date, so the save changed only this window's record.
            Assert.Contains("保存成功", browser.Click("Button1", ("ASPxMemo1", "换表并校验")));
            Assert.Equal("换表并校验|2024-04-01;校表|", Db.Scalar("select group_concat(concat(sy, '|', sj) order by sj desc separator ';') from whbg where wuseraccount='KHW1'"));
            Db.Execute("delete from whbg where sy='校表'");

            browser.Get("module/yhda/whbg.aspx");
            // Button7 posts the filter together with page size 5, which is stored in sz3.
            browser.Click("Button7", ("TextBox1", "KHW"), ("ASPxSpinEdit1", "5"));
            Assert.Equal(5, Convert.ToInt32(Db.Scalar("select sz3 from `USER` where USERNAME='admin'")));
            // Button4 deletes the only remaining record, the one focused earlier.
            browser.Click("Button4");
            Assert.Equal(0L, Db.Scalar("select count(*) from whbg where wuseraccount='KHW1'"));
            // With no records left, editing is refused.
            Assert.Contains("请选择要修改的记录!", browser.Click("Button3"));

            browser.Get("module/yhda/whbgbj.aspx?zt=1");
            // After logging out, no upkeep record is added.
            browser.ClickAfterLogOut("Button1", ("TextBox5", "KHW1"), ("ASPxMemo1", "换表"));
            Assert.Equal(0L, Db.Scalar("select count(*) from whbg where wuseraccount='KHW1'"));
        }
        finally
        {
            Clean("KHW");
        }
    }
}
