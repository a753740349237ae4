/*
 * Add-or-edit dialog for one user, opened from the user list. The first load fills the role combo
 * with every ROLEID and chooses the mode from the zt query value: "1" adds a user, and any other
 * value loads Session["user_cs"] into the form and locks the username box. Button1 tells the modes
 * apart by whether TextBox1 is enabled. It looks up the selected role's ROLENAME and stores it
 * beside the ROLEID, then inserts or updates the USER row. After saving it alerts and closes the
 * dialog, which lets the opener's postback refresh its grid.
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

public partial class UserEditPage : System.Web.UI.Page
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
       
        // This uses the user-list key "yhgl.aspx#", so rights to the list also grant rights to
        // this dialog.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("yhgl.aspx#") == -1)
        {               
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!Page.IsPostBack)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select ROLEID from ROLE order by ROLEID");
            DataSet ds = DbHelperSQL.Query(sb.ToString());
            this.ASPxComboBox1.Items.Clear();
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // Each ROLEID is added as item text, so later code reads the selected role id back
                // as a string.
                this.ASPxComboBox1.Items.Add(ds.Tables[0].Rows[i].ItemArray[0].ToString());
            }
            // Defaults to the first role; in edit mode this is replaced by the user's own role
            // below.
            this.ASPxComboBox1.SelectedIndex = 0;
            if (Request.QueryString["zt"].ToString() == "1")
            {
                this.Title = "添加用户";
            }
            else
            {
                this.Title = "修改用户";
                // Disabling the username box marks edit mode for Button1, since the Enabled state
                // is kept across postbacks.
                TextBox1.Enabled = false;
                StringBuilder sb1 = new StringBuilder();
                sb1.Append("select USERNAME,PASSWORD,Depart_id,Depart_name,ROLEID from [USER] where USERNAME= @USERNAME");
                DataSet ds1 = DbHelperSQL.Query(sb1.ToString(), new SqlParameter("@USERNAME", Session["user_cs"].ToString()));
                // Column order follows the select list: username, password, Depart_id, Depart_name
                // and ROLEID go into TextBox1 to TextBox4 and the combo.
                TextBox1.Text = ds1.Tables[0].Rows[0].ItemArray[0].ToString();
                TextBox2.Text = ds1.Tables[0].Rows[0].ItemArray[1].ToString();
                TextBox3.Text = ds1.Tables[0].Rows[0].ItemArray[2].ToString();
                TextBox4.Text = ds1.Tables[0].Rows[0].ItemArray[3].ToString();
                // The combo is matched by role id text; IndexOfText returns -1 when the stored
                // role is no longer listed.
                this.ASPxComboBox1.SelectedIndex = this.ASPxComboBox1.Items.IndexOfText(ds1.Tables[0].Rows[0].ItemArray[4].ToString());
            }
            // Expires = 0 makes the dialog content expire at once, so the browser does not show a
            // stale copy of the form on reopening.
            this.Page.Response.Expires = 0;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {        
        // An enabled username box means add mode, and a disabled one means edit mode.
        if (TextBox1.Enabled)
        {
            if (TextBox1.Text != "")
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select * from [USER] where USERNAME= @USERNAME");
                DataSet ds = DbHelperSQL.Query(sb.ToString(), new SqlParameter("@USERNAME", TextBox1.Text));
                // An existing row with the same username stops the insert and leaves the dialog
                // open with a message.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Response.Write(MessageBox.Show("该用户账号已经存在，不能重复!"));                   
                    return;
                }
                else
                {
                    StringBuilder sb1 = new StringBuilder();
                    sb1.Append("select ROLENAME from ROLE where ROLEID= @ROLEID");
                    // The role name is read from ROLE and stored on the user row next to ROLEID;
                    // this expects the selected id to exist in ROLE.
                    DataSet ds1 = DbHelperSQL.Query(sb1.ToString(), new SqlParameter("@ROLEID", this.ASPxComboBox1.SelectedItem.Text.ToString()));
                    StringBuilder strSql1 = new StringBuilder();
                    strSql1.Append("insert into [USER](");
                    strSql1.Append("USERNAME,PASSWORD,rolename,Depart_id,Depart_name,ROLEID");
                    strSql1.Append(")");
                    strSql1.Append(" values (");
                    strSql1.Append("@USERNAME,");
                    strSql1.Append("@PASSWORD,");
                    strSql1.Append("@rolename,");                    
                    strSql1.Append("@Depart_id,");
                    strSql1.Append("@Depart_name,");
                    strSql1.Append("@ROLEID");
                    strSql1.Append(")");
                    strSql1.Append(";select @@IDENTITY");
                    // GetSingle returns the new identity value, which is not used here.
                    DbHelperSQL.GetSingle(strSql1.ToString(),
                        new SqlParameter("@USERNAME", this.TextBox1.Text),
                        new SqlParameter("@PASSWORD", this.TextBox2.Text),
                        new SqlParameter("@rolename", ds1.Tables[0].Rows[0].ItemArray[0].ToString()),
                        new SqlParameter("@Depart_id", this.TextBox3.Text),
                        new SqlParameter("@Depart_name", this.TextBox4.Text),
                        new SqlParameter("@ROLEID", this.ASPxComboBox1.Text + ""));                   
                    // Closing the dialog lets the opener's __doPostBack run and rebind the user
                    // grid.
                    this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");
                }
            }
            else
            {
                Response.Write(MessageBox.Show("用户账号不能空!"));
            }
        }
        else
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select ROLENAME from ROLE where ROLEID= @ROLEID");
            DataSet ds = DbHelperSQL.Query(sb.ToString(), new SqlParameter("@ROLEID", this.ASPxComboBox1.SelectedItem.Text.ToString()));
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("update [USER] set ");
            sb1.Append("[USERNAME]=@USERNAME,");
            sb1.Append("[PASSWORD]=@PASSWORD,");
            sb1.Append("[ROLEID]=@ROLEID,");
            sb1.Append("rolename=@rolename,");            
            sb1.Append("Depart_name=@Depart_name,");
            sb1.Append("Depart_id=@Depart_id");
            // Both @USERNAME and @OLDUSERNAME come from TextBox1, which is locked in edit mode, so
            // the username stays the same and only the other fields change.
            sb1.Append(" where [USERNAME]=@OLDUSERNAME");
            DbHelperSQL.ExecuteSql(sb1.ToString(),
                new SqlParameter("@USERNAME", this.TextBox1.Text),
                new SqlParameter("@PASSWORD", this.TextBox2.Text),
                new SqlParameter("@ROLEID", this.ASPxComboBox1.Text + ""),
                new SqlParameter("@rolename", ds.Tables[0].Rows[0].ItemArray[0].ToString()),
                new SqlParameter("@Depart_name", this.TextBox4.Text),
                new SqlParameter("@Depart_id", this.TextBox3.Text),
                new SqlParameter("@OLDUSERNAME", this.TextBox1.Text));           
            this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");          
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Closes the dialog without saving anything.
        this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
     }
}
