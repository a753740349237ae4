/*
 * After the same session access check used by the other pages, keyed on "rjzc.aspx#", writes a
 * script that opens rjzcbj.aspx?zt=1 in a fixed-size modal dialog when the browser window loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class module_xtgl_rjzc : System.Web.UI.Page
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("rjzc.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        Response.Write("<script>function window.onload() {window.showModalDialog('rjzcbj.aspx?zt=1','','dialogHeight:290px;dialogWidth:420px;status:no;location:no;scrollbars:no;help:no')}</script>");

    }
}
