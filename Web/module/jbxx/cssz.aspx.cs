/*
 * Runs a settings screen. Three grids list the rows of the cssz, rate and qtprice tables, and two
 * forms edit the first row of tscssz and the first row of ParamInfo. Page_Load checks the session
 * login flags, binds all three grids on every request, and fills the forms only on first load.
 * Focusing a grid row stores that row's key in session as cssz1_cs, cssz2_cs or cssz3_cs. The
 * delete buttons read those keys, and the edit buttons open qtpricebj.aspx or ratebj.aspx in a
 * modal dialog that reads the same key. When a dialog closes, a script posts back as Button23, and
 * its handler rebinds the rate and qtprice grids.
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

public partial class module_jbxx_cssz : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Requests go to the login page when dl is not "y" or when the module_cs list lacks
        // "cssz.aspx#".
        if ((Session["dl"] != "y") || (Session["module_cs"].ToString().IndexOf("cssz.aspx#") == -1))
        {
            Response.Redirect("~/login.aspx");
            return;
        }

        // These are client-side confirm prompts: returning false from onclick cancels the
        // postback, so the delete handlers run only after the user agrees.
        Button4.Attributes["onclick"] = "javascript: return confirm('将删除该参数，确定要删除吗？');";
        Button19.Attributes["onclick"] = "javascript: return confirm('将删除该费率设置，确定要删除吗？');";
        Button22.Attributes["onclick"] = "javascript: return confirm('将删除该其它费用设置，确定要删除吗？');";

        // The grids are bound on every request, postbacks included, so focus events and deletes
        // work against rows that match the current table contents.
        StringBuilder strSql_cs = new StringBuilder();
        strSql_cs.Append(@"select * from cssz order by cslb,csmc");
        DataSet myDs_cs = DbHelperSQL.Query(strSql_cs.ToString());
        ASPxGridView1.DataSource = myDs_cs;
        ASPxGridView1.DataBind();

        StringBuilder strSql_rate = new StringBuilder();
        strSql_rate.Append(@"select * from rate order by yslx");
        DataSet myDs_rate = DbHelperSQL.Query(strSql_rate.ToString());
        ASPxGridView2.DataSource = myDs_rate;
        ASPxGridView2.DataBind();

        StringBuilder strSql_qt = new StringBuilder();
        strSql_qt.Append(@"select * from qtprice order by qtname");
        DataSet myDs_qt = DbHelperSQL.Query(strSql_qt.ToString());
        ASPxGridView3.DataSource = myDs_qt;
        ASPxGridView3.DataBind();

        // The form fields are filled only on first load. On a postback they keep the posted
        // values, which Button7 and Button16 read before saving.
        if (!this.IsPostBack)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select * from tscssz");
            DataSet myDs = DbHelperSQL.Query(strSql.ToString());
            // Only row 0 of tscssz is read. A flag stored as "1" checks the box and any other
            // value clears it.
            if (myDs.Tables[0].Rows[0]["sfdy"].ToString() == "1")
            {
                CheckBox1.Checked = true;
            }
            else
            {
                CheckBox1.Checked = false;
            }

            if (myDs.Tables[0].Rows[0]["sftd"].ToString() == "1")
            {
                CheckBox2.Checked = true;
            }
            else
            {
                CheckBox2.Checked = false;
            }
           

            if (myDs.Tables[0].Rows[0]["sfyl"].ToString() == "1")
            {
                CheckBox3.Checked = true;
            }
            else
            {
                CheckBox3.Checked = false;
            }
           
            TextBox11.Text = myDs.Tables[0].Rows[0]["zdye"].ToString();
            TextBox12.Text = myDs.Tables[0].Rows[0]["znjbl"].ToString();
            TextBox13.Text = myDs.Tables[0].Rows[0]["znjts"].ToString();

            StringBuilder strSql_1 = new StringBuilder();
            strSql_1.Append(@"select * from ParamInfo");
            DataSet myDs_1 = DbHelperSQL.Query(strSql_1.ToString());

            TextBox1.Text = myDs_1.Tables[0].Rows[0]["DepName"].ToString();
            TextBox18.Text = myDs_1.Tables[0].Rows[0]["ServiceTel"].ToString();
            TextBox19.Text = myDs_1.Tables[0].Rows[0]["Address"].ToString();
            TextBox20.Text = myDs_1.Tables[0].Rows[0]["ggxx"].ToString();

            // sfxs uses "√" as its true value, unlike the "1"/"0" flags above, and Button16 writes
            // the same mark.
            if (myDs.Tables[0].Rows[0]["sfxs"].ToString() == "√")
            {
                CheckBox4.Checked = true;
            }
            else
            {
                CheckBox4.Checked = false;
            }

            TextBox14.Text = myDs.Tables[0].Rows[0]["rkjs"].ToString();
            TextBox15.Text = myDs.Tables[0].Rows[0]["tzl"].ToString();
            TextBox16.Text = myDs.Tables[0].Rows[0]["jmysl"].ToString();
            TextBox17.Text = myDs.Tables[0].Rows[0]["hbjj"].ToString();      
        }
    }

   
    /// <summary>
    /// Only writes a message-box script; no data changes.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Write(MessageBox.Show("演示版功能限制!"));
    }


    /// <summary>
    /// Keeps the focused row's id in session so that Button4, on a later postback, knows which cssz
    /// row to delete.
    /// </summary>
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        Session["cssz1_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "id");
    }

    protected void Button4_Click(object sender, EventArgs e)
    {

        // This key stays null until a row of the first grid has been focused in this session.
        if (Session["cssz1_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要删除的记录!"));
            return;
        }

        StringBuilder strSql = new StringBuilder();
        strSql.Append(@"delete cssz ");
        strSql.Append(" where id=@id");
        DbHelperSQL.ExecuteSql(strSql.ToString(), new SqlParameter("@id", Session["cssz1_cs"].ToString().Trim()));
        // Rerunning Page_Load repeats the login check and rebinds all grids. Because this is a
        // postback, the form fields are left as posted.
        Page_Load(sender, e); 
    }


    protected void Button7_Click(object sender, EventArgs e)
    {
        // Only the three text fields of this form are required; the ParamInfo fields may be empty.
        if (TextBox11.Text == "" || TextBox12.Text == "" || TextBox13.Text == "")
        {
            Response.Write(MessageBox.Show("参数不能为空!"));
            return;
        }

        // The UPDATE has no WHERE clause, so it sets these columns on every tscssz row, while
        // Page_Load and this method read back only the first row.
        StringBuilder strSql = new StringBuilder();
        strSql.Append(@"update tscssz set ");
        
        // Check boxes become the literal '1' or '0' in the SQL text, while typed values go through
        // parameters.
        if (CheckBox1.Checked)
        {
            strSql.Append("sfdy='1',");
        }
        else
        {
            strSql.Append("sfdy='0',");
        }
        if (CheckBox2.Checked)
        {
            strSql.Append("sftd='1',");
        }
        else
        {
            strSql.Append("sftd='0',");
        }
        if (CheckBox3.Checked)
        {
            strSql.Append("sfyl='1',");
        }
        else
        {
            strSql.Append("sfyl='0',");
        }


        strSql.Append("zdye=@zdye,");
        strSql.Append("znjbl=@znjbl,");
        strSql.Append("znjts=@znjts");

        DbHelperSQL.ExecuteSql(strSql.ToString(),
            new SqlParameter("@zdye", TextBox11.Text),
            new SqlParameter("@znjbl", TextBox12.Text),
            new SqlParameter("@znjts", TextBox13.Text));

        // ParamInfo is updated the same way, on all rows, with the unit name, phone, address and
        // the ggxx text.
        StringBuilder strSql_1 = new StringBuilder();
        strSql_1.Append(@"update ParamInfo set ");
        strSql_1.Append("DepName=@DepName,");
        strSql_1.Append("ServiceTel=@ServiceTel,");
        strSql_1.Append("Address=@Address,");
        strSql_1.Append("ggxx=@ggxx");

        DbHelperSQL.ExecuteSql(strSql_1.ToString(),
            new SqlParameter("@DepName", TextBox1.Text),
            new SqlParameter("@ServiceTel", TextBox18.Text),
            new SqlParameter("@Address", TextBox19.Text),
            new SqlParameter("@ggxx", TextBox20.Text));

        // Both tables are read back so the form shows the values as stored.
        StringBuilder strSql_2 = new StringBuilder();

        strSql_2.Append(@"select * from tscssz");
        DataSet myDs = DbHelperSQL.Query(strSql_2.ToString());
        if (myDs.Tables[0].Rows[0]["sfdy"].ToString()== "1")
        {
            CheckBox1.Checked = true;
        }
        else
        {
            CheckBox1.Checked = false;
        }

        if (myDs.Tables[0].Rows[0]["sftd"].ToString() == "1")
        {
            CheckBox2.Checked = true;
        }
        else
        {
            CheckBox2.Checked = false;
        }


        if (myDs.Tables[0].Rows[0]["sfyl"].ToString() == "1")
        {
            CheckBox3.Checked = true;
        }
        else
        {
            CheckBox3.Checked = false;
        }


        TextBox11.Text = myDs.Tables[0].Rows[0]["zdye"].ToString();
        TextBox12.Text = myDs.Tables[0].Rows[0]["znjbl"].ToString();
        TextBox13.Text = myDs.Tables[0].Rows[0]["znjts"].ToString();

        StringBuilder strSql_3 = new StringBuilder();
        strSql_3.Append(@"select * from ParamInfo");
        DataSet myDs_1 = DbHelperSQL.Query(strSql_3.ToString());

        TextBox1.Text = myDs_1.Tables[0].Rows[0]["DepName"].ToString();
        TextBox18.Text = myDs_1.Tables[0].Rows[0]["ServiceTel"].ToString();
        TextBox19.Text = myDs_1.Tables[0].Rows[0]["Address"].ToString();
        TextBox20.Text = myDs_1.Tables[0].Rows[0]["ggxx"].ToString();

        Response.Write(MessageBox.Show("保存成功!"));
    }

    /// <summary>
    /// Saves the second settings block into the same tscssz table, leaving the columns Button7
    /// writes untouched.
    /// </summary>
    protected void Button16_Click(object sender, EventArgs e)
    {
        if (TextBox14.Text == "" || TextBox15.Text == "" || TextBox16.Text == "" || TextBox17.Text == "" )
        {
            Response.Write(MessageBox.Show("参数不能为空!"));
            return;
        }

        StringBuilder strSql = new StringBuilder();
        strSql.Append(@"update tscssz set ");
        // Unchecked stores an empty string, not "0"; the read-back and Page_Load treat anything
        // other than "√" as unchecked.
        if (CheckBox4.Checked)
        {
            strSql.Append("sfxs='√',");
        }
        else
        {
            strSql.Append("sfxs='',");
        }
        strSql.Append("rkjs=@rkjs,");
        strSql.Append("tzl=@tzl,");
        strSql.Append("jmysl=@jmysl,");
        strSql.Append("hbjj=@hbjj");

        DbHelperSQL.ExecuteSql(strSql.ToString(),
            new SqlParameter("@rkjs", TextBox14.Text),
            new SqlParameter("@tzl", TextBox15.Text),
            new SqlParameter("@jmysl", TextBox16.Text),
            new SqlParameter("@hbjj", TextBox17.Text));


        StringBuilder strSql_1 = new StringBuilder();
        strSql_1.Append(@"select * from tscssz");
        DataSet myDs = DbHelperSQL.Query(strSql_1.ToString());

        if (myDs.Tables[0].Rows[0]["sfxs"].ToString() == "√")
        {
            CheckBox4.Checked = true;
        }
        else
        {
            CheckBox4.Checked = false;
        }

        TextBox14.Text = myDs.Tables[0].Rows[0]["rkjs"].ToString();
        TextBox15.Text = myDs.Tables[0].Rows[0]["tzl"].ToString();
        TextBox16.Text = myDs.Tables[0].Rows[0]["jmysl"].ToString();
        TextBox17.Text = myDs.Tables[0].Rows[0]["hbjj"].ToString();  

        Response.Write(MessageBox.Show("保存成功!"));
    }
    /// <summary>
    /// Only writes a message-box script; no data changes.
    /// </summary>
    protected void Button17_Click(object sender, EventArgs e)
    {
        Response.Write(MessageBox.Show("演示版功能限制!"));
    }
    protected void Button20_Click(object sender, EventArgs e)
    {
        // The script runs on the next page load. showModalDialog blocks until the dialog closes,
        // so the following __doPostBack, posting as Button23, refreshes the grids only after the
        // add is done. zt=1 opens the dialog in add mode.
        Response.Write("<script>function window.onload() {window.showModalDialog('qtpricebj.aspx?zt=1','','dialogHeight:280px;dialogWidth:420px;status:no;help:no');__doPostBack('Button23','')}</script>");
    }
    protected void Button21_Click(object sender, EventArgs e)
    {
        // Editing needs a focused qtprice row, because the dialog reads its qtid from this same
        // session key.
        if (Session["cssz3_cs"] == null)
        {
            Response.Write(MessageBox.Show("没有可修改的记录!"));
            return;
        }

        Response.Write("<script>function window.onload() {window.showModalDialog('qtpricebj.aspx?zt=2','','dialogHeight:280px;dialogWidth:420px;status:no;help:no');__doPostBack('Button23','')}</script>");
    }
    protected void Button18_Click(object sender, EventArgs e)
    {
        // The rate dialog opens in edit mode (zt=2) for the rate row last focused in the second
        // grid.
        if (Session["cssz2_cs"] == null)
        {
            Response.Write(MessageBox.Show("没有可修改的记录!"));
            return;
        }
        Response.Write("<script>function window.onload() {window.showModalDialog('ratebj.aspx?zt=2','','dialogHeight:330px;dialogWidth:420px;status:no;help:no');__doPostBack('Button23','')}</script>");
    }
    protected void ASPxGridView2_FocusedRowChanged(object sender, EventArgs e)
    {
        // Stores the rate row's id, which Button18 and Button19 read.
        Session["cssz2_cs"] = ASPxGridView2.GetRowValues(ASPxGridView2.FocusedRowIndex, "id");
    }
    protected void ASPxGridView3_FocusedRowChanged(object sender, EventArgs e)
    {
        // Stores qtid, the key column of qtprice, which Button21, Button22 and qtpricebj.aspx
        // read.
        Session["cssz3_cs"] = ASPxGridView3.GetRowValues(ASPxGridView3.FocusedRowIndex, "qtid");
    }
    /// <summary>
    /// This is the target of the dialog scripts' __doPostBack. It rebinds only the rate and qtprice
    /// grids, which are the tables the dialogs change.
    /// </summary>
    protected void Button23_Click(object sender, EventArgs e)
    {
        StringBuilder strSql_rate = new StringBuilder();
        strSql_rate.Append(@"select * from rate order by yslx");
        DataSet myDs_rate = DbHelperSQL.Query(strSql_rate.ToString());
        ASPxGridView2.DataSource = myDs_rate;
        ASPxGridView2.DataBind();

        StringBuilder strSql_qt = new StringBuilder();
        strSql_qt.Append(@"select * from qtprice order by qtname");
        DataSet myDs_qt = DbHelperSQL.Query(strSql_qt.ToString());
        ASPxGridView3.DataSource = myDs_qt;
        ASPxGridView3.DataBind();
    }
    protected void Button19_Click(object sender, EventArgs e)
    {

        if (Session["cssz2_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要删除的记录!"));
            return;
        }

        StringBuilder strSql = new StringBuilder();
        strSql.Append(@"delete rate ");
        strSql.Append(" where id=@id");
        DbHelperSQL.ExecuteSql(strSql.ToString(), new SqlParameter("@id", Session["cssz2_cs"].ToString().Trim()));
        // Rebinding makes the deleted rate row disappear from the grid.
        Button23_Click(sender, e);   
    }
    protected void Button22_Click(object sender, EventArgs e)
    {
        if (Session["cssz3_cs"] == null)
        {
            Response.Write(MessageBox.Show("请选择要删除的记录!"));
            return;
        }

        StringBuilder strSql = new StringBuilder();
        strSql.Append(@"delete qtprice ");
        strSql.Append(" where qtid=@qtid");
        DbHelperSQL.ExecuteSql(strSql.ToString(), new SqlParameter("@qtid", Session["cssz3_cs"].ToString().Trim()));
        // Rebinding makes the deleted qtprice row disappear from the grid.
        Button23_Click(sender, e);

    }
}
