/*
 * Drives the system pages (login log, role rights, registration, password change and users)
 * through Browser sessions, seeding users, logs, roles and modules with Db and then checking the
 * tables. Two helpers read the returned HTML: Focus finds the grid row holding a given cell and
 * posts its Select event, paging until the row shows; Box finds a permission tree check box by its
 * node's link text and reports whether it is ticked. AddUser deletes before it inserts, so a test
 * can run again or change a user's department level. Each test builds its own xtgl_ users, because
 * the tests share the USER table.
 */
using System.Text.RegularExpressions;

/// <summary>系统管理: login log, permissions, registration, password and users.</summary>
public class SystemTests
{
    static void AddUser(string name, string password, int departjb, int departfl)
    {
        Db.Execute("delete from `USER` where USERNAME=@p0", name);
        Db.Execute("insert into `USER` (USERNAME, PASSWORD, ROLEID, Depart_id, Depart_name, DEPARTJB, DEPARTFL) values (@p0, @p1, 1, '07', '系统组', @p2, @p3)",
            name, password, departjb, departfl);
    }

    /// <summary>Clicks the grid row holding that cell, paging on until it shows.</summary>
    static void Focus(Browser browser, string cell)
    {
        // The loop ends only when the row is found or when Assert.Contains fails because no
        // further page link exists.
        for (int page = 1; ; page++)
        {
            // Matches a row's Select$N postback, where &#39; is the encoded closing quote, then
            // lazily skips earlier cells until a cell equal to the escaped text; Groups[1] is the
            // row index N.
            var row = Regex.Match(browser.Html, @"Select\$(\d+)&#39;\)""[^>]*>(?:\s*<td>[^<]*</td>)*?\s*<td>" + Regex.Escape(cell) + "</td>");
            if (row.Success)
            {
                browser.PostBack("ASPxGridView1", "Select$" + row.Groups[1].Value);
                return;
            }
            Assert.Contains("Page$" + page, browser.Html);
            browser.PostBack("ASPxGridView1", "Page$" + page);
        }
    }

    /// <summary>The tree's check box of the node with that text: Groups[1] its name, Groups[2] set when ticked.</summary>
    static Match Box(string html, string node)
    {
        // The node text goes into the pattern unescaped, and Groups[2] succeeds only when the box
        // is rendered checked.
        var box = Regex.Match(html, "<input name=\"(Tree_left_cs_[0-9_]+)\" type=\"checkbox\"( checked=\"checked\")? /><a[^>]*>" + node + "</a>");
        Assert.True(box.Success, node);
        return box;
    }

    [Fact]
    public void LoginLogIsNewestFirstPagedByTheUserAndCleared()
    {
        AddUser("xtgl_log", "l", 1, 7);
        // Two logs belong to department 7 and one to department 8, so the clearing checks can tell
        // the departments apart.
        Db.Execute("insert into logs (username, departfl, logtime) values ('xtgl_old', 7, '2099-01-01'), ('xtgl_new', 7, '2099-01-02'), ('xtgl_other', 8, '2099-01-01')");
        var browser = Browser.Admin("xtgl_log", "l");
        string html = browser.Get("module/xtgl/dlrz.aspx");
        Assert.True(html.IndexOf("xtgl_new") < html.IndexOf("xtgl_old"));
        Assert.Equal("10", browser.Form()["ASPxSpinEdit1"]);

        // Button2 stores the page size in this user's sz1; with one row per page only xtgl_new
        // shows, and a pager appears.
        browser.Click("Button2", ("ASPxSpinEdit1", "1"));
        Assert.Equal(1, Db.Scalar("select sz1 from `USER` where USERNAME='xtgl_log'"));
        html = browser.Get("module/xtgl/dlrz.aspx");
        Assert.Contains("xtgl_new", html);
        Assert.DoesNotContain("xtgl_old", html);
        Assert.Contains("Page$1", html);

        // A DEPARTJB 1 user clears only department 7's logs, leaving the department 8 log in
        // place.
        Assert.Contains("日志已清空！", browser.Click("Button1"));
        Assert.Equal(0L, Db.Scalar("select count(*) from logs where departfl=7"));
        Assert.Equal(1L, Db.Scalar("select count(*) from logs where username='xtgl_other'"));

        // At DEPARTJB 2 the same user gets no confirmation and the log is kept, while admin below
        // clears every log.
        AddUser("xtgl_log", "l", 2, 7);
        Db.Execute("insert into logs (username, departfl, logtime) values ('xtgl_kept', 7, '2099-01-01')");
        browser = Browser.Admin("xtgl_log", "l");
        browser.Get("module/xtgl/dlrz.aspx");
        Assert.DoesNotContain("日志已清空！", browser.Click("Button1"));
        Assert.Equal(1L, Db.Scalar("select count(*) from logs where username='xtgl_kept'"));

        var admin = Browser.Admin();
        admin.Get("module/xtgl/dlrz.aspx");
        Assert.Contains("日志已清空！", admin.Click("Button1"));
        Assert.Equal(0L, Db.Scalar("select count(*) from logs"));
    }

