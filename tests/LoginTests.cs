/// <summary>Logging in, the menu, the online count and logging out.</summary>
public class LoginTests
{
    [Fact]
    public void AdminLogsInToTheMenuAndALogRow()
    {
        // The log count is taken before logging in, so the later check is relative: if 5 rows
        // exist now, exactly 6 must exist afterwards.
        long logs = Convert.ToInt64(Db.Scalar("select count(*) from logs where username='admin'"));
        var browser = new Browser();
        browser.Login("admin", "admin", "TEST");
        Assert.EndsWith("/default.aspx", browser.Url);
        Assert.Equal(logs + 1, Convert.ToInt64(Db.Scalar("select count(*) from logs where username='admin'")));
        // Admin's menu must contain each of these module names and links; the two paths are the
        // payment page and the main page.
        foreach (var text in new[] { "系统管理", "用户管理", "缴费管理", "module/jfgl/ckjf.aspx", "报装维修", "module/main/main.aspx" })
            Assert.Contains(text, browser.Html);
    }

    [Fact]
    public void WrongPasswordOrCaptchaIsRefused()
    {
        var browser = new Browser();
        Assert.Contains("用户名或密码不正确!", browser.Login("admin", "wrong", "TEST"));
        Assert.Contains("验证码不正确!", browser.Login("admin", "admin", "XXXX"));
        Assert.EndsWith("/login.aspx", browser.Url);
    }

    [Fact]
    public void FortyClientsWithoutRegistrationAskToRegister()
    {
        var admin = Browser.Admin();
        admin.Get("module/xtgl/rjzcbj.aspx?zt=1");
        string machine = admin.Form()["TextBox25"];
        // Forty trial clients are inserted under the username 'trial', so the finally block can
        // remove them by that name.
        for (int i = 0; i < 40; i++)
            Db.Execute("insert into client (useraccount, username) values (@p0, 'trial')", "T" + i);
        try
        {
            Assert.Contains("请注册你的软件!", new Browser().Login("admin", "admin", "TEST"));
            // zc1 and zc2 are filled with the department name and the machine code, each wrapped
            // in 'w' and 'b'. Login must still ask for registration, so these values do not count
            // as one.
            Db.Execute("update ParamInfo set zc1=concat('w', DepName, 'b'), zc2=@p0", "w" + machine + "b");
            Assert.Contains("请注册你的软件!", new Browser().Login("admin", "admin", "TEST"));
        }
        finally
        {
            // This cleanup runs even when an assertion fails, so later tests start without the
            // forty clients or the registration values.
            Db.Execute("delete from client where username='trial'");
            Db.Execute("update ParamInfo set zc1='', zc2=''");
        }
    }

    [Fact]
    public void PagesNeedALoginAndTheRoleModule()
    {
        var browser = new Browser();
        browser.Get("default.aspx");
        Assert.EndsWith("/login.aspx", browser.Url);
        // An anonymous report request returns the page with the captcha label.
        Assert.Contains("验证码", browser.Report("gsrydcReport"));
        // Role 9 is upserted and its authority rows are rebuilt, so reruns start with the same two
        // modules.
        Db.Execute("insert into ROLE (ROLEID, ROLENAME) values (9, '抄表员') on duplicate key update ROLENAME='抄表员'");
        Db.Execute("delete from Authority where ROLEID=9");
        Db.Execute("insert into Authority (ROLEID, MODULEID) select 9, MODULEID from MODULE where MODULE_NAME in ('系统管理', '修改密码')");
        Db.Execute("delete from `USER` where USERNAME='reader'");
        Db.Execute("insert into `USER` (USERNAME, PASSWORD, ROLEID, Depart_id, Depart_name, DEPARTJB, DEPARTFL) values ('reader', 'r', 9, '02', '抄表组', 1, 1)");
        var reader = Browser.Admin("reader", "r");
        Assert.Contains("修改密码", reader.Html);
        // The log page is missing from reader's menu. Opening its URL directly sends reader back
        // to login.
        Assert.DoesNotContain("登录日志", reader.Html);
        reader.Get("module/xtgl/dlrz.aspx");
        Assert.EndsWith("/login.aspx", reader.Url);
    }

    [Fact]
    public void ReferenceShowsTheUserAndLogoutEndsTheSession()
    {
        var browser = Browser.Admin();
        Assert.Matches("当前在线人员数:[1-9][0-9]*人.*登录用户:admin", browser.Get("Reference.aspx"));
        // After action=2, default.aspx redirects to login, which shows the session has ended.
        Assert.Contains("window.location='login.aspx'", browser.Get("closewin.aspx?action=2"));
        browser.Get("default.aspx");
        Assert.EndsWith("/login.aspx", browser.Url);
    }
}
