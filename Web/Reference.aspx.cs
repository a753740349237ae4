/*
 * Shows the number of users online, taken from application state, and the logged-in user's
 * HTML-encoded name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Reference : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing count adds nothing to the text, and a null username becomes an empty string
        // through Convert.ToString.
        Label1.Text = "当前在线人员数:" + Application["user_sessions"] + "人&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp 登录用户:" + HttpUtility.HtmlEncode(Convert.ToString(Session["username"]));
    }
}
