/*
 * Lets a logged-in user search the client table and open the jfjm.aspx dialog for a chosen row. On
 * every request, after the access check, Button1_Click rebuilds the query from the radio buttons,
 * check boxes and text boxes and rebinds ASPxGridView1, so the grid follows the current filter
 * controls. Button1_Click and the focus-change handler keep the focused row's useraccount in
 * Session["useraccount_cs"] so it persists across requests. The grid page size is a per-user
 * number read from column sz8 of the user's USER row on first load and saved back by
 * Button7_Click.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;

public partial class module_jfgl_ckjf : System.Web.UI.Page
{


    protected void Page_Load(object sender, EventArgs e)
    {

        // Both conditions are required: the session login flag and a module list containing
        // "ckjf.aspx#"; otherwise the user is sent to the login page and return stops the rest of
        // Page_Load.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("ckjf.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        // The query runs on every request, before the first-load block, so on the first request
        // the grid is bound with the filter controls' default state.
        Button1_Click(sender, e);

        if (!IsPostBack)
        {
            Session["useraccount_cs"] = "";
            Session["sbinfoid_cs"] = "";

            StringBuilder sqlcs = new StringBuilder();
            sqlcs.Append("select csmc,cslb from cssz");
            DataSet dscs = DbHelperSQL.Query(sqlcs.ToString());
            DropDownList1.Items.Clear();
            DropDownList2.Items.Clear();
            DropDownList3.Items.Clear();
            // cssz rows are sorted into the three lists by their cslb value, the second selected
            // column; rows with any other cslb value are skipped, and items keep the order the
            // query returned.
            for (int cs = 0; cs < dscs.Tables[0].Rows.Count; cs++)
            {
                if (dscs.Tables[0].Rows[cs].ItemArray[1].ToString() == "区域")
                {
                    DropDownList1.Items.Add(dscs.Tables[0].Rows[cs]["csmc"].ToString());
                }
                if (dscs.Tables[0].Rows[cs].ItemArray[1].ToString() == "抄本号")
                {
                    DropDownList3.Items.Add(dscs.Tables[0].Rows[cs]["csmc"].ToString());
                }
                if (dscs.Tables[0].Rows[cs].ItemArray[1].ToString() == "抄表员")
                {
                    DropDownList2.Items.Add(dscs.Tables[0].Rows[cs]["csmc"].ToString());
                }
            }
         

            // On first load this replaces the value that Button1_Click just stored with the
            // useraccount of the row at visible index 1.
            Session["useraccount_cs"] = ASPxGridView1.GetRowValues(1, new string[] { "useraccount" });
            StringBuilder SqlString2 = new StringBuilder();
            SqlString2.Append("select * from [USER] where username='" + SqlText(Session["username"].ToString()) + "'");
            DataSet dsjf = DbHelperSQL.Query(SqlString2.ToString());
            // Rows[0] needs a USER row for the session's username, and sz8 must hold an integer
            // string.
            ASPxSpinEdit1.Value = int.Parse(dsjf.Tables[0].Rows[0]["sz8"].ToString());
       
        }

        // This runs on every request, so the posted spin value sets the page size even if Button7
        // has not saved it.
        ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());

    }

    /// <summary>
    /// Doubles each apostrophe so the value can sit inside a quoted SQL literal, e.g. O'Neil
    /// becomes O''Neil and is written as 'O''Neil'.
    /// </summary>
    private static string SqlText(string value)
    {
        return value.Replace("'", "''");
    }


    /// <summary>
    /// Builds one select on client from the checked radio button, then appends the optional
    /// equality filters, runs it and rebinds the grid.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder SqlString = new StringBuilder();

        if (this.RadioButton5.Checked==true)
        {
            SqlString.Append("select * from client ");
            if (this.CheckBox1.Checked == true)
            {
                // With RadioButton5 the base query has no where clause, so the first checked
                // filter opens one and later ones join with and; e.g. CheckBox1 and CheckBox3 give
                // "select * from client  where (areaid='A' ) and (cbh='B')".
                if (SqlString.ToString().Contains("where"))
                {
                    SqlString.Append(" and (areaid='" + SqlText(this.DropDownList1.Text.ToString()) + "')");
                }
                else
                {
                    SqlString.Append(" where (areaid='" + SqlText(this.DropDownList1.Text.ToString()) + "' )");
                }
            }

            if (this.CheckBox2.Checked == true)
            {
                if (SqlString.ToString().Contains("where"))
                {
                    SqlString.Append(" and (readoperid='" + SqlText(this.DropDownList2.Text.ToString()) + "')");
                }
                else
                {
                    SqlString.Append(" where (readoperid='" + SqlText(this.DropDownList2.Text.ToString()) + "' )");
                }
            }


            if (this.CheckBox3.Checked == true)
            {
                if (SqlString.ToString().Contains("where"))
                {
                    SqlString.Append(" and (cbh='" + SqlText(this.DropDownList3.Text.ToString()) + "')");
                }
                else
                {
                    SqlString.Append(" where (cbh='" + SqlText(this.DropDownList3.Text.ToString()) + "' )");
                }
            }

            if (this.CheckBox4.Checked == true)
            {
                if (SqlString.ToString().Contains("where"))
                {
                    // This filter compares against a fixed literal rather than a control value.
                    SqlString.Append(" and (gxfl='启用')");
                }
                else
                {
                    SqlString.Append(" where (gxfl='启用' )");
                }
            }

        }

        if (this.RadioButton1.Checked == true)
        {
            // The other search modes start with a where clause, so each filter is joined with and;
            // the text match is a substring match, e.g. "12" also matches "A120".
            SqlString.Append("select * from client where (useraccount like '%" + SqlText(this.TextBox1.Text.ToString()) + "%')");
       

            if (this.CheckBox1.Checked == true)
            {
                SqlString.Append(" and (areaid='" + SqlText(this.DropDownList1.Text.ToString()) + "')");
            }

            if (this.CheckBox2.Checked == true)
            {
                SqlString.Append(" and (readoperid='" + SqlText(this.DropDownList2.Text.ToString()) + "')");
            }


            if (this.CheckBox3.Checked == true)
            {
                SqlString.Append(" and (cbh='" + SqlText(this.DropDownList3.Text.ToString()) + "')");
            }

            if (this.CheckBox4.Checked == true)
            {
                SqlString.Append(" and (gxfl='启用')");
            }
        }

        if (this.RadioButton2.Checked == true)
        {
            SqlString.Append("select * from client where (username like '%" + SqlText(this.TextBox2.Text.ToString()) + "%')");

            if (this.CheckBox1.Checked == true)
            {
                SqlString.Append(" and (areaid='" + SqlText(this.DropDownList1.Text.ToString()) + "')");
            }

            if (this.CheckBox2.Checked == true)
            {
                SqlString.Append(" and (readoperid='" + SqlText(this.DropDownList2.Text.ToString()) + "')");
            }


            if (this.CheckBox3.Checked == true)
            {
                SqlString.Append(" and (cbh='" + SqlText(this.DropDownList3.Text.ToString()) + "')");
            }

            if (this.CheckBox4.Checked == true)
            {
                SqlString.Append(" and (gxfl='启用')");
            }
        }


        if (this.RadioButton3.Checked == true)
        {
            SqlString.Append("select * from client where (tel like '%" + SqlText(this.TextBox3.Text.ToString()) + "%')");

            if (this.CheckBox1.Checked == true)
            {
                SqlString.Append(" and (areaid='" + SqlText(this.DropDownList1.Text.ToString()) + "')");
            }

            if (this.CheckBox2.Checked == true)
            {
                SqlString.Append(" and (readoperid='" + SqlText(this.DropDownList2.Text.ToString()) + "')");
            }


            if (this.CheckBox3.Checked == true)
            {
                SqlString.Append(" and (cbh='" + SqlText(this.DropDownList3.Text.ToString()) + "')");
            }

            if (this.CheckBox4.Checked == true)
            {
                SqlString.Append(" and (gxfl='启用')");
            }
        }


        if (this.RadioButton4.Checked == true)
        {
            SqlString.Append("select * from client where (address like '%" + SqlText(this.TextBox4.Text.ToString()) + "%')");

            if (this.CheckBox1.Checked == true)
            {
                SqlString.Append(" and (areaid='" + SqlText(this.DropDownList1.Text.ToString()) + "')");
            }

            if (this.CheckBox2.Checked == true)
            {
                SqlString.Append(" and (readoperid='" + SqlText(this.DropDownList2.Text.ToString()) + "')");
            }


            if (this.CheckBox3.Checked == true)
            {
                SqlString.Append(" and (cbh='" + SqlText(this.DropDownList3.Text.ToString()) + "')");
            }

            if (this.CheckBox4.Checked == true)
            {
                SqlString.Append(" and (gxfl='启用')");
            }
        }



        DataSet ds = DbHelperSQL.Query(SqlString.ToString());

        this.ASPxGridView1.DataSource = ds;
        this.ASPxGridView1.DataBind();

        // Stores the focused row's useraccount after each rebind so the session value matches the
        // freshly bound data.
        Session["useraccount_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, new string[] { "useraccount" });


    }

    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder SqlString1 = new StringBuilder();
        SqlString1.Append("update [USER] set ");
        // int.Parse needs the spin value's text to be an integer, e.g. "20".
        SqlString1.Append("sz8=" + int.Parse(this.ASPxSpinEdit1.Value.ToString()));
        SqlString1.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(SqlString1.ToString());

    }

    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {

        Session["useraccount_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, new string[] { "useraccount" });


    }

    protected void Button8_Click(object sender, EventArgs e)
    {
        // A negative FocusedRowIndex means no row is focused, so the dialog opens only when one
        // is.
        if (ASPxGridView1.FocusedRowIndex >= 0)
        {
  
            // The script opens jfjm.aspx?zt=1 as a modal dialog on page load;
            // __doPostBack('Button1','') runs after the dialog closes and posts the page back so
            // the grid is requeried.
            Response.Write("<script>function window.onload() {window.showModalDialog('jfjm.aspx?zt=1','','dialogHeight:485px;dialogWidth:810px;status:no;location:no;scrollbars:no;help:no');__doPostBack('Button1','')}</script>");
        }
        else
        {
            Response.Write(MessageBox.Show("请选择要缴费的用户！"));
        }



    }




    protected void Button9_Click(object sender, EventArgs e)
    {

        // The zt=2 dialog opens without the focused-row check used by Button8, then the page posts
        // back through Button1 in the same way.
        Response.Write("<script>function window.onload() {window.showModalDialog('jfjm.aspx?zt=2','','dialogHeight:485px;dialogWidth:810px;status:no;location:no;scrollbars:no;help:no');__doPostBack('Button1','')}</script>");



    }


 
}
