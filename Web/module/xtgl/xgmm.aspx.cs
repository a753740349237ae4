/*
 * Lets the logged-in user change their own password. Button1 requires all three boxes to be filled
 * and the new and confirm entries to match. It then checks the old password against the USER row
 * before updating it. Button2 empties the three boxes.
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

public partial class ChangePasswordPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {        
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("xgmm.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        TextBox1.Text = "";
        TextBox2.Text = "";
        TextBox3.Text = "";
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // TextBox1 holds the old password, TextBox2 the new one and TextBox3 the confirmation.
        if (TextBox1.Text != "" && TextBox2.Text != "" && TextBox3.Text != "")
        {
            if (TextBox2.Text == TextBox3.Text)
            {

                StringBuilder sb1 = new StringBuilder();
                sb1.Append("SELECT * FROM [USER] WHERE (USERNAME=@USERNAME) and (PASSWORD=@PASSWORD)");
                DataSet ds1 = DbHelperSQL.Query(sb1.ToString(),
                    new SqlParameter("@USERNAME", Session["username"].ToString()),
                    new SqlParameter("@PASSWORD", TextBox1.Text));
                // A row comes back only when both the session username and the old password match,
                // so a wrong old password leaves the stored one unchanged.
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("update [USER] set ");
                    sb.Append("PASSWORD=@NEWPASSWORD");
                    // The update repeats the old-password condition, so it changes nothing if the
                    // password was changed between the check and this statement.
                    sb.Append(" where (USERNAME=@USERNAME) and (PASSWORD=@PASSWORD)");
                    DbHelperSQL.ExecuteSql(sb.ToString(),
                        new SqlParameter("@NEWPASSWORD", TextBox2.Text),
                        new SqlParameter("@USERNAME", Session["username"].ToString()),
                        new SqlParameter("@PASSWORD", TextBox1.Text));
                    Response.Write(MessageBox.Show("修改成功!"));
                }
                else
                {
                    Response.Write(MessageBox.Show("旧密码不正确!"));
                }
            }
            else
            {
                Response.Write(MessageBox.Show("新密码和确认新密码不一致!"));
            }
        }
        else
        {
            Response.Write(MessageBox.Show("密码不能为空!"));
        }       

    }
}
