/*
 * Ends the current session, then writes a script that either sends the browser to the login page
 * or closes the window, depending on the action query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class closewin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only action=2 goes to the login page; any other value, or none, closes the window.
        if (Request.QueryString["action"] == "2")
        {
            Session.Abandon();
            Response.Write("<Script>window.location='login.aspx'</script>");
            return;
        }
        Session.Abandon();
        Response.Write("<Script>window.opener=null;window.close() </script>");
    }
}
