/*
 * Code-behind for a dialog that adds or edits one row of the gsryxx table. The query-string value
 * zt chooses the mode: "1" means add, and any other value means edit the row whose id the list
 * page left in Session["ryid_cs"]. In edit mode the first request loads that row into the inputs
 * and copies the id into ViewState. Button1 then runs an INSERT or an UPDATE built from the
 * inputs, with each value passed through SqlEscape. After a save, a startup script shows an alert
 * and closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTabControl;

public partial class module_jbxx_gsrybj : System.Web.UI.Page
{


    protected void Page_Load(object sender, EventArgs e)
    {

        // The page opens only with the same session check the list page uses: dl must be "y" and
        // module_cs must contain "gsryxx.aspx#"; otherwise the user is sent to the login page.
        if (Session["dl"]!="y"|| Session["module_cs"].ToString().IndexOf("gsryxx.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        // Inputs are filled only on the first request, so a Button1 postback keeps the user's
        // edits instead of reloading the stored row over them.
        if (!IsPostBack)
        {

            if (Request.QueryString["zt"].ToString() == "1")
            {
                this.Title = "添加公司人员信息";
            }
            else
            {
                this.Title = "修改公司人员信息";
                // Later code reads the id from ViewState, so the save targets the row loaded here
                // even if the list page changes Session["ryid_cs"] while the dialog is open.
                ViewState["ryid_cs"] = Session["ryid_cs"];

                StringBuilder strSql3;
                strSql3 = new StringBuilder();
                // SqlEscape doubles quotes inside the id literal, so an id of a'b is sent as
                // 'a''b'.
                strSql3.Append("select * from gsryxx where id= '" + SqlEscape(Session["ryid_cs"].ToString()) + "'");
                DataSet dr = DbHelperSQL.Query(strSql3.ToString());

                // Only the first returned row is read; if no row matches the id, Rows[0] throws.
                TextBox5.Text = dr.Tables[0].Rows[0]["name"].ToString();
                TextBox13.Text = dr.Tables[0].Rows[0]["idcode"].ToString();
                TextBox9.Text = dr.Tables[0].Rows[0]["xl"].ToString();
                TextBox10.Text = dr.Tables[0].Rows[0]["tel"].ToString();
                TextBox8.Text = dr.Tables[0].Rows[0]["email"].ToString();
                TextBox11.Text = dr.Tables[0].Rows[0]["address"].ToString();
                TextBox14.Text = dr.Tables[0].Rows[0]["bm"].ToString();
                TextBox15.Text = dr.Tables[0].Rows[0]["zw"].ToString();
                // FindByText returns null when no item's text equals the stored sex, IndexOf(null)
                // gives -1, and setting SelectedIndex to -1 clears the selection.
                DropDownList1.SelectedIndex = DropDownList1.Items.IndexOf(DropDownList1.Items.FindByText(dr.Tables[0].Rows[0]["sex"].ToString()));
                ASPxMemo1.Text = dr.Tables[0].Rows[0]["bz"].ToString();
            }
            // An expiry of 0 stops the browser from reusing a cached copy when the dialog is
            // opened again.
            this.Page.Response.Expires = 0;
        }
        // The title is set again on every request, postbacks included, so the caption matches the
        // mode after Button1 posts back.
        if (Request.QueryString["zt"].ToString() == "1")
        {
            this.Title = "添加公司人员信息";
        }
        else
        {
            this.Title = "修改公司人员信息";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The form posts back to the same URL, query string included, so zt is still available
        // here.
        if (Request.QueryString["zt"].ToString() == "1")
        {
            // Only the name is required; any other empty input is stored as an empty string.
            if (TextBox5.Text != "")
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into gsryxx(");
                strSql.Append("name,idcode,xl,tel,email,address,bm,zw,sex,bz");
                strSql.Append(")");
                strSql.Append(" values (");
                strSql.Append("'" + SqlEscape(this.TextBox5.Text) + "',");
                strSql.Append("'" + SqlEscape(this.TextBox13.Text) + "',");
                strSql.Append("'" + SqlEscape(this.TextBox9.Text) + "',");
                strSql.Append("'" + SqlEscape(this.TextBox10.Text) + "',");
                strSql.Append("'" + SqlEscape(this.TextBox8.Text) + "',");
                strSql.Append("'" + SqlEscape(this.TextBox11.Text) + "',");
                strSql.Append("'" + SqlEscape(this.TextBox14.Text) + "',");
                strSql.Append("'" + SqlEscape(this.TextBox15.Text) + "',");
                // Text on a DropDownList returns the selected item's value.
                strSql.Append("'" + SqlEscape(this.DropDownList1.Text) + "',");
                strSql.Append("'" + SqlEscape(this.ASPxMemo1.Text) + "'");
                strSql.Append(")");
                strSql.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSql.ToString());
                // The alert-and-close script runs when the response loads, and closing ends the
                // showModalDialog call on the list page, which then posts back to refresh its
                // grid.
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");
            }
            else
            {
                // The dialog stays open so the user can enter a name.
                Response.Write(MessageBox.Show("姓名不能空!"));
            }
        }
        else
        {
            if (TextBox5.Text != "")
            {
                StringBuilder strSql2;
                strSql2 = new StringBuilder();
                strSql2.Append("update gsryxx set ");
                strSql2.Append("name='" + SqlEscape(this.TextBox5.Text) + "',");
                strSql2.Append("idcode='" + SqlEscape(this.TextBox13.Text) + "',");
                strSql2.Append("xl='" + SqlEscape(this.TextBox9.Text) + "',");
                strSql2.Append("tel='" + SqlEscape(this.TextBox10.Text) + "',");
                strSql2.Append("email='" + SqlEscape(this.TextBox8.Text) + "',");
                strSql2.Append("address='" + SqlEscape(this.TextBox11.Text) + "',");
                strSql2.Append("bm='" + SqlEscape(this.TextBox14.Text) + "',");
                strSql2.Append("zw='" + SqlEscape(this.TextBox15.Text) + "',");
                strSql2.Append("sex='" + SqlEscape(this.DropDownList1.Text) + "',");
                strSql2.Append("bz='" + SqlEscape(this.ASPxMemo1.Text) + "'");
                // The WHERE clause uses the id captured in ViewState at load, not the current
                // session value.
                strSql2.Append(" where id='" + SqlEscape(ViewState["ryid_cs"].ToString()) + "'");
                DbHelperSQL.ExecuteSql(strSql2.ToString());
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");
            }
            else
            {
                Response.Write(MessageBox.Show("姓名不能空!"));
            }
        }

    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Closing without saving still returns control to the list page, which refreshes its grid.
        ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a '...' SQL literal; null passes
    /// through, and concatenating null into a literal gives ''.
    /// </summary>
    private static string SqlEscape(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }


}
