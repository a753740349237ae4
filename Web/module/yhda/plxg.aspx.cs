/*
 * Bulk-edits client records, and the sbinfo meter records linked to them, for the rows that match
 * a search filter. Button1_Click turns the radio buttons, text boxes and checked filters into a
 * select on client and shows it in ASPxGridView1. It shows the client–sbinfo join in ASPxGridView2
 * and keeps the WHERE clauses of both queries in Label4 and Label5. Page_Load runs that search on
 * every request, so Button8_Click and Button14_Click, which run after it, append those labels to
 * their update statements and change the same rows the grids show. The two TextChanged handlers
 * choose which input control supplies the new value, and each grid's page size is saved per user.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

public partial class module_yhda_plxg : System.Web.UI.Page
{
    /// <summary>
    /// Doubles every single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
    /// becomes O''Neil; callers add the surrounding quotes themselves.
    /// </summary>
    private static string SqlText(string value)
    {
        return value.Replace("'", "''");
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sends the user to the login page when the session fails the dl check or its module_cs
        // list lacks the khzl.aspx# entry.
        if ((Session["dl"] != "y")||(Session["module_cs"].ToString().IndexOf("khzl.aspx#") == -1))
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        // Rebuilds the search on every request, postbacks included, so Label4 and Label5 hold the
        // filter for the current control values before any click handler reads them; on a Button1
        // click the search therefore runs twice.
        Button1_Click(sender, e);
        
        if (!IsPostBack)
        {
            Session["useraccount_cs"] = "";
            Session["sbinfoid_cs"] = "";
            // First visit only: fills the three filter lists from the cssz parameter table,
            // routing each csmc by its cslb category (the second selected column): 区域 to
            // DropDownList1, 抄表员 to DropDownList2, 抄本号 to DropDownList3; rows of any other
            // category are skipped.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select csmc,cslb from cssz");
            DataSet DS = DbHelperSQL.Query(strSql.ToString());
            DropDownList1.Items.Clear();
            DropDownList2.Items.Clear();
            DropDownList3.Items.Clear();
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i].ItemArray[1].ToString() == "区域")
                {
                    DropDownList1.Items.Add(DS.Tables[0].Rows[i]["csmc"].ToString());
                }
                if (DS.Tables[0].Rows[i].ItemArray[1].ToString() == "抄本号")
                {
                    DropDownList3.Items.Add(DS.Tables[0].Rows[i]["csmc"].ToString());
                }
                if (DS.Tables[0].Rows[i].ItemArray[1].ToString() == "抄表员")
                {
                    DropDownList2.Items.Add(DS.Tables[0].Rows[i]["csmc"].ToString());
                }
            }
            // Loads the logged-in user's saved page sizes, sz4 for ASPxGridView1 and sz5 for
            // ASPxGridView2; Rows[0] and int.Parse throw if the user row is missing or the value
            // is not an integer.
            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("select * from [USER] where username='" + SqlText(Session["username"].ToString()) + "'");
            DataSet DS1 = DbHelperSQL.Query(strSql1.ToString());
            ASPxSpinEdit1.Value = int.Parse(DS1.Tables[0].Rows[0]["sz4"].ToString());
            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append("select * from [USER] where username='" + SqlText(Session["username"].ToString()) + "'");
            DataSet DS2 = DbHelperSQL.Query(strSql2.ToString());
            ASPxSpinEdit2.Value = int.Parse(DS2.Tables[0].Rows[0]["sz5"].ToString());
            // The client-side confirm cancels the postback when the user declines, so a bulk
            // update only runs after confirmation.
            Button8.Attributes["onclick"] = "javascript: return confirm('确定要批量修改吗？');";  
            Button14.Attributes["onclick"] = "javascript: return confirm('确定要批量修改吗？');"; 

        }
        // Applies the current spin edit values on every request; Button7_Click and Button15_Click
        // store them so the next first visit starts with them.
        ASPxGridView1.SettingsPager.PageSize = int.Parse(ASPxSpinEdit1.Value.ToString());
        ASPxGridView2.SettingsPager.PageSize = int.Parse(ASPxSpinEdit2.Value.ToString());
    }
    /// <summary>
    /// Builds the client search. With RadioButton5 there is no starting condition, so the first
    /// checked filter opens the WHERE and later ones add AND; RadioButton1 to RadioButton4 start
    /// with a LIKE match on useraccount, username, tel or address, so every checked filter adds
    /// AND. Example: RadioButton1, text 12 and CheckBox4 checked give select * from client where
    /// (useraccount like '%12%') and (gxfl='启用').
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        System.Text.StringBuilder strSql = new System.Text.StringBuilder();
        System.Text.StringBuilder strSql1 = new System.Text.StringBuilder();
        if (RadioButton5.Checked)
        {
            strSql.Append("select * from client ");
            if (CheckBox1.Checked)
            {
                if (strSql.ToString().Contains("where"))
                {
                    strSql.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
                }
                else
                {
                    strSql.Append(" where (areaid='" + SqlText(DropDownList1.Text.ToString()) + "' )");
                }
            }
            if (CheckBox2.Checked)
            {
                if (strSql.ToString().Contains("where"))
                {
                    strSql.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
                }
                else
                {
                    strSql.Append(" where (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "' )");
                }
            }
            if (CheckBox3.Checked)
            {
                if (strSql.ToString().Contains("where"))
                {
                    strSql.Append(" and (cbh='" + SqlText(DropDownList3.Text.ToString()) + "')");
                }
                else
                {
                    strSql.Append(" where (cbh='" + SqlText(DropDownList3.Text.ToString()) + "' )");
                }
            }
            if (CheckBox4.Checked)
            {
                if (strSql.ToString().Contains("where"))
                {
                    strSql.Append(" and (gxfl='启用')");
                }
                else
                {
                    strSql.Append(" where (gxfl='启用' )");
                }
            }
        }
        if (RadioButton1.Checked)
        {
            strSql.Append("select * from client where (useraccount like '%" + SqlText(TextBox1.Text.ToString()) + "%')");
            if (CheckBox1.Checked)
            {
                strSql.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
            }
            if (CheckBox2.Checked)
            {
                strSql.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
            }
            if (CheckBox3.Checked)
            {
                strSql.Append(" and (cbh='" + SqlText(DropDownList3.Text.ToString()) + "')");
            }
            if (CheckBox4.Checked)
            {
                strSql.Append(" and (gxfl='启用')");
            }

        }
        if (RadioButton2.Checked)
        {
            strSql.Append("select * from client where (username like '%" + SqlText(TextBox2.Text.ToString()) + "%')");
            if (CheckBox1.Checked)
            {
                strSql.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
            }
            if (CheckBox2.Checked)
            {
                strSql.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
            }
            if (CheckBox3.Checked)
            {
                strSql.Append(" and (cbh='" + SqlText(DropDownList3.Text.ToString()) + "')");
            }
            if (CheckBox4.Checked)
            {
                strSql.Append(" and (gxfl='启用')");
            }

        }
        if (RadioButton3.Checked)
        {
            strSql.Append("select * from client where (tel like '%" + SqlText(TextBox3.Text.ToString()) + "%')");
            if (CheckBox1.Checked)
            {
                strSql.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
            }
            if (CheckBox2.Checked)
            {
                strSql.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
            } if (CheckBox3.Checked)
            {
                strSql.Append(" and (cbh='" + SqlText(DropDownList3.Text.ToString()) + "')");
            }
            if (CheckBox4.Checked)
            {
                strSql.Append(" and (gxfl='启用')");
            }

        }
        if (RadioButton4.Checked)
        {
            strSql.Append("select * from client where (address like '%" + SqlText(TextBox4.Text.ToString()) + "%')");
            if (CheckBox1.Checked)
            {
                strSql.Append(" and (areaid='" + SqlText(DropDownList1.Text.ToString()) + "')");
            }
            if (CheckBox2.Checked)
            {
                strSql.Append(" and (readoperid='" + SqlText(DropDownList2.Text.ToString()) + "')");
            } if (CheckBox3.Checked)
            {
                strSql.Append(" and (cbh='" + SqlText(DropDownList3.Text.ToString()) + "')");
            }
            if (CheckBox4.Checked)
            {
                strSql.Append(" and (gxfl='启用')");
            }

        }
        // Label1 must take the client query before the Replace below, because
        // StringBuilder.Replace changes strSql in place and returns that same builder, so strSql1
        // and strSql become one object.
        Label1.Text = strSql.ToString();

        // Turns the query into a join by rewriting the table name and then links clients to meters
        // with useraccount=suseraccount, e.g. select * from client ,sbinfo  where (useraccount
        // like '%12%') and (useraccount=suseraccount); since this step always adds a condition,
        // strSql1 always contains a WHERE.
        strSql1 = strSql.Replace("client", "client ,sbinfo ");
        if (strSql1.ToString().Contains("where"))
        {
            strSql1.Append(" and (useraccount=suseraccount)");
        }
        else
        {
            strSql1.Append(" where (useraccount=suseraccount)");
        }
        // ASPxGridView1 lists the matching clients, ASPxGridView2 one row per matching
        // client–meter pair.
        DataSet DS = DbHelperSQL.Query(Label1.Text);
        DataSet DS1 = DbHelperSQL.Query(strSql1.ToString());
        ASPxGridView1.DataSource = DS;
        ASPxGridView2.DataSource = DS1;
        ASPxGridView1.DataBind();
        ASPxGridView2.DataBind();
        // Keeps only the text from where onward, with a leading space, so the update handlers can
        // append it as is, e.g. " where (useraccount like '%12%')"; with no filter Label4 is empty
        // and Button8_Click's update has no WHERE at all, so it reaches every client row.
        if (Label1.Text.Contains("where"))
        {
            Label4.Text = " " + Label1.Text.ToString().Substring(Label1.Text.IndexOf("where"));
        }
        else
        {
            Label4.Text = "";
        }
        // Label5 holds the joined condition, e.g. " where (useraccount like '%12%') and
        // (useraccount=suseraccount)", which Button14_Click appends after its INNER JOIN.
        if (strSql1.ToString().Contains("where"))
        {
            Label5.Text = " " + strSql1.ToString().Substring(strSql1.ToString().IndexOf("where"));
        }
        else
        {
            Label5.Text = "";
        }
    }
    /// <summary>
    /// Stores ASPxGridView2's current page size as sz5 of the logged-in user; the int.Parse
    /// round-trip puts only an integer into the statement and throws otherwise.
    /// </summary>
    protected void Button15_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("update [USER] set ");
        strSql.Append("sz5=" + int.Parse(ASPxSpinEdit2.Value.ToString()).ToString());
        strSql.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
    }
    /// <summary>
    /// Same as Button15_Click for ASPxGridView1's page size, stored in sz4.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("update [USER] set ");
        strSql.Append("sz4=" + int.Parse(ASPxSpinEdit1.Value.ToString()).ToString());
        strSql.Append(" where USERNAME='" + SqlText(Session["username"].ToString()) + "'");
        DbHelperSQL.ExecuteSql(strSql.ToString());
    }
    /// <summary>
    /// Shows the input Button8_Click reads for the chosen client field: TextBox5 for the free-text
    /// fields 联系地址, 经办人 and 负责人, TextBox6 for 水表口径, and DropDownList5 for 用户类型 (filled from
    /// rate.yslx), 所属区域 and 抄表员 (filled from cssz by category). Text inputs are cleared on each
    /// switch so an earlier value is not written to a different field.
    /// </summary>
    protected void DropDownList4_TextChanged(object sender, EventArgs e)
    {
         if (DropDownList4.Text == "联系地址")
        {
            TextBox5.Visible = true;
            TextBox6.Visible = false;
            DropDownList5.Visible = false;
            TextBox5.Text ="";
        }
        if (DropDownList4.Text == "用户类型")
        {
            TextBox5.Visible = false;
            TextBox6.Visible = false;
            DropDownList5.Visible = true;
            
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from rate");
            DataSet DS = DbHelperSQL.Query(strSql.ToString());
            DropDownList5.Items.Clear();
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {  
                    DropDownList5.Items.Add(DS.Tables[0].Rows[i]["yslx"].ToString());
            }
        }
        if (DropDownList4.Text == "所属区域")
        {
            TextBox5.Visible = false;
            TextBox6.Visible = false;
            DropDownList5.Visible = true;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select csmc,cslb from cssz");
            DataSet DS = DbHelperSQL.Query(strSql.ToString());
            DropDownList5.Items.Clear();
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i].ItemArray[1].ToString() == "区域")
                {
                    DropDownList5.Items.Add(DS.Tables[0].Rows[i]["csmc"].ToString());
                }
            }
        }
        if (DropDownList4.Text == "抄表员")
        {
            TextBox5.Visible = false;
            TextBox6.Visible = false;
            DropDownList5.Visible = true;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select csmc,cslb from cssz");
            DataSet DS = DbHelperSQL.Query(strSql.ToString());
            DropDownList5.Items.Clear();
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i].ItemArray[1].ToString() == "抄表员")
                {
                    DropDownList5.Items.Add(DS.Tables[0].Rows[i]["csmc"].ToString());
                }
            }
        }
        if (DropDownList4.Text == "水表口径")
        {
            TextBox5.Visible = false;
            TextBox6.Visible = true;
            DropDownList5.Visible = false;
            TextBox6.Text ="";
        }
        if (DropDownList4.Text == "经办人")
        {
            TextBox5.Visible = true;
            TextBox6.Visible = false;
            DropDownList5.Visible = false;
            TextBox5.Text = "";
        }
        if (DropDownList4.Text == "负责人")
        {
            TextBox5.Visible = true;
            TextBox6.Visible = false;
            DropDownList5.Visible = false;
            TextBox5.Text = "";
        }
        
    }
    /// <summary>
    /// Same pattern for the meter fields Button14_Click writes: fixed lists in DropDownList7 for
    /// 安装位置, 水表状态 and 水表口径, rate.yslx for 用水类别, and TextBox8 for the numeric 定量吨数, 最低用水量 and 最大量程;
    /// TextBox7 stays hidden in every case.
    /// </summary>
    protected void DropDownList6_TextChanged(object sender, EventArgs e)
    {
        if (DropDownList6.Text == "安装位置")
        {
            TextBox7.Visible = false;
            TextBox8.Visible = false;
            DropDownList7.Visible = true;
            DropDownList7.Items.Clear();
            DropDownList7.Items.Add("厨房");
            DropDownList7.Items.Add("卫生间");
            DropDownList7.Items.Add("户外");
            DropDownList7.Items.Add("其它");
        }
        if (DropDownList6.Text == "水表状态")
        {
            TextBox7.Visible = false;
            TextBox8.Visible = false;
            DropDownList7.Visible = true;
            DropDownList7.Items.Clear();
            DropDownList7.Items.Add("正常");
            DropDownList7.Items.Add("停用");
            DropDownList7.Items.Add("定量");
        }

        if (DropDownList6.Text == "水表口径")
        {
            TextBox7.Visible = false;
            TextBox8.Visible = false;
            DropDownList7.Visible = true;
            DropDownList7.Items.Clear();
            DropDownList7.Items.Add("10");
            DropDownList7.Items.Add("15");
            DropDownList7.Items.Add("20");
            DropDownList7.Items.Add("25");
            DropDownList7.Items.Add("30");
            DropDownList7.Items.Add("35");
            DropDownList7.Items.Add("40");
            DropDownList7.Items.Add("45");
        }
        if (DropDownList6.Text == "用水类别")
        {
            TextBox7.Visible = false;
            TextBox8.Visible = false;
            DropDownList7.Visible = true;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from rate");
            DataSet DS = DbHelperSQL.Query(strSql.ToString());
            DropDownList7.Items.Clear();
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                DropDownList7.Items.Add(DS.Tables[0].Rows[i]["yslx"].ToString());
            }
        }
        if (DropDownList6.Text == "定量吨数")
        {
            TextBox7.Visible = false;
            TextBox8.Visible = true;
            DropDownList7.Visible = false;
            TextBox8.Text = "";
        }
        if (DropDownList6.Text == "最低用水量")
        {
            TextBox7.Visible = false;
            TextBox8.Visible = true;
            DropDownList7.Visible = false;
            TextBox8.Text = "";
        }
        if (DropDownList6.Text == "最大量程")
        {
            TextBox7.Visible = false;
            TextBox8.Visible = true;
            DropDownList7.Visible = false;
            TextBox8.Text = "";
        }
    }
    /// <summary>
    /// Writes one client column for all rows of the current search by appending Label4. For
    /// example, address new with Label4 " where (areaid='A' )" runs update client set address='new'
    /// where (areaid='A' ). Text fields show a message instead when empty; list fields write
    /// DropDownList5's text without that check. Each update reruns the search so both grids show
    /// the new values.
    /// </summary>
    protected void Button8_Click(object sender, EventArgs e)
    {
        if (DropDownList4.Text == "联系地址")
        {
            if (TextBox5.Text != "")
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update client set ");
                    strSql.Append("address='" + SqlText(TextBox5.Text) + "'");
                    strSql.Append(Label4.Text);
                DbHelperSQL.ExecuteSql(strSql.ToString());
                Button1_Click(sender, e);
            }
            else{
                Response.Write(MessageBox.Show("请输入要修改的地址!"));
                
            }
            
        }
        if (DropDownList4.Text == "经办人")
        {
            if (TextBox5.Text != "")
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update client set ");
                strSql.Append("jbr='" + SqlText(TextBox5.Text) + "'");
                strSql.Append(Label4.Text);
                DbHelperSQL.ExecuteSql(strSql.ToString());
                Button1_Click(sender, e);
            }
            else
            {
                Response.Write(MessageBox.Show("请输入要修改的经办人!"));

            }

        }
        if (DropDownList4.Text == "负责人")
        {
            if (TextBox5.Text != "")
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update client set ");
                strSql.Append("fzr='" + SqlText(TextBox5.Text) + "'");
                strSql.Append(Label4.Text);
                DbHelperSQL.ExecuteSql(strSql.ToString());
                Button1_Click(sender, e);
            }
            else
            {
                Response.Write(MessageBox.Show("请输入要修改的负责人!"));

            }

        }
        // Reads TextBox6, not TextBox5, because that is the control DropDownList4_TextChanged
        // shows for 水表口径; the value is stored quoted in sbkj.
        if (DropDownList4.Text == "水表口径")
        {
            if (TextBox6.Text != "")
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update client set ");
                strSql.Append("sbkj='" + SqlText(TextBox6.Text) + "'");
                strSql.Append(Label4.Text);
                DbHelperSQL.ExecuteSql(strSql.ToString());
                Button1_Click(sender, e);
            }
            else
            {
                Response.Write(MessageBox.Show("请输入要修改的水表口径!"));

            }
        }
        if (DropDownList4.Text == "用户类型")
        {
            
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update client set ");
                strSql.Append("typeid='" + SqlText(DropDownList5.Text) + "'");
                strSql.Append(Label4.Text);
                DbHelperSQL.ExecuteSql(strSql.ToString());
                Button1_Click(sender, e);
        }
        if (DropDownList4.Text == "所属区域")
        {
            
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update client set ");
                strSql.Append("areaid='" + SqlText(DropDownList5.Text) + "'");
                strSql.Append(Label4.Text);
                DbHelperSQL.ExecuteSql(strSql.ToString());
                Button1_Click(sender, e);
        }
        if (DropDownList4.Text == "抄表员")
        {
            
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update client set ");
                strSql.Append("readoperid='" + SqlText(DropDownList5.Text) + "'");
                strSql.Append(Label4.Text);
                DbHelperSQL.ExecuteSql(strSql.ToString());
                Button1_Click(sender, e);
        }
        
    }
    /// <summary>
    /// Updates sbinfo through UPDATE … FROM sbinfo INNER JOIN client, SQL Server syntax, with
    /// Label5 as the WHERE, so only meters of the searched clients change; Label5's
    /// useraccount=suseraccount term restates the join. List fields are written quoted from
    /// DropDownList7 with no empty check.
    /// </summary>
    protected void Button14_Click(object sender, EventArgs e)
    {
        if (DropDownList6.Text == "安装位置")
        {
          
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update sbinfo set ");
                strSql.Append("sbwz='" + SqlText(DropDownList7.Text) + "'");
                strSql.Append(" FROM sbinfo INNER JOIN client ON (useraccount = suseraccount)");
                strSql.Append(Label5.Text);
                DbHelperSQL.ExecuteSql(strSql.ToString());
                Button1_Click(sender, e);
        }
        if (DropDownList6.Text == "水表状态")
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update sbinfo set ");
            strSql.Append("status='" + SqlText(DropDownList7.Text) + "'");
            strSql.Append(" FROM sbinfo INNER JOIN client ON (useraccount = suseraccount)");
            strSql.Append(Label5.Text);
            DbHelperSQL.ExecuteSql(strSql.ToString());
            Button1_Click(sender, e);
        }
        if (DropDownList6.Text == "水表口径")
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update sbinfo set ");
            strSql.Append("sbkjid='" + SqlText(DropDownList7.Text) + "'");
            strSql.Append(" FROM sbinfo INNER JOIN client ON (useraccount = suseraccount)");
            strSql.Append(Label5.Text);
            DbHelperSQL.ExecuteSql(strSql.ToString());
            Button1_Click(sender, e);
        }
        if (DropDownList6.Text == "用水类别")
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update sbinfo set ");
            strSql.Append("yslb='" + SqlText(DropDownList7.Text) + "'");
            strSql.Append(" FROM sbinfo INNER JOIN client ON (useraccount = suseraccount)");
            strSql.Append(Label5.Text);
            DbHelperSQL.ExecuteSql(strSql.ToString());
            Button1_Click(sender, e);
        }
        // Numeric fields go into the statement unquoted, so the text must parse as a decimal
        // first; TryParse reads it in the current culture and it is written in the invariant
        // culture, e.g. 1,5 under a comma-decimal culture becomes 1.5 in the SQL. Text that fails
        // to parse only produces a message.
        if (DropDownList6.Text == "最大量程")
        {
            decimal zdlc;
            if (decimal.TryParse(TextBox8.Text, out zdlc))
            {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update sbinfo set ");
            strSql.Append("zdlc=" + zdlc.ToString(CultureInfo.InvariantCulture));
            strSql.Append(" FROM sbinfo INNER JOIN client ON (useraccount = suseraccount)");
            strSql.Append(Label5.Text);
            DbHelperSQL.ExecuteSql(strSql.ToString());
            Button1_Click(sender, e);
            }
            else
            {
                Response.Write(MessageBox.Show("请输入要修改数值!"));
            }
        }
        if (DropDownList6.Text == "定量吨数")
        {
            decimal ysdl;
            if (decimal.TryParse(TextBox8.Text, out ysdl))
            {

                StringBuilder strSql = new StringBuilder();
            strSql.Append("update sbinfo set ");
            strSql.Append("ysdl=" + ysdl.ToString(CultureInfo.InvariantCulture));
            strSql.Append(" FROM sbinfo INNER JOIN client ON (useraccount = suseraccount)");
            strSql.Append(Label5.Text);
            DbHelperSQL.ExecuteSql(strSql.ToString());
            Button1_Click(sender, e);
            }
            else
            {
                Response.Write(MessageBox.Show("请输入要修改数值!"));
            }
        }
        // Same steps as 最大量程, writing zdysl; an empty TextBox8 fails TryParse and shows the
        // message.
        if (DropDownList6.Text == "最低用水量")
        {
            decimal zdysl;
            if (decimal.TryParse(TextBox8.Text, out zdysl))
            {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update sbinfo set ");
            strSql.Append("zdysl=" + zdysl.ToString(CultureInfo.InvariantCulture));
            strSql.Append(" FROM sbinfo INNER JOIN client ON (useraccount = suseraccount)");
            strSql.Append(Label5.Text);
            DbHelperSQL.ExecuteSql(strSql.ToString());
            Button1_Click(sender, e);
            }
            else
            {
                Response.Write(MessageBox.Show("请输入要修改数值!"));
            }
        }
    }
}
