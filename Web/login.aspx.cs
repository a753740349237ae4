/*
 * Handles a login in three checks. First it checks that the software is registered, then it checks
 * the verification code, then it looks up the user name and password in the USER table. On success
 * it stores the role and department data in the session, writes a login row to the logs table and
 * redirects to default.aspx. Each failed check instead writes a message box script for its own
 * message. SqlText doubles single quotes in values that are placed inside quoted SQL literals.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {



    }

    /// <summary>
    /// Returns an empty string for null; otherwise every single quote is doubled, so O'Neil becomes
    /// O''Neil.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string query = "select * from client";
        DataSet ds1 = DbHelperSQL.Query(query);


        string query1 = "select * from ParamInfo";
        // The registration check passes at once when client has fewer than 40 rows, and then
        // ParamInfo row 0 is never read. Otherwise zc1 must decrypt to "w" + DepName + "b" and zc2
        // to "w" + Getjqm() + "b"; for example, a DepName of X needs zc1 to decrypt to wXb.
        DataSet ds = DbHelperSQL.Query(query1);

        //判断软件是否已经注册

        if ((ds1.Tables[0].Rows.Count < 40) || (new DesCrypto().DecryptDES(ds.Tables[0].Rows[0]["zc1"].ToString(), "DESKEY00") == "w" + ds.Tables[0].Rows[0]["DepName"].ToString() + "b" && new DesCrypto().DecryptDES(ds.Tables[0].Rows[0]["zc2"].ToString(), "DESKEY00") == "w" + new HardwareInfo().Getjqm() + "b"))//已经注册，下步操作
        {

            // The comparison is an exact, case-sensitive string match.
            if (CodeTest.Code == this.TextBox3.Text)
            {
                USER usmodel = new USER();
                usmodel.USERNAME = this.TextBox1.Text;

                string sql = "SELECT USERID FROM [USER] WHERE (USERNAME='" + SqlText(TextBox1.Text) + "') and (PASSWORD='" + SqlText(TextBox2.Text) + "')";

                // If no row matches and GetSingle returns null, Convert.ToInt32 gives 0, so
                // GetModel(0) runs before the existence check.
                int userid = Convert.ToInt32(DbHelperSQL.GetSingle(sql));

                usmodel.GetModel(userid);
                //检查是否存在此用户

                if (DbHelperSQL.GetSingle(sql) != null)
                {
                    // The same query runs a second time for the existence check, so only a
                    // matching user reaches this point.
                    ROLE rolemodel = new ROLE();
                    rolemodel.ROLEID = usmodel.ROLEID;
                    rolemodel.GetModel(rolemodel.ROLEID);
                    Session["dl"] = "y";
                    Session["roleid"] = Convert.ToInt32(rolemodel.ROLEID);//取出角色编号
                    Session["rolename"] = rolemodel.ROLENAME;//取出角色名
                    Session["departid"] = usmodel.DEPARTID;
                    Session["departname"] = usmodel.DEPARTNAME;
                    // The department level and class are kept in the session as ints, not strings.
                    Session["departjb"] = Convert.ToInt32(usmodel.DEPARTJB);
                    Session["departfl"] = Convert.ToInt32(usmodel.DEPARTFL);
                    // Reference.aspx shows this name HTML-encoded.
                    Session["username"] = this.TextBox1.Text + "";


                    //向日志查询表里插入数据
                    StringBuilder strSql1 = new StringBuilder();
                    // Only the department name is bound as a parameter; the other values are
                    // quoted into the text. The trailing select returns the new row's identity,
                    // which is discarded.
                    strSql1.Append("insert into [logs](");
                    strSql1.Append("username,departname,active_log,departid,departjb,departfl,logtime");
                    strSql1.Append(")");
                    strSql1.Append(" values (");
                    strSql1.Append("'" + SqlText(TextBox1.Text) + "',");
                    strSql1.Append("@departname,");
                    strSql1.Append("'登陆系统',");
                    strSql1.Append("'" + usmodel.DEPARTID + "',");
                    strSql1.Append("'" + usmodel.DEPARTJB + "',");
                    strSql1.Append("'" + usmodel.DEPARTFL + "',");
                    // The log time is written as text in the server culture's default date format.
                    strSql1.Append("'" + DateTime.Now.ToLocalTime().ToString() + "'");
                    strSql1.Append(")");
                    strSql1.Append(";select @@IDENTITY");
                    DbHelperSQL.GetSingle(strSql1.ToString(), new SqlParameter("@departname", usmodel.DEPARTNAME));//执行sql语句


                    // The redirect happens only after the session values and the log row are
                    // written.
                    Response.Redirect("default.aspx");
                }
                else
                {
                    //弹出窗口
                    this.Response.Write(MessageBox.Show("用户名或密码不正确!"));
                }
            }
            else
            {
                //弹出窗口
                this.Response.Write(MessageBox.Show("验证码不正确!"));
            }
        }
        else
        {
            // Reached when client has 40 or more rows and either decrypted registration field does
            // not match.
            Response.Write(MessageBox.Show("请注册你的软件!"));
        }
    }
}
