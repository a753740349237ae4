using System.Net;
using System.Text.RegularExpressions;
using MySqlConnector;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A browser on the running site (test.sh starts it): keeps cookies, and posts a page's form
/// back with its hidden fields, inputs, selections and the overrides a test gives.</summary>
public sealed class Browser
{
    public const string Root = "http://127.0.0.1:8080/";
    readonly HttpClient client;

    public string Html { get; private set; } = "";
    public string Url { get; private set; } = "";

    public Browser()
    {
        client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Root) };
    }

    Browser(HttpClient client) { this.client = client; }

    /// <summary>Another window of this browser: the same cookies and session, a page of its own.</summary>
    public Browser Window() => new Browser(client);

    /// <summary>Logs out in another window (closewin.aspx ends the session); this window's page stays open.</summary>
    public void LogOutElsewhere() => Window().Get("closewin.aspx?action=2");

    /// <summary>Logs out elsewhere, then presses a button on this still-open page: the site must answer with the login page.</summary>
    public string ClickAfterLogOut(string button, params (string Name, string Value)[] fields)
    {
        LogOutElsewhere();
        Click(button, fields);
        Assert.EndsWith("/login.aspx", Url);
        return Html;
    }

    /// <summary>A browser logged in as admin (CHECKCODE is TEST in test.sh).</summary>
    public static Browser Admin(string user = "admin", string password = "admin")
    {
        var browser = new Browser();
        browser.Login(user, password, "TEST");
        return browser;
    }

    public string Login(string user, string password, string code)
    {
        Get("login.aspx");
        client.GetByteArrayAsync("Code.aspx").GetAwaiter().GetResult();
        return Click("Button1", ("TextBox1", user), ("TextBox2", password), ("TextBox3", code));
    }

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    /// <summary>Posts the current page's form with a button pressed (null for none).</summary>
    public string Click(string button, params (string Name, string Value)[] fields)
    {
        var form = Form();
        foreach (var (name, value) in fields)
            form[name] = value;
        if (button != null)
            form[button] = "x";
        return Send(new HttpRequestMessage(HttpMethod.Post, Url) { Content = new FormUrlEncodedContent(form.Where(f => f.Value != null)) });
    }

    /// <summary>Posts the current page's form as multipart/form-data with a button pressed and a file in a
    /// file field; an empty fileName sends the empty part a browser sends when no file was chosen.</summary>
    public string Upload(string button, string fileField, string fileName, byte[] content)
    {
        var form = new MultipartFormDataContent();
        foreach (var (name, value) in Form())
            form.Add(new StringContent(value ?? ""), name);
        form.Add(new StringContent("x"), button);
        var file = new ByteArrayContent(content);
        file.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data") { Name = "\"" + fileField + "\"", FileName = "\"" + fileName + "\"" };
        file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
        form.Add(file);
        return Send(new HttpRequestMessage(HttpMethod.Post, Url) { Content = form });
    }

    /// <summary>Raises a postback event, e.g. a grid row's click: PostBack("ASPxGridView1", "Select$0").</summary>
    public string PostBack(string target, string argument, params (string Name, string Value)[] fields)
        => Click(null, fields.Append(("__EVENTTARGET", target)).Append(("__EVENTARGUMENT", argument)).ToArray());

    /// <summary>Opens a print or report page in a dialog as the opener's script does (Tutorial/name.htm,
    /// which loads the report page) and returns it; the opener stays the current page.</summary>
    public string Report(string name)
    {
        string html = Html, url = Url;
        try
        {
            Get("Tutorial/" + name + ".htm");
            return Get("Tutorial/" + Regex.Match(Html, "url=([^\"]+)").Groups[1].Value);
        }
        finally
        {
            Html = html;
            Url = url;
        }
    }

    string Send(HttpRequestMessage request)
    {
        var response = client.SendAsync(request).GetAwaiter().GetResult();
        Url = response.RequestMessage.RequestUri.ToString();
        Html = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        Assert.True(response.IsSuccessStatusCode, Url + " " + (int)response.StatusCode + "\n" + Html);
        return Html;
    }

    static string Attribute(string tag, string name)
    {
        var match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
        return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
    }

    /// <summary>The values the browser would post: inputs, checked boxes, selected options, text areas.</summary>
    public Dictionary<string, string> Form()
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase))
        {
            string type = Attribute(input.Value, "type") ?? "text", name = Attribute(input.Value, "name");
            if (name == null || type is "submit" or "button" or "image" or "file")
                continue;
            if (type is "checkbox" or "radio")
            {
                if (input.Value.Contains("checked=\"checked\""))
                    form[name] = Attribute(input.Value, "value") ?? "on";
            }
            else
                form[name] = Attribute(input.Value, "value") ?? "";
        }
        foreach (Match select in Regex.Matches(Html, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
        {
            var options = Regex.Matches(select.Groups[2].Value, "<option[^>]*>", RegexOptions.IgnoreCase);
            var chosen = options.FirstOrDefault(o => o.Value.Contains("selected=\"selected\"")) ?? options.FirstOrDefault();
            if (chosen != null)
                form[Attribute(select.Groups[1].Value, "name")] = Attribute(chosen.Value, "value");
        }
        foreach (Match area in Regex.Matches(Html, "<textarea([^>]*)>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            form[Attribute(area.Groups[1].Value, "name")] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
        return form;
    }
}

/// <summary>The site's database, for setting up and checking what the pages did.</summary>
public static class Db
{
    const string Connection = "Server=127.0.0.1;Port=3307;Database=billing;User ID=billing;Password=billing;CharacterSet=utf8mb4;AllowUserVariables=true";

    static MySqlCommand Command(MySqlConnection connection, string sql, object[] values)
    {
        var command = new MySqlCommand(sql, connection);
        for (int i = 0; i < values.Length; i++)
            command.Parameters.AddWithValue("@p" + i, values[i]);
        return command;
    }

    /// <summary>Runs SQL whose values are @p0, @p1, ...</summary>
    public static int Execute(string sql, params object[] values)
    {
        using var connection = new MySqlConnection(Connection);
        connection.Open();
        return Command(connection, sql, values).ExecuteNonQuery();
    }

    public static object Scalar(string sql, params object[] values)
    {
        using var connection = new MySqlConnection(Connection);
        connection.Open();
        return Command(connection, sql, values).ExecuteScalar();
    }
}
