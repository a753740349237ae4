/*
 * Modal editor for one bzwx row: zt=1 in the query string adds a new row, and any other value
 * edits the row whose id is in Session["bid_cs"]. On the first load it fills DropDownList1 from
 * cssz and, in edit mode, copies the row into the form. Button1 validates the form and either
 * inserts or updates, then shows an alert and closes the window; the opening list page then posts
 * back to refresh its grid. Button2 closes without saving. The zt parameter must be present on
 * every request, because each branch calls ToString on it.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxGridView;

public partial class ServiceRequestEditPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Uses the same access check as the list page, so the editor is reachable only with that
        // module's permission.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("bzwx.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            // Stops the handler so no query or control setup runs after the redirect.
            return;
        }
        if (!IsPostBack)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select csmc,cslb from cssz");
            DataSet ds = DbHelperSQL.Query(strSql.ToString());

            DropDownList1.Items.Clear();
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // ItemArray[1] is cslb, the second column of the select, so only cssz rows of that
                // one category become region choices.
                if (ds.Tables[0].Rows[i].ItemArray[1].ToString() == "区域")
                    DropDownList1.Items.Add(ds.Tables[0].Rows[i]["csmc"].ToString());
            }

            if (Request.QueryString["zt"].ToString() == "1")
            {
                this.Title = "添加报装维修资料";
            }
            else
            {
                this.Title = "修改报装维修资料";
                // The id is copied into ViewState so the later update targets the row that was
                // opened, even if the list page changes Session["bid_cs"] while this dialog is
                // open.
                ViewState["bid_cs"] = Session["bid_cs"];

                StringBuilder strSql1 = new StringBuilder();
                // Expects the id to match a row, because every line below reads Rows[0].
                strSql1.Append("select * from bzwx where id= '" + SqlText(Session["bid_cs"].ToString()) + "'");
                DataSet ds1 = DbHelperSQL.Query(strSql1.ToString());

                TextBox5.Text = ds1.Tables[0].Rows[0]["sqname"].ToString();
                TextBox9.Text = ds1.Tables[0].Rows[0]["lxr"].ToString();
                TextBox10.Text = ds1.Tables[0].Rows[0]["tel"].ToString();
                TextBox8.Text = ds1.Tables[0].Rows[0]["email"].ToString();
                TextBox11.Text = ds1.Tables[0].Rows[0]["sqaddress"].ToString();
                // Drop-down selections are matched by display text against the stored column
                // values.
                DropDownList1.SelectedIndex = DropDownList1.Items.IndexOf(DropDownList1.Items.FindByText(ds1.Tables[0].Rows[0]["sqarea"].ToString()));
                DropDownList2.SelectedIndex = DropDownList2.Items.IndexOf(DropDownList2.Items.FindByText(ds1.Tables[0].Rows[0]["sqlb"].ToString()));
                // A null date column becomes an empty string, and the editor then keeps its
                // default value instead of parsing.
                if (ds1.Tables[0].Rows[0]["sqsj"].ToString() != "")
                    ASPxDateEdit1.Date = Convert.ToDateTime(ds1.Tables[0].Rows[0]["sqsj"].ToString());
                ASPxMemo2.Text = ds1.Tables[0].Rows[0]["sqyy"].ToString();
                TextBox12.Text = ds1.Tables[0].Rows[0]["fzr"].ToString();
                if (ds1.Tables[0].Rows[0]["jgsj"].ToString() != "")
                    ASPxDateEdit2.Date = Convert.ToDateTime(ds1.Tables[0].Rows[0]["jgsj"].ToString());
                DropDownList3.SelectedIndex = DropDownList3.Items.IndexOf(DropDownList3.Items.FindByText(ds1.Tables[0].Rows[0]["jgqk"].ToString()));
                ASPxMemo1.Text = ds1.Tables[0].Rows[0]["jgxj"].ToString();
            }
            // An expiry of 0 asks the browser not to reuse a cached copy, so each open shows
            // current data.
            this.Response.Expires = 0;
        }

        // Sets the title again on postbacks, because the first-load branch above runs only once.
        if (Request.QueryString["zt"].ToString() == "1")
        {
            this.Title = "添加报装维修资料";
        }
        else
        {
            this.Title = "修改报装维修资料";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["zt"].ToString() == "1")
        {
            // The applicant name and the sqsj date are required; otherwise a message is written
            // and nothing is saved.
            if (TextBox5.Text != "" && ASPxDateEdit1.Text != "")
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into bzwx(");
                strSql.Append("sqname,lxr,tel,email,sqaddress,sqarea,sqlb,sqsj,sqyy,fzr,jgsj,jgqk,jgxj");
                strSql.Append(")");
                strSql.Append(" values (");
                strSql.Append("'" + SqlText(TextBox5.Text) + "',");
                strSql.Append("'" + SqlText(TextBox9.Text) + "',");
                strSql.Append("'" + SqlText(TextBox10.Text) + "',");
                strSql.Append("'" + SqlText(TextBox8.Text) + "',");
                strSql.Append("'" + SqlText(TextBox11.Text) + "',");
                strSql.Append("'" + SqlText(DropDownList1.Text) + "',");
                strSql.Append("'" + SqlText(DropDownList2.Text) + "',");
                if (ASPxDateEdit1.Text != "")
                {
                    strSql.Append("'" + SqlText(ASPxDateEdit1.Text) + "',");
                }
                else
                {
                    strSql.Append("null,");
                }
                strSql.Append("'" + SqlText(ASPxMemo2.Text) + "',");
                strSql.Append("'" + SqlText(TextBox12.Text) + "',");
                // An empty completion date is stored as SQL null, not as an empty string.
                if (ASPxDateEdit2.Text != "")
                {
                    strSql.Append("'" + SqlText(ASPxDateEdit2.Text) + "',");
                }
                else
                {
                    strSql.Append("null,");
                }
                strSql.Append("'" + SqlText(DropDownList3.Text) + "',");
                strSql.Append("'" + SqlText(ASPxMemo1.Text) + "'");
                strSql.Append(")");
                strSql.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSql.ToString());

                // Closing the dialog returns control to the list page's showModalDialog call,
                // whose __doPostBack then reloads the grid.
                this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");
            }
            else
            {
                Response.Write(MessageBox.Show("申请人名称、申请时间不能空!"));
            }
        }
        else
        {
            // Edit mode applies the same required-field rule before the update.
            if (TextBox5.Text != "" && ASPxDateEdit1.Text != "")
            {
                StringBuilder strSql1 = new StringBuilder();
                strSql1.Append("update bzwx set ");
                strSql1.Append("sqname='" + SqlText(TextBox5.Text) + "',");
                strSql1.Append("lxr='" + SqlText(TextBox9.Text) + "',");
                strSql1.Append("tel='" + SqlText(TextBox10.Text) + "',");
                strSql1.Append("email='" + SqlText(TextBox8.Text) + "',");
                strSql1.Append("sqaddress='" + SqlText(TextBox11.Text) + "',");
                strSql1.Append("sqarea='" + SqlText(DropDownList1.Text) + "',");
                strSql1.Append("sqlb='" + SqlText(DropDownList2.Text) + "',");
                if (ASPxDateEdit1.Text != "")
                {
                    strSql1.Append("sqsj='" + SqlText(ASPxDateEdit1.Text) + "',");
                }
                else
                {
                    strSql1.Append("sqsj=null,");
                }
                strSql1.Append("sqyy='" + SqlText(ASPxMemo2.Text) + "',");
                strSql1.Append("fzr='" + SqlText(TextBox12.Text) + "',");
                if (ASPxDateEdit2.Text != "")
                {
                    strSql1.Append("jgsj='" + SqlText(ASPxDateEdit2.Text) + "',");
                }
                else
                {
                    // Clearing the completion date in edit mode sets jgsj back to null.
                    strSql1.Append("jgsj=null,");
                }
                strSql1.Append("jgqk='" + SqlText(DropDownList3.Text) + "',");
                strSql1.Append("jgxj='" + SqlText(ASPxMemo1.Text) + "'");
                // Targets the id saved in ViewState on the first load, not the current session
                // value.
                strSql1.Append(" where id='" + SqlText(ViewState["bid_cs"].ToString()) + "'");
                DbHelperSQL.ExecuteSql(strSql1.ToString());

                this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");
            }
            else
            {
                Response.Write(MessageBox.Show("申请人名称、申请时间不能空!"));
            }
        }
    }
    /// <summary>
    /// Closes the dialog without writing anything; the opener still posts back and refreshes.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
    }
    /// <summary>
    /// Same quote doubling as the list page: a'b becomes a''b, and null becomes an empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
}
