/*
 * Declares an image control and a form for the page; Page_Load is empty, so loading runs no
 * server-side code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class module_main_main : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Image Image1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
