/// <summary>报装维修: recording, listing, editing, printing and deleting requests; the requests
/// are dated May 2041, a month no other test uses.</summary>
public class ServiceRequestTests
{
    [Fact]
    public void RequestsAreRecordedListedEditedPrintedAndDeleted()
    {
        // This 报装 request, with reason 新装水表, is the one each filter below must leave out or keep.
        Db.Execute("insert into bzwx (sqname, sqlb, sqsj, sqyy) values ('bzwx乙', '报装', '2041-05-10', '新装水表')");
        try
        {
            var browser = Browser.Admin();
            browser.Get("module/bzwx/bzwx.aspx");
            Assert.Contains("window.showModalDialog('bzwxbj.aspx?zt=1'", browser.Click("Button12"));
            // The new-request form offers area choices, 一区 among them.
            Assert.Contains("一区", browser.Get("module/bzwx/bzwxbj.aspx?zt=1"));
            Assert.Contains("保存成功！", browser.Click("Button1", ("TextBox5", "bzwx甲"), ("TextBox9", "王五"), ("TextBox10", "13800000000"),
                ("TextBox8", "w@example.cn"), ("TextBox11", "人民路2号"), ("DropDownList1", "二区"), ("DropDownList2", "维修"),
                ("ASPxDateEdit1", "2041-05-06"), ("ASPxMemo2", "水表漏水"), ("TextBox12", "张三"), ("ASPxDateEdit2", "2041-05-07"),
                ("DropDownList3", "已处理"), ("ASPxMemo1", "已换表")));
            // date() drops any time part, so the stored dates compare as plain dates.
            Assert.Equal("王五|13800000000|w@example.cn|人民路2号|二区|维修|2041-05-06|水表漏水|张三|2041-05-07|已处理|已换表", Db.Scalar(
                "select concat_ws('|', lxr, tel, email, sqaddress, sqarea, sqlb, date(sqsj), sqyy, fzr, date(jgsj), jgqk, jgxj) from bzwx where sqname='bzwx甲'"));

            browser.Get("module/bzwx/bzwx.aspx");
            var may = new[] { ("ASPxDateEdit1", "2041-05-01"), ("ASPxDateEdit2", "2041-05-31") };
            // The May range comes first and the extra fields are assigned after it, so a test's
            // fields can override any form value.
            string Search(params (string, string)[] fields) => browser.Click("Button1", may.Concat(fields).ToArray());
            Assert.Contains("bzwx乙", Search());
            Assert.Contains("bzwx甲", browser.Html);
            // RadioButton1 filters on the name in TextBox1, and RadioButton2 filters on the reason
            // in TextBox2.
            Assert.DoesNotContain("bzwx乙", Search(("cx", "RadioButton1"), ("TextBox1", "甲")));
            Assert.DoesNotContain("bzwx乙", Search(("cx", "RadioButton2"), ("TextBox2", "漏水")));
            // With CheckBox1 ticked, RadioButton5 filters on the type, so 报装 keeps 乙 and drops the
            // 维修 request 甲.
            Assert.DoesNotContain("bzwx甲", Search(("cx", "RadioButton5"), ("CheckBox1", "on"), ("DropDownList1", "报装")));
            // A null value removes CheckBox1 from the post, which unticks it, so the later
            // searches list both requests again.
            Search(("cx", "RadioButton5"), ("CheckBox1", null));

            // The first row is 甲, as the printed sheet shows: it holds 甲 and not 乙.
            browser.PostBack("ASPxGridView1", "Select$0");
            string id = Convert.ToString(Db.Scalar("select id from bzwx where sqname='bzwx甲'"));
            Assert.Contains("window.showModalDialog('../../Tutorial/pgdPrint.htm'", browser.Click("Button3"));
            string sheet = browser.Report("pgdPrint");
            Assert.Contains("bzwx甲", sheet);
            Assert.DoesNotContain("bzwx乙", sheet);
            Assert.Contains("window.showModalDialog('../../Tutorial/bzwxdcReport.htm'", browser.Click("Button10"));
            string list = browser.Report("bzwxdcReport");
            Assert.Contains("bzwx甲", list);
            Assert.Contains("bzwx乙", list);
            // Button7 stores the page size in the admin's sz13, and one row per page brings up the
            // pager.
            browser.Click("Button7", ("ASPxSpinEdit1", "1"));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select sz13 from `USER` where USERNAME='admin'")));
            Assert.Contains("Page$1", Search());
            Assert.Contains("window.showModalDialog('bzwxbj.aspx?zt=2'", browser.Click("Button2"));
            Assert.Contains("value=\"人民路2号\"", browser.Get("module/bzwx/bzwxbj.aspx?zt=2"));
            Assert.Contains("<option selected=\"selected\" value=\"二区\">", browser.Html);
            // another window opens the other request for editing; this window still saves its own
            var other = browser.Window();
            other.Get("module/bzwx/bzwx.aspx");
            other.Click("Button1", may.Append(("TextBox1", "乙")).Append(("cx", "RadioButton1")).ToArray());
            other.Click("Button2", may);
            Assert.Contains("新装水表", other.Get("module/bzwx/bzwxbj.aspx?zt=2"));
            Assert.Contains("保存成功！", browser.Click("Button1", ("TextBox12", "李四"), ("DropDownList3", "处理中")));
            Assert.Equal("李四|处理中|人民路2号", Db.Scalar("select concat_ws('|', fzr, jgqk, sqaddress) from bzwx where id=@p0", id));
            Assert.Equal("bzwx乙|", Db.Scalar("select concat_ws('|', sqname, fzr) from bzwx where sqyy='新装水表'"));

            browser.Get("module/bzwx/bzwx.aspx");
            Search();
            // Each delete removes the selected request, and the third click finds nothing
            // selected.
            browser.Click("Button11", may);
            browser.Click("Button11", may);
            Assert.Equal(0L, Db.Scalar("select count(*) from bzwx where sqname like 'bzwx%'"));
            Assert.Contains("请选择要删除的记录！", browser.Click("Button11", may));

            browser.Get("module/bzwx/bzwxbj.aspx?zt=1");
            // After the session ends in another window, saving a new request adds no row.
            browser.ClickAfterLogOut("Button1", ("TextBox5", "bzwx丙"), ("ASPxDateEdit1", "2041-05-08"));
            Assert.Equal(0L, Db.Scalar("select count(*) from bzwx where sqname like 'bzwx%'"));
        }
        finally
        {
            Db.Execute("delete from bzwx where sqname like 'bzwx%'");
            Db.Execute("update `USER` set sz13=10 where USERNAME='admin'");
        }
    }
}
