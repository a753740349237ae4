<%@ Application Language="C#" %>
<script runat="server">
    // Application["user_sessions"] counts the open sessions, shown by Reference.aspx.
    void Application_Start(object sender, EventArgs e)
    {
        Application["user_sessions"] = 0;
    }

    void Session_Start(object sender, EventArgs e)
    {
        Application.Lock();
        Application["user_sessions"] = (int)Application["user_sessions"] + 1;
        Application.UnLock();
    }

    void Session_End(object sender, EventArgs e)
    {
        Application.Lock();
        Application["user_sessions"] = (int)Application["user_sessions"] - 1;
        Application.UnLock();
    }
</script>
