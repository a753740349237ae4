/*
 * Guards the page behind a session flag and writes a message when the button is clicked.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Mail;

public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["dl"] != "y")
        {
            // Redirect ends the current response, so no later page code runs for this request.
            Response.Redirect("login.aspx");
        }
      } 
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Write(MessageBox.Show("hellow"));
    }
}
