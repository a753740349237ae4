/*
 * Adds money to a client's prepaid balance in three steps. Button3 looks up the account and shows
 * the name and current balance, Button1 logs the deposit and raises the balance, and Button2
 * clears the form for the next entry. The buttons' Enabled flags enforce this order: the account
 * field is locked after lookup so the save uses the account that was looked up.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxEditors;
using System.Data.SqlClient;
using System.Text;
using DevExpress.Web.ASPxGridView;
using System.Data.SqlTypes;

public partial class module_jfgl_ycfcz : System.Web.UI.Page
{
    /// <summary>
    /// Doubles apostrophes so typed text stays inside a quoted SQL literal; null becomes "".
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Access depends on "ycsf.aspx#" being in the module_cs session list; otherwise the page
        // redirects to login.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("ycsf.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
        }
    }
    /// <summary>
    /// Resets the amounts to 0, enables lookup and disables saving so a new account must be looked
    /// up first.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        TextBox25.Text = "";
        TextBox5.Text = "";
        TextBox21.Text = "0";
        TextBox23.Text = "0";
        TextBox26.Text = "";

        Button3.Enabled = true;
        Button1.Enabled = false;

        TextBox25.Enabled = true;  
    }
    /// <summary>
    /// When no client matches, the form stays unlocked and only a message is shown.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select * from client where useraccount='" + SqlText(TextBox25.Text) + "'");
        DataSet ds = DbHelperSQL.Query(strSql.ToString());
        if (ds.Tables[0].Rows.Count > 0)
        {
            TextBox5.Text = ds.Tables[0].Rows[0]["username"].ToString();
            TextBox21.Text = ds.Tables[0].Rows[0]["ycf"].ToString();
            TextBox23.Text = "0";

            Button3.Enabled = false;
            Button1.Enabled = true;

            TextBox25.Enabled = false;  
        }
        else
        {
            Response.Write(MessageBox.Show("该用户不存在!"));   
        }
    }

    /// <summary>
    /// Records a deposit in ycmx and then adds it to client.ycf.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only the literal forms "", "0", "0.0" and "0.00" are rejected; any other text, e.g.
        // "0.000" or letters, reaches Convert.ToDecimal, and letters make it throw.
        if (TextBox23.Text != "" && TextBox23.Text != "0" && TextBox23.Text != "0.0" && TextBox23.Text != "0.00")
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ycmx(");
            strSql.Append("user_id,user_name,ycdate,ycje,lx,scye,bcye,yoper,bz");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("'" + SqlText(TextBox25.Text) + "',");
            strSql.Append("'" + SqlText(TextBox5.Text) + "',");
            strSql.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
            strSql.Append(Convert.ToDecimal(TextBox23.Text).ToString() + ",");
            strSql.Append("'预存',");
            strSql.Append(Convert.ToDecimal(TextBox21.Text).ToString() + ",");
            // The new balance is the deposit plus the previous balance, e.g. 30 + 120.5 is written
            // as 150.50.
            strSql.Append((Convert.ToDecimal(TextBox23.Text) + Convert.ToDecimal(TextBox21.Text)).ToString("f2") + ",");
            strSql.Append("'" + SqlText(Session["username"].ToString()) + "',");
            strSql.Append("'" + SqlText(TextBox26.Text) + "'");
            strSql.Append(")");
            strSql.Append(";select @@IDENTITY");
            // The identity returned by the insert is not used.
            DbHelperSQL.GetSingle(strSql.ToString());

            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append("update client set ");
            // Adds to the current column value rather than writing TextBox21, so the stored
            // balance grows by the deposit even if it has changed since lookup.
            strSql2.Append("ycf=ycf+" + Convert.ToDecimal(TextBox23.Text).ToString("f2"));
            strSql2.Append(" where useraccount='" + SqlText(TextBox25.Text) + "'");
            DbHelperSQL.ExecuteSql(strSql2.ToString());

            ASPxCheckBox1.Checked = true;


            Button2_Click (sender,e);
        }
        else
        {
            Response.Write(MessageBox.Show("预存金额不能空或0!"));
        }
    }
}
