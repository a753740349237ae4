/*
 * Adds or edits a row in the whbg table and admits only sessions granted the whbg.aspx# module.
 * With zt set to "1" the form starts empty. Otherwise Page_Load loads the row whose id1 is in
 * Session["id1_cs"], disables the account box and copies that id into ViewState. Button1_Click
 * reads the account box's Enabled state to choose between inserting for an existing client account
 * and updating the loaded row.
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
using System.Web.Profile;

public partial class module_yhda_whbgbj : System.Web.UI.Page
{
    /// <summary>
    /// Doubles single quotes so text fits inside a quoted SQL literal; null gives an empty string.
    /// </summary>
    private static string SqlEscape(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("whbg.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            if (Request.QueryString["zt"].ToString() == "1")
            {
                Title = "添加维护及变更记录";
            }
            else
            {
                Title = "修改维护及变更记录";
                TextBox5.Enabled = false;
                // Keeping the id in ViewState ties later postbacks to the row loaded here, even if
                // Session["id1_cs"] changes in the meantime.
                ViewState["id1_cs"] = Session["id1_cs"];
                StringBuilder swhere = new StringBuilder();
                swhere.Append("select * from whbg where id1= '" + SqlEscape(Session["id1_cs"].ToString()) + "'");

                DataSet ds = DbHelperSQL.Query(swhere.ToString());

                // Rows[0] assumes a row with that id1 exists; a missing row throws.
                TextBox5.Text = ds.Tables[0].Rows[0]["wuseraccount"].ToString();
                TextBox8.Text = ds.Tables[0].Rows[0]["gsjbr"].ToString();
                ASPxMemo1.Text = ds.Tables[0].Rows[0]["sy"].ToString();
                // A null time reads as an empty string, so the date editor is left unset.
                if (ds.Tables[0].Rows[0]["sj"].ToString() != "")
                {
                    ASPxDateEdit1.Date = Convert.ToDateTime(ds.Tables[0].Rows[0]["sj"].ToString());
                }


            }
            this.Page.Response.Expires = 0;
        }

        // Repeated outside IsPostBack so postbacks keep the mode's title.
        if (Request.QueryString["zt"].ToString() == "1")
        {
            Title = "添加维护及变更记录";
        }
        else
        {
            Title = "修改维护及变更记录";
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TextBox5.Enabled == true)//插入
        {
            if (TextBox5.Text != "")
            {
                StringBuilder swhere = new StringBuilder();
                swhere.Append("select * from client where useraccount= '" + SqlEscape(TextBox5.Text.Trim()) + "'");
                DataSet dsw = DbHelperSQL.Query(swhere.ToString());
                // A record may be added only for an account that already exists in client; an
                // unknown account shows a message instead.
                if (dsw.Tables[0].Rows.Count > 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("insert into whbg (");
                    strSql.Append("wuseraccount,sy,gsjbr,sj");
                    strSql.Append(")");
                    strSql.Append(" values (");
                    strSql.Append("'" + SqlEscape(TextBox5.Text) + "',");
                    strSql.Append("'" + SqlEscape(ASPxMemo1.Text) + "',");
                    strSql.Append("'" + SqlEscape(TextBox8.Text) + "',");
                    // The date is always quoted, so a blank editor is sent as '' rather than null.
                    strSql.Append("'" + SqlEscape(ASPxDateEdit1.Text) + "'");
                    strSql.Append(")");
                    strSql.Append(";select @@IDENTITY");
                    DbHelperSQL.GetSingle(strSql.ToString());
                    ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");
                }
                else
                {
                    Response.Write(MessageBox.Show("该用户编号不存在!"));
                    return;
                }
            }
            else
            {
                Response.Write(MessageBox.Show("用户账号不能空!"));
                return;
            }
        }
        else//修改
        {
            // Edit mode has no required field and never changes wuseraccount; it rewrites sy,
            // gsjbr and sj of the row whose id was kept in ViewState.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update whbg set ");
            strSql.Append("sy='" + SqlEscape(ASPxMemo1.Text) + "',");
            strSql.Append("gsjbr='" + SqlEscape(TextBox8.Text) + "',");
            strSql.Append("sj='" + SqlEscape(ASPxDateEdit1.Text) + "'");
            strSql.Append(" where id1='" + SqlEscape(ViewState["id1_cs"].ToString()) + "'");
            DbHelperSQL.ExecuteSql(strSql.ToString());
            ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");
        }
    }
}