    [Fact]
    public void PermissionTreeTicksAndSavesTheRoleRights()
    {
        // The upsert and the delete let role 31 start each run with module 11 as its only right.
        Db.Execute("insert into ROLE (ROLEID, ROLENAME) values (31, '权限测试') on duplicate key update ROLENAME='权限测试'");
        Db.Execute("delete from Authority where ROLEID=31");
        Db.Execute("insert into Authority (ROLEID, MODULEID) values (31, 11)");
        // Module 99 exists only while the page loads, and it must render unticked.
        Db.Execute("insert into MODULE (MODULEID, MODULE_NAME, MODULE_FATHERID) values (99, '末尾模块', 0)");
        var browser = Browser.Admin();
        try
        {
            browser.Get("module/xtgl/qxsz.aspx");
        }
        finally
        {
            Db.Execute("delete from MODULE where MODULEID=99");
        }
        Assert.False(Box(browser.Html, "末尾模块").Groups[2].Success);
        Assert.True(Box(browser.Html, "系统管理").Groups[2].Success);
        Assert.Contains("演示版功能限制!", browser.Click("Button2"));
        Assert.Contains("演示版功能限制!", browser.Click("Button3"));
        Assert.Contains("function postBackByObject()", browser.Html);
        // Focusing role 31 redraws the tree with that role's rights: 修改密码 ticked and 系统管理 not.
        Focus(browser, "权限测试");
        Assert.True(Box(browser.Html, "修改密码").Groups[2].Success);
        Assert.False(Box(browser.Html, "系统管理").Groups[2].Success);

        // A post with no button acts as the box's auto-postback. Ticking 缴费管理 ticks its child
        // 查看缴费, ticking the child 收费明细 ticks its parent 统计查询, and unticking the parent clears its
        // children but leaves other nodes alone.
        browser.Click(null, (Box(browser.Html, "缴费管理").Groups[1].Value, "on"));
        Assert.True(Box(browser.Html, "查看缴费").Groups[2].Success);
        browser.Click(null, (Box(browser.Html, "收费明细").Groups[1].Value, "on"));
        Assert.True(Box(browser.Html, "统计查询").Groups[2].Success);
        browser.Click(null, (Box(browser.Html, "缴费管理").Groups[1].Value, null));
        Assert.False(Box(browser.Html, "查看缴费").Groups[2].Success);
        Assert.True(Box(browser.Html, "修改密码").Groups[2].Success);

        Assert.Contains("保存成功!", browser.Click("Button1"));
        // Saving stores exactly modules 6, 11 and 26 among 1..28 for role 31.
        var saved = Enumerable.Range(1, 28).Where(m => Convert.ToInt64(Db.Scalar("select count(*) from Authority where ROLEID=31 and MODULEID=@p0", m)) > 0);
        Assert.Equal(new[] { 6, 11, 26 }, saved);

        // Button4 deletes the role together with all its Authority rows.
        browser.Click("Button4");
        Assert.Equal(0L, Db.Scalar("select count(*) from ROLE where ROLEID=31"));
        Assert.Equal(0L, Db.Scalar("select count(*) from Authority where ROLEID=31"));
        Assert.Contains("name=\"Button2\"", browser.Get("module/xtgl/qxszbj.aspx"));
    }

    [Fact]
    public void RegistrationShowsTheMachineCodeAndRefusesWrongCodes()
    {
        var browser = Browser.Admin();
        Assert.Contains("showModalDialog('rjzcbj.aspx?zt=1'", browser.Get("module/xtgl/rjzc.aspx"));
        browser.Get("module/xtgl/rjzcbj.aspx?zt=1");
        string machine = browser.Form()["TextBox25"];
        Assert.NotEqual("", machine);
        var before = Db.Scalar("select concat(zc1, '|', zc2) from ParamInfo");
        Assert.Contains("注册码不正确!", browser.Click("Button1", ("TextBox26", "wrong"), ("TextBox27", "AAAAAAAAAAA=")));
        // Both codes wrapped in extra characters are refused, and the registration fields in
        // ParamInfo stay as they were.
        Assert.Contains("注册码不正确!", browser.Click("Button1", ("TextBox26", "w" + Db.Scalar("select DepName from ParamInfo") + "b"), ("TextBox27", "w" + machine + "b")));
        Assert.Equal(before, Db.Scalar("select concat(zc1, '|', zc2) from ParamInfo"));
        Assert.Contains("window.close()", browser.Click("Button2"));
    }

