/*
 * On the first request only, passes the page to CodeTest.makeCode; any exception it throws is
 * written into the response as text rather than failing the request.
 */
using System;
using System.Web;

using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Drawing.Imaging;


public class Code : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip the call, so it runs once per initial load.
        if (!IsPostBack)
        {
            
            try
            {
                CodeTest.makeCode(this);
            }

            catch (Exception ex)
            {
                Response.Write("[" + ex.ToString() + "] ");

            }
        }
    }
}
