/*
 * Registration dialog opened by the rjzc page. Page_Load shows a code from HardwareInfo.Getjqm in
 * TextBox25. Button1 DES-decrypts the two entered codes with a fixed key and compares them with
 * values wrapped as "w…b". If both match, it stores the encrypted inputs in ParamInfo.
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

public partial class module_xtgl_rjzcbj : System.Web.UI.Page
{    
    protected void Page_Load(object sender, EventArgs e)
    {
        // The check uses the "rjzc.aspx#" key, so any user who may open the opening page may also
        // use this dialog.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("rjzc.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        HardwareInfo hwi = new HardwareInfo();
        // Runs on every request, postbacks included, so TextBox25 always holds the value freshly
        // read from Getjqm.
        TextBox25.Text = hwi.Getjqm();
        
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {        
            StringBuilder sr = new StringBuilder();
            sr.Append("select * from ParamInfo");
            DataSet ds = DbHelperSQL.Query(sr.ToString());        
            DesCrypto sff = new DesCrypto();
            string a = sff.DecryptDES(this.TextBox26.Text, "DESKEY00");
            string b = sff.DecryptDES(this.TextBox27.Text, "DESKEY00");
            // Expected plaintexts: the first code must decrypt to the first ParamInfo row's
            // DepName between "w" and "b" (DepName "ABC" gives "wABCb"), and the second to the
            // shown code wrapped the same way.
            string c ="w"+ ds.Tables[0].Rows[0]["DepName"].ToString()+"b";
            string d ="w"+ this.TextBox25.Text+"b";
            if (a == c && b == d)
            {        
                StringBuilder sb = new StringBuilder();
                sb.Append("update ParamInfo set ");
                // The update has no WHERE clause, so every ParamInfo row receives the entered
                // codes as typed, not decrypted.
                sb.Append("zc1=@zc1," );
                sb.Append("zc2=@zc2");
                DbHelperSQL.ExecuteSql(sb.ToString(),
                    new SqlParameter("@zc1", this.TextBox26.Text),
                    new SqlParameter("@zc2", this.TextBox27.Text));
                Response.Write(MessageBox.Show("注册成功!"));
            }
            else
            {              
                Response.Write(MessageBox.Show("注册码不正确!"));
            }
        }           

}
