/*
 * Shows the login log in a paged grid and lets the user clear it or save their preferred page
 * size. Page_Load checks session access, then rebinds the whole logs table on every request. The
 * page size comes from the spin editor, which is filled from the user's sz1 column only on the
 * first load. Button1 deletes log rows by department scope, then calls Page_Load again so the grid
 * shows the result. Button2 writes the spin value back to sz1.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using DevExpress.Web.ASPxGridView;

public partial class LoginLogPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sends the visitor to the login page when the session login flag check fails or the
        // session's module list lacks "dlrz.aspx#".
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("dlrz.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        // Only the first load copies sz1 into the spin editor, so a value the user changes is not
        // overwritten on postback; this lookup needs an existing row for the session user.
        if (!Page.IsPostBack)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select * from [USER] where username=@username");
            DataSet ds = DbHelperSQL.Query(sb.ToString(), new SqlParameter("@username", Session["username"].ToString()));
            ASPxSpinEdit1.Value = int.Parse(ds.Tables[0].Rows[0]["sz1"].ToString());
        }
        
        Button1.Visible = true;
        StringBuilder sb1 = new StringBuilder();
        sb1.Append("select * from logs order by logtime desc");
        DataSet ds1 = DbHelperSQL.Query(sb1.ToString());
        // The pager size is read from the spin editor on every request, so a changed value takes
        // effect at the next postback even before Button2 saves it.
        ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());
        ASPxGridView1.DataSource = ds1;
        ASPxGridView1.DataBind();       
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        // A departfl of "0" deletes every log row. Otherwise a departjb of "1" deletes only rows
        // whose departfl matches the user's, and any other user deletes nothing.
        if (Session["departfl"].ToString() == "0")
        {
            sb.Append("delete logs ");
        }
        else if (Session["departjb"].ToString() == "1")
        {
            sb.Append("delete logs where departfl=@departfl");
        }
        else
        {
            return;
        }
        DbHelperSQL.ExecuteSql(sb.ToString(), new SqlParameter("@departfl", Session["departfl"].ToString()));
        // Re-running Page_Load rebinds the grid so the cleared rows disappear in this same
        // response.
        Page_Load(sender, e);
        Response.Write(MessageBox.Show("日志已清空！"));       
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("update [USER] set ");
        sb.Append("sz1=@sz1");
        sb.Append(" where USERNAME=@USERNAME");
        DbHelperSQL.ExecuteSql(sb.ToString(),
            new SqlParameter("@sz1", ASPxSpinEdit1.Text.ToString()),
            new SqlParameter("@USERNAME", Session["username"].ToString()));
    }
}
