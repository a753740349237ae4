/*
 * Lets a logged-in user list ycmx records within a date range, filter them by user_id, user_name
 * or lx, and open print, report and ycfcz.aspx dialogs. On first load the range is set to the
 * current month so far and the grid page size is read from column sz9 of the user's USER row.
 * After that block, every request applies the page size and reruns Button1_Click, which rebinds
 * ASPxGridView1, refreshes the total label and stores the focused ycid and the query text in
 * session.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;

public partial class module_jfgl_ycsf : System.Web.UI.Page
{



    protected void Page_Load(object sender, EventArgs e)
    {

        // Requires the session login flag and "ycsf.aspx#" in the module list, otherwise redirects
        // to login.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("ycsf.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }


        if (!IsPostBack)
        {
            Session["ycid_cs"] = "";
            // The range runs from the first of the current month through today, e.g. on the 17th
            // it covers the 1st to the 17th.
            ASPxDateEdit1.Date = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01");
            ASPxDateEdit2.Date = DateTime.Now.Date;



            
                 StringBuilder SqlString2 = new StringBuilder();   
        SqlString2.Append("select * from [USER] where username='"+SqlText(Session["username"].ToString())+"'");
        DataSet dsjf = DbHelperSQL.Query(SqlString2.ToString());
        this.ASPxSpinEdit1.Value= int.Parse(dsjf.Tables[0].Rows[0]["sz9"].ToString());


                 Session["ycid_cs"] = ASPxGridView1.GetRowValues(1, new string[] { "ycid" });
                  // If the confirm box is cancelled the handler returns false and the print
                  // postback does not happen.
                  Button3.Attributes["onclick"] = "javascript: return confirm('确定要打印选中行票据吗？');";
   

        }

        ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());

        // Unlike the ckjf page, the query runs after the first-load block, so the grid uses the
        // initial date range on its first bind.
        Button1_Click(sender, e);

    }

    private static string SqlText(string value)
    {
        return value.Replace("'", "''");
    }



    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder SqlString = new StringBuilder();


        // Every search mode applies the same inclusive date range; the radio buttons choose only
        // the extra text condition.
        if (RadioButton5.Checked == true)
        {
            SqlString.Append("select * from ycmx where (ycdate >= '" + ASPxDateEdit1.Date.ToString() + "') and (ycdate <= '" + ASPxDateEdit2.Date.ToString() + "')");

        }

        if (this.RadioButton1.Checked == true)
        {
            SqlString.Append("select * from ycmx where (user_id like '%" + SqlText(this.TextBox1.Text.ToString()) + "%') and (ycdate >= '" + ASPxDateEdit1.Date.ToString() + "') and (ycdate <= '" + ASPxDateEdit2.Date.ToString() + "')");

        }

        if (this.RadioButton2.Checked == true)
        {
            SqlString.Append("select * from ycmx where (user_name like '%" + SqlText(this.TextBox2.Text.ToString()) + "%') and (ycdate >='" + ASPxDateEdit1.Date.ToString() + "') and (ycdate <= '" + ASPxDateEdit2.Date.ToString() + "')");

        }

     


        // The lx condition is added with and because each base query already has a where clause.
        if (this.CheckBox1.Checked == true)
        {
            SqlString.Append(" and (lx='"+SqlText(this.DropDownList1.Text.ToString())+"')");
        }

      






        SqlString.Append(" order by ycdate");
        DataSet ds = DbHelperSQL.Query(SqlString.ToString());

        this.ASPxGridView1.DataSource = ds;
        this.ASPxGridView1.DataBind();

        Session["ycid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, new string[] { "ycid" });

        StringBuilder hjsql = new StringBuilder();

        // The total is summed over the whole client table, regardless of the filters above.
        hjsql.Append("select sum(ycf) as ycf from client");
        DataSet ds1 = DbHelperSQL.Query(hjsql.ToString());


        Label2.Text = ds1.Tables[0].Rows[0]["ycf"].ToString() + "元";



        // Stores the final query text so later requests in the same session can read it.
        Session["clientsql_cs"] = SqlString.ToString();
    }

    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder SqlString1 = new StringBuilder();
        SqlString1.Append("update [USER] set ");
        SqlString1.Append("sz9=" + int.Parse(this.ASPxSpinEdit1.Value.ToString()));
        SqlString1.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(SqlString1.ToString());

    }

    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {

        Session["ycid_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, new string[] { "ycid" });


    }

    protected void Button3_Click(object sender, EventArgs e)
    {


        // Only a null session value stops printing; the empty string set on first load passes this
        // check.
        if (Session["ycid_cs"] == null)
        {

            Response.Write(MessageBox.Show("请选择要打印的记录！"));


        }
        else
        {


            Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/ycfPrint.htm','','dialogHeight:550px;dialogWidth:950px;status:no;help:no');}</script>");



        }



    }

    protected void Button2_Click(object sender, EventArgs e)
    {


        // After the ycfcz.aspx dialog closes, the postback through Button1 requeries the grid and
        // the total label.
        Response.Write("<script>function window.onload() {window.showModalDialog('ycfcz.aspx?zt=1','','dialogHeight:295px;dialogWidth:420px;status:no;location:no;scrollbars:no;help:no');__doPostBack('Button1','')}</script>");
    }







    protected void Button10_Click(object sender, EventArgs e)
    {


        Response.Write("<script>function window.onload() {window.showModalDialog('../../Tutorial/ycsfdcReport.htm','','dialogHeight:600px;dialogWidth:950px;status:no;help:no'); __doPostBack('Button1','')}</script>");
    }
 

}
