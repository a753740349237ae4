/*
 * Records a standalone qtdata entry for a named payer. Page_Load admits only sessions allowed
 * qtsr.aspx, and Button1_Click checks the name and amount, inserts the row and then clears the
 * form through Button2_Click.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Web;

public partial class module_jfgl_qtsrbj : System.Web.UI.Page
{
    private static string SqlEscape(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("qtsr.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
        }
    }
    /// <summary>
    /// Resets the name and remark to empty and the amount to 0.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        TextBox25.Text = "";
        TextBox26.Text = "";
        TextBox23.Text = "0";
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TextBox25.Text != "")
        {
            // The amount check compares text, so only an empty box and the exact strings 0, 0.0
            // and 0.00 are refused; a non-numeric entry makes Convert.ToDecimal throw below.
            if (TextBox23.Text != "" && TextBox23.Text !="0" && TextBox23.Text != "0.0" && TextBox23.Text != "0.00")
            {
            StringBuilder strSqlsc = new StringBuilder();
            strSqlsc.Append("insert into qtdata(");
            strSqlsc.Append("qaccountname,qname,qjdate,sfdd,qprice,qsyear,qsmonth,qoper,bz");
            strSqlsc.Append(")");
            strSqlsc.Append(" values (");
            strSqlsc.Append("'" + SqlEscape(TextBox25.Text) + "',");
            strSqlsc.Append("'" + SqlEscape(DropDownList1.Text) + "',");
            strSqlsc.Append("'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',");
            // The row is tagged 单独 and stamped with the current date, year and month, with the
            // session's username as qoper.
            strSqlsc.Append("'单独',");
            strSqlsc.Append(Convert.ToDecimal(TextBox23.Text).ToString() + ",");
            strSqlsc.Append("'" + System.DateTime.Now.ToString("yyyy") + "',");
            strSqlsc.Append("'" + System.DateTime.Now.ToString("MM") + "',");
            strSqlsc.Append("'" + SqlEscape(Session["username"].ToString()) + "',");
            strSqlsc.Append("'" + SqlEscape(TextBox26.Text) + "'");
            strSqlsc.Append(")");
            strSqlsc.Append(";select @@IDENTITY");
            DbHelperSQL.GetSingle(strSqlsc.ToString());
            ASPxCheckBox1.Checked = true;
            Button2_Click(sender, e);
            }
            else
            {
                Response.Write(MessageBox.Show("缴费金额不能空或0!"));
            }
        }
        else
        {
            Response.Write(MessageBox.Show("请输入缴费人名称!"));

        }
    }
}
