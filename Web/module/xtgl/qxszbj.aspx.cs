/*
 * Page class whose two button click handlers have empty bodies, so clicking either does nothing on
 * the server.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class RoleEditPage : System.Web.UI.Page
{    
    protected void Button1_Click(object sender, EventArgs e)
    {
        

    }
    protected void Button2_Click(object sender, EventArgs e)
    {        
    }
}
