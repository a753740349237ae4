/*
 * Add and edit dialog for one qtprice row, opened from cssz.aspx. The query-string value zt
 * chooses the mode: "1" adds, and any other value edits the row whose qtid cssz.aspx left in
 * Session["cssz3_cs"]. In edit mode the name box is disabled, and Button1 uses that Enabled state
 * to choose between INSERT and UPDATE. Both save paths close the window, which lets the opener's
 * script post back and refresh its grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Data.SqlClient;
using System.Data.OleDb; 

public partial class module_jbxx_qtpricebj : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This is the same check as cssz.aspx, so access follows that page's permission entry.
        if ((Session["dl"] != "y") || (Session["module_cs"].ToString().IndexOf("cssz.aspx#") == -1))
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!this.IsPostBack)
        {

            if (Request.QueryString["zt"].ToString() == "1")
            {
                Title = "添加其它费率";
            }
            else
            {
                Title = "修改其它费率";

                // Disabling the name both fixes it during edits and marks edit mode for Button1.
                TextBox25.Enabled = false;
                // Copies the key into ViewState so Save updates the row loaded here, even if the
                // session key changes meanwhile.
                ViewState["cssz3_cs"] = Session["cssz3_cs"];
                StringBuilder strSql = new StringBuilder();
                strSql.Append(@"select * from qtprice where qtid= @qtid");

                DataSet myDs = DbHelperSQL.Query(strSql.ToString(), new SqlParameter("@qtid", Session["cssz3_cs"].ToString()));
                TextBox25.Text = myDs.Tables[0].Rows[0]["qtname"].ToString();
                TextBox29.Text = myDs.Tables[0].Rows[0]["qtprice"].ToString();

                // List items are matched by text. When the stored value matches no item,
                // FindByText returns null, IndexOf returns -1, and no item stays selected.
                DropDownList2.SelectedIndex = DropDownList2.Items.IndexOf(DropDownList2.Items.FindByText(myDs.Tables[0].Rows[0]["qtlx"].ToString()));
                DropDownList3.SelectedIndex = DropDownList3.Items.IndexOf(DropDownList3.Items.FindByText(myDs.Tables[0].Rows[0]["qy"].ToString()));

            }

            // Expires = 0 marks the response as already expired, so the dialog is fetched anew
            // rather than shown from cache.
            this.Page.Response.Expires = 0;
        }


        // The title is set again outside the first-load block so that postbacks get it too.
        if (Request.QueryString["zt"].ToString() == "1")
        {
            Title = "添加其它费率";
        }
        else
        {
            Title = "修改其它费率";
        }
    }

   
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Closes the dialog without saving; the opener still posts back as Button23 afterwards.
        ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // TextBox25 is enabled only in add mode.
        if (TextBox25.Enabled)
        {

            if (TextBox25.Text != "" && TextBox29.Text != "" )
            {


                // Names must be unique: if a row already has the trimmed name, the insert stops
                // with a message.
                StringBuilder strSql1 = new StringBuilder();
                strSql1.Append(@"select * from qtprice where qtname= @qtname");
                DataSet myDs = DbHelperSQL.Query(strSql1.ToString(), new SqlParameter("@qtname", TextBox25.Text.Trim()));

                if (myDs.Tables[0].Rows.Count > 0)
                {
                    Response.Write(MessageBox.Show("该其它费用名称已经存在，不能重复!"));
                    return;
                }

                StringBuilder strSql = new StringBuilder();
                strSql.Append(@"insert into qtprice(");
                strSql.Append("qtname,qtprice,qtlx,qy");
                strSql.Append(")");

                strSql.Append(" values (");
                strSql.Append("@qtname,");
                strSql.Append("@qtprice,");
                strSql.Append("@qtlx,");
                strSql.Append("@qy");
                strSql.Append(")");
                strSql.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSql.ToString(),
                    new SqlParameter("@qtname", TextBox25.Text),
                    new SqlParameter("@qtprice", TextBox29.Text),
                    new SqlParameter("@qtlx", DropDownList2.Text),
                    new SqlParameter("@qy", DropDownList3.Text));
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");

            }
            else
            {
                Response.Write(MessageBox.Show("所有项目不能空!"));
                return;
            }
        }
        else
        {
            // The update leaves qtname unchanged, matching the disabled name box.
            if (TextBox25.Text != "" && TextBox29.Text != "")
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(@"update qtprice set ");
                strSql.Append("qtprice=@qtprice,");
                strSql.Append("qtlx=@qtlx,");
                strSql.Append("qy=@qy");
                strSql.Append(" where qtid=@qtid");
                DbHelperSQL.ExecuteSql(strSql.ToString(),
                    new SqlParameter("@qtprice", TextBox29.Text),
                    new SqlParameter("@qtlx", DropDownList2.Text),
                    new SqlParameter("@qy", DropDownList3.Text),
                    new SqlParameter("@qtid", ViewState["cssz3_cs"].ToString()));

                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");
            }
            else
            {
                Response.Write(MessageBox.Show("所有项目不能空!"));
                return;
            }
        }
    }
}