    [Fact]
    public void PasswordChangeChecksTheFieldsAndTheNewOneLogsIn()
    {
        AddUser("xtgl_pw", "old", 1, 0);
        var browser = Browser.Admin("xtgl_pw", "old");
        browser.Get("module/xtgl/xgmm.aspx");
        // The checks run in order: an empty confirmation, a mismatch, a wrong old password, then
        // success.
        Assert.Contains("密码不能为空!", browser.Click("Button1", ("TextBox1", "old"), ("TextBox2", "new"), ("TextBox3", "")));
        Assert.Contains("新密码和确认新密码不一致!", browser.Click("Button1", ("TextBox1", "old"), ("TextBox2", "new"), ("TextBox3", "other")));
        Assert.Contains("旧密码不正确!", browser.Click("Button1", ("TextBox1", "bad"), ("TextBox2", "new"), ("TextBox3", "new")));
        Assert.Contains("修改成功!", browser.Click("Button1", ("TextBox1", "old"), ("TextBox2", "new"), ("TextBox3", "new")));
        // The new password logs in to default.aspx, and the old one is refused.
        Assert.EndsWith("/default.aspx", Browser.Admin("xtgl_pw", "new").Url);
        Assert.Contains("用户名或密码不正确!", new Browser().Login("xtgl_pw", "old", "TEST"));
    }

    [Fact]
    public void UsersAreAddedEditedAndDeleted()
    {
        Db.Execute("delete from `USER` where USERNAME='xtgl_user'");
        var browser = Browser.Admin();
        browser.Get("module/xtgl/yhgl.aspx");
        Assert.Contains("showModalDialog('yhglbj.aspx?zt=1'", browser.Click("Button1"));
        browser.Get("module/xtgl/yhglbj.aspx?zt=1");
        Assert.Contains("用户账号不能空!", browser.Click("Button1", ("TextBox1", "")));
        var fields = new[] { ("TextBox1", "xtgl_user"), ("TextBox2", "u"), ("TextBox3", "05"), ("TextBox4", "收费组"), ("ASPxComboBox1", "2") };
        Assert.Contains("保存成功！", browser.Click("Button1", fields));
        // Role 2 is stored with the name 操作员 along with the department fields.
        Assert.Equal("2操作员05收费组", Db.Scalar("select concat(ROLEID, rolename, Depart_id, Depart_name) from `USER` where USERNAME='xtgl_user'"));
        Assert.Contains("该用户账号已经存在，不能重复!", browser.Click("Button1", fields));

        // unclicked, the focused first row is the one edited
        browser.Get("module/xtgl/yhgl.aspx");
        // With no row clicked, Button2 edits the focused first row, the first user ordered by
        // Depart_name.
        browser.Click("Button2");
        browser.Get("module/xtgl/yhglbj.aspx?zt=2");
        Assert.Equal(Db.Scalar("select USERNAME from `USER` order by Depart_name limit 1"), browser.Form()["TextBox1"]);

        browser.Get("module/xtgl/yhgl.aspx");
        Focus(browser, "xtgl_user");
        Assert.Contains("showModalDialog('yhglbj.aspx?zt=2'", browser.Click("Button2"));
        browser.Get("module/xtgl/yhglbj.aspx?zt=2");
        Assert.Equal("2", browser.Form()["ASPxComboBox1"]);
        Assert.Contains("value=\"xtgl_user\" name=\"TextBox1\" disabled=\"disabled\"", browser.Html);
        // another window opens another user for editing; this window still saves its own user
        AddUser("xtgl_other", "o", 1, 0);
        var other = browser.Window();
        other.Get("module/xtgl/yhgl.aspx");
        Focus(other, "xtgl_other");
        other.Click("Button2");
        other.Get("module/xtgl/yhglbj.aspx?zt=2");
        // The account box is disabled, so it is dropped from the post as a browser would drop it;
        // the save moves the role to 1 (系统管理员) and keeps Depart_id 05.
        Assert.Contains("保存成功！", browser.Click("Button1", ("TextBox1", null), ("TextBox4", "抄表组"), ("ASPxComboBox1", "1")));
        Assert.Equal("1系统管理员05抄表组", Db.Scalar("select concat(ROLEID, rolename, Depart_id, Depart_name) from `USER` where USERNAME='xtgl_user'"));
        // The user opened in the other window keeps its password and department.
        Assert.Equal("o系统组", Db.Scalar("select concat(PASSWORD, Depart_name) from `USER` where USERNAME='xtgl_other'"));
        Db.Execute("delete from `USER` where USERNAME='xtgl_other'");

        browser.Get("module/xtgl/yhgl.aspx");
        Focus(browser, "xtgl_user");
        browser.Click("Button3");
        Assert.Equal(0L, Db.Scalar("select count(*) from `USER` where USERNAME='xtgl_user'"));

        browser.Get("module/xtgl/yhglbj.aspx?zt=1");
        // After logging out elsewhere, saving the same fields does not recreate the deleted user.
        browser.ClickAfterLogOut("Button1", fields);
        Assert.Equal(0L, Db.Scalar("select count(*) from `USER` where USERNAME='xtgl_user'"));
    }
}
