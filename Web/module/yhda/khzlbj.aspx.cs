/*
 * Adds or edits one customer record in the client table. The zt query value picks the mode: "1"
 * opens an empty form, and any other value loads the row for Session["useraccount_cs"] into the
 * controls and disables the account box. On first load Page_Load also fills DropDownList5 to 7
 * from cssz rows by their cslb category, and DropDownList4 from the rate table. Button1_Click
 * later reads the account box's Enabled state as the mode flag and builds either an INSERT or an
 * UPDATE by string concatenation, using SqlEscape for text and SqlNumber for numbers.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Web.Profile;

public partial class CustomerRecordEditPage : System.Web.UI.Page
{
    /// <summary>
    /// Doubles single quotes so a value can sit inside a '...' SQL literal, e.g. O'Neil becomes
    /// O''Neil; null gives an empty string, so a missing value is stored as ''.
    /// </summary>
    private static string SqlEscape(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Parses with invariant culture and Float style, which allows surrounding spaces, a sign, a
    /// decimal point and an exponent but no thousands separator, then prints with invariant culture
    /// so the SQL always uses a dot: " 2.50 " gives "2.50" and "1e3" gives "1000". Text that does
    /// not parse, such as "abc" or "1,5", throws FormatException, which Button1_Click does not
    /// catch.
    /// </summary>
    private static string SqlNumber(string value)
    {
        return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        // Sessions not flagged dl or not granted the khzl.aspx# module are sent to the login page
        // before any query runs.
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("khzl.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        // Lists and fields are filled only on the first request; on postbacks the controls keep
        // the user's edits, which refilling would overwrite.
        if (!IsPostBack)
        {
            StringBuilder swhere = new StringBuilder();
            // Each cssz row gives a list item (csmc) and its category (cslb); the category decides
            // which of DropDownList5, 6 or 7 gets it, and rows of other categories are skipped.
            swhere.Append("select csmc,cslb from cssz");
            DataSet dswz = DbHelperSQL.Query(swhere.ToString());
            // The lists are cleared first so their items come only from this query.
            DropDownList5.Items.Clear();
            DropDownList6.Items.Clear();
            DropDownList7.Items.Clear();
            for (int i = 0; i < dswz.Tables[0].Rows.Count; i++)
            {
                // ItemArray[1] is cslb because of the column order in the select above.
                if (dswz.Tables[0].Rows[i].ItemArray[1].ToString() == "区域")
                {
                    DropDownList5.Items.Add(dswz.Tables[0].Rows[i]["csmc"].ToString());
                }
                if (dswz.Tables[0].Rows[i].ItemArray[1].ToString() == "抄本号")
                {
                    DropDownList7.Items.Add(dswz.Tables[0].Rows[i]["csmc"].ToString());
                }
                if (dswz.Tables[0].Rows[i].ItemArray[1].ToString() == "抄表员")
                {
                    DropDownList6.Items.Add(dswz.Tables[0].Rows[i]["csmc"].ToString());
                }
            }

            StringBuilder swherea = new StringBuilder();
            swherea.Append("select * from rate");
            DataSet ds = DbHelperSQL.Query(swherea.ToString());
            DropDownList4.Items.Clear();
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // Every rate row adds its yslx value, in query order, to DropDownList4.
                DropDownList4.Items.Add(ds.Tables[0].Rows[i]["yslx"].ToString());
            }
            // The zt query value must be present; "1" means add and any other value means edit.
            if (Request.QueryString["zt"].ToString() == "1")
            {
                Title = "添加客户资料";
            }
            else
            {
                Title = "修改客户资料";
                // Disabling the account box marks edit mode for Button1_Click and keeps the key
                // used in the update's WHERE clause from being changed.
                TextBox5.Enabled = false;
                StringBuilder swhere1 = new StringBuilder();
                // Loads the account named in Session["useraccount_cs"]; Rows[0] below assumes the
                // row exists, and a missing row throws.
                swhere1.Append("select * from client where useraccount= '" + SqlEscape(Session["useraccount_cs"].ToString()) + "'");
                DataSet ds1 = DbHelperSQL.Query(swhere1.ToString());
                TextBox5.Text = ds1.Tables[0].Rows[0]["useraccount"].ToString();
                TextBox6.Text = ds1.Tables[0].Rows[0]["username"].ToString();
                TextBox7.Text = ds1.Tables[0].Rows[0]["rks"].ToString();
                TextBox8.Text = ds1.Tables[0].Rows[0]["tel"].ToString();
                TextBox9.Text = ds1.Tables[0].Rows[0]["address"].ToString();
                // FindByText returns null when no item has the stored text, IndexOf(null) then
                // gives -1, and SelectedIndex -1 clears the selection instead of throwing.
                DropDownList4.SelectedIndex = DropDownList4.Items.IndexOf(DropDownList4.Items.FindByText(ds1.Tables[0].Rows[0]["typeid"].ToString()));
                DropDownList5.SelectedIndex = DropDownList5.Items.IndexOf(DropDownList5.Items.FindByText(ds1.Tables[0].Rows[0]["areaid"].ToString()));
                DropDownList6.SelectedIndex = DropDownList6.Items.IndexOf(DropDownList6.Items.FindByText(ds1.Tables[0].Rows[0]["readoperid"].ToString()));
                DropDownList7.SelectedIndex = DropDownList7.Items.IndexOf(DropDownList7.Items.FindByText(ds1.Tables[0].Rows[0]["cbh"].ToString()));
                DropDownList9.SelectedIndex = DropDownList9.Items.IndexOf(DropDownList9.Items.FindByText(ds1.Tables[0].Rows[0]["jtlx"].ToString()));
                TextBox10.Text = ds1.Tables[0].Rows[0]["yh"].ToString();
                TextBox21.Text = ds1.Tables[0].Rows[0]["sbkj"].ToString();
                TextBox22.Text = ds1.Tables[0].Rows[0]["jbr"].ToString();
                TextBox23.Text = ds1.Tables[0].Rows[0]["fzr"].ToString();
                TextBox11.Text = ds1.Tables[0].Rows[0]["bz"].ToString();
                // A null date reads as an empty string, so the date editor is left unset rather
                // than parsed.
                if (ds1.Tables[0].Rows[0]["jhrq"].ToString() != "")
                {
                    ASPxDateEdit1.Date = Convert.ToDateTime(ds1.Tables[0].Rows[0]["jhrq"].ToString());
                }
                if (ds1.Tables[0].Rows[0]["qyrq"].ToString() != "")
                {
                    ASPxDateEdit2.Date = Convert.ToDateTime(ds1.Tables[0].Rows[0]["qyrq"].ToString());
                }
                // Flags are stored as the text "√"; any other value, including empty, leaves the
                // box as it is.
                if (ds1.Tables[0].Rows[0]["zl1"].ToString() == "√")
                {
                    CheckBox5.Checked = true;
                }
                if (ds1.Tables[0].Rows[0]["zl2"].ToString() == "√")
                {
                    CheckBox6.Checked = true;
                }
                if (ds1.Tables[0].Rows[0]["zl3"].ToString() == "√")
                {
                    CheckBox7.Checked = true;
                }
                if (ds1.Tables[0].Rows[0]["sfpk"].ToString() == "√")
                {
                    CheckBox9.Checked = true;
                }
                if (ds1.Tables[0].Rows[0]["sfycsf"].ToString() == "√")
                {
                    CheckBox10.Checked = true;
                }
                // xcc is stored as "1" or "0" and gxfl as 启用 or empty, matching what Button1_Click
                // writes.
                if (ds1.Tables[0].Rows[0]["xcc"].ToString() == "1")
                {
                    CheckBox8.Checked = true;
                }
                if (ds1.Tables[0].Rows[0]["gxfl"].ToString() == "启用")
                {
                    CheckBox4.Checked = true;
                }
                // Numeric columns are shown as text and are parsed again by SqlNumber when saved.
                TextBox12.Text = ds1.Tables[0].Rows[0]["unitprice1"].ToString();
                TextBox13.Text = ds1.Tables[0].Rows[0]["hightnum"].ToString();
                TextBox14.Text = ds1.Tables[0].Rows[0]["unitprice2"].ToString();
                TextBox15.Text = ds1.Tables[0].Rows[0]["highnum1"].ToString();
                TextBox17.Text = ds1.Tables[0].Rows[0]["unitprice3"].ToString();
                TextBox19.Text = ds1.Tables[0].Rows[0]["wsunitprice"].ToString();
                DropDownList8.SelectedIndex = DropDownList8.Items.IndexOf(DropDownList8.Items.FindByText(ds1.Tables[0].Rows[0]["znjlx"].ToString()));

            }
            this.Page.Response.Expires = 0;
        }

        // Set outside the IsPostBack block so the title follows the mode on postbacks too.
        if (Request.QueryString["zt"].ToString() == "1")
        {
            Title = "添加客户资料";
        }
        else
        {
            Title = "修改客户资料";
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // TextBox5.Enabled is the mode flag set in Page_Load: enabled means add, disabled means
        // edit.
        if (TextBox5.Enabled == true)//插入
        {
            // Add mode requires an account (TextBox5) and rks (TextBox7); the other fields may be
            // blank.
            if (TextBox5.Text != "" && TextBox7.Text != "")
            {
                StringBuilder swhere = new StringBuilder();
                // Refuses the insert when a client row already has this account, compared after
                // trimming.
                swhere.Append("select * from client where useraccount= '" + SqlEscape(TextBox5.Text.Trim()) + "'");
                DataSet dsw = DbHelperSQL.Query(swhere.ToString());
                if (dsw.Tables[0].Rows.Count > 0)
                {
                    Response.Write(MessageBox.Show("该用户账号已经存在，不能重复!"));
                    return;
                }
                
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into client(");
                // The 31 column names must stay in the same order as the 31 values appended below;
                // each value ends with a comma except the last.
                strSql.Append("useraccount,username,rks,tel,address,typeid,areaid,readoperid,cbh,yh,sbkj,jbr,fzr,zl1,zl2,zl3,jhrq,qyrq,xcc,bz,jtlx,sfpk,sfycsf,gxfl,unitprice1,hightnum,unitprice2,highnum1,unitprice3,wsunitprice,znjlx");
                strSql.Append(")");
                strSql.Append(" values (");
                strSql.Append("'" + SqlEscape(TextBox5.Text) + "',");
                strSql.Append("'" + SqlEscape(TextBox6.Text) + "',");
                strSql.Append("'" + SqlEscape(TextBox7.Text) + "',");
                strSql.Append("'" + SqlEscape(TextBox8.Text) + "',");
                strSql.Append("'" + SqlEscape(TextBox9.Text) + "',");
                // DropDownList.Text is the selected item's value, or an empty string when the list
                // has no items.
                strSql.Append("'" + SqlEscape(DropDownList4.Text) + "',");
                strSql.Append("'" + SqlEscape(DropDownList5.Text) + "',");
                strSql.Append("'" + SqlEscape(DropDownList6.Text) + "',");
                strSql.Append("'" + SqlEscape(DropDownList7.Text) + "',");
                strSql.Append("'" + SqlEscape(TextBox10.Text) + "',");
                strSql.Append("'" + SqlEscape(TextBox21.Text) + "',");
                strSql.Append("'" + SqlEscape(TextBox22.Text) + "',");
                strSql.Append("'" + SqlEscape(TextBox23.Text) + "',");
                // Check boxes become "√" or '', the same text Page_Load tests for when loading.
                if (CheckBox5.Checked)
                {
                    strSql.Append("'√',");
                }
                else
                {
                    strSql.Append("'',");
                }
                if (CheckBox6.Checked)
                {
                    strSql.Append("'√',");
                }
                else
                {
                    strSql.Append("'',");
                }
                if (CheckBox7.Checked)
                {
                    strSql.Append("'√',");
                }
                else
                {
                    strSql.Append("'',");
                }
                // A blank date is sent as SQL null; otherwise the editor's text is quoted and left
                // for the database to convert.
                if (ASPxDateEdit1.Text != "")
                {
                    strSql.Append("'" + SqlEscape(ASPxDateEdit1.Text) + "',");
                }
                else
                {
                    strSql.Append("null,");
                }
                if (ASPxDateEdit2.Text != "")
                {
                    strSql.Append("'" + SqlEscape(ASPxDateEdit2.Text) + "',");
                }
                else
                {
                    strSql.Append("null,");
                }

                // xcc is written as '1' or '0', not as a check mark.
                if (CheckBox8.Checked)
                {
                    strSql.Append("'1',");
                }
                else
                {
                    strSql.Append("'0',");
                }
                strSql.Append("'" + SqlEscape(TextBox11.Text) + "',");
                strSql.Append("'" + SqlEscape(DropDownList9.Text) + "',");
                if (CheckBox9.Checked)
                {
                    strSql.Append("'√',");
                }
                else
                {
                    strSql.Append("'',");
                }
                if (CheckBox10.Checked)
                {
                    strSql.Append("'√',");
                }
                else
                {
                    strSql.Append("'',");
                }
                // gxfl holds the text 启用 when the box is checked, and '' otherwise.
                if (CheckBox4.Checked)
                {
                    strSql.Append("'启用',");
                }
                else
                {
                    strSql.Append("'',");
                }
                // A blank numeric box becomes 0; other text goes through SqlNumber, so "abc"
                // throws before any SQL runs, and a box holding only spaces is not blank and also
                // throws.
                if (TextBox12.Text == "")
                {
                    strSql.Append("0,");
                }
                else
                {
                    strSql.Append(SqlNumber(TextBox12.Text) + ",");
                }
                if (TextBox13.Text == "")
                {
                    strSql.Append("0,");
                }
                else
                {
                    strSql.Append(SqlNumber(TextBox13.Text) + ",");
                }
                if (TextBox14.Text == "")
                {
                    strSql.Append("0,");
                }
                else
                {
                    strSql.Append(SqlNumber(TextBox14.Text) + ",");
                }
                if (TextBox15.Text == "")
                {
                    strSql.Append("0,");
                }
                else
                {
                    strSql.Append(SqlNumber(TextBox15.Text) + ",");
                }
                if (TextBox17.Text == "")
                {
                    strSql.Append("0,");
                }
                else
                {
                    strSql.Append(SqlNumber(TextBox17.Text) + ",");
                }
                if (TextBox19.Text == "")
                {
                    strSql.Append("0,");
                }
                else
                {
                    strSql.Append(SqlNumber(TextBox19.Text) + ",");
                }
                // znjlx is the last value and so has no trailing comma.
                strSql.Append("'" + SqlEscape(DropDownList8.Text) + "'");
                strSql.Append(")");
                // Selecting @@IDENTITY in the same batch lets GetSingle return the new row's
                // identity.
                strSql.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSql.ToString());
                // On success the browser shows an alert and closes the dialog window.
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");

            }
            else
            {
                Response.Write(MessageBox.Show("用户账号、人口数不能空!"));
                return;
            }
        }
        else//修改
        {
            // Edit mode requires only rks; the account cannot change, since it keys the WHERE
            // clause.
            if (TextBox7.Text != "")
            {
                StringBuilder strSql = new StringBuilder();
                // Sets the same fields the insert writes, except useraccount, in a different
                // order; every SET item ends with a comma except znjlx.
                strSql.Append("update client set ");
                strSql.Append("username='" + SqlEscape(TextBox6.Text) + "',");
                strSql.Append("rks='" + SqlEscape(TextBox7.Text) + "',");
                strSql.Append("tel='" + SqlEscape(TextBox8.Text) + "',");
                strSql.Append("address='" + SqlEscape(TextBox9.Text) + "',");
                strSql.Append("typeid='" + SqlEscape(DropDownList4.Text) + "',");
                strSql.Append("areaid='" + SqlEscape(DropDownList5.Text) + "',");
                strSql.Append("readoperid='" + SqlEscape(DropDownList6.Text) + "',");
                strSql.Append("cbh='" + SqlEscape(DropDownList7.Text) + "',");
                strSql.Append("jtlx='" + SqlEscape(DropDownList9.Text) + "',");
                strSql.Append("yh='" + SqlEscape(TextBox10.Text) + "',");
                strSql.Append("sbkj='" + SqlEscape(TextBox21.Text) + "',");
                strSql.Append("jbr='" + SqlEscape(TextBox22.Text) + "',");
                strSql.Append("fzr='" + SqlEscape(TextBox23.Text) + "',");
                if (CheckBox5.Checked)
                {
                    strSql.Append("zl1='√',");
                }
                else
                {
                    strSql.Append("zl1='',");
                }
                if (CheckBox6.Checked)
                {
                    strSql.Append("zl2='√',");
                }
                else
                {
                    strSql.Append("zl2='',");
                }
                if (CheckBox7.Checked)
                {
                    strSql.Append("zl3='√',");
                }
                else
                {
                    strSql.Append("zl3='',");
                }
                if (CheckBox9.Checked)
                {
                    strSql.Append("sfpk='√',");
                }
                else
                {
                    strSql.Append("sfpk='',");
                }
                if (CheckBox10.Checked)
                {
                    strSql.Append("sfycsf='√',");
                }
                else
                {
                    strSql.Append("sfycsf='',");
                }

                // A blank date writes null, clearing any stored date.
                if (ASPxDateEdit1.Text != "")
                {
                    strSql.Append("jhrq='" + SqlEscape(ASPxDateEdit1.Text) + "',");
                }
                else
                { 
                    strSql.Append("jhrq=null,");
                }
                if (ASPxDateEdit2.Text != "")
                {
                    strSql.Append("qyrq='" + SqlEscape(ASPxDateEdit2.Text) + "',");
                }
                else
                {
                    strSql.Append("qyrq=null,");
                }
                if (CheckBox8.Checked)
                {
                    strSql.Append("xcc='1',");
                }
                else
                {
                    strSql.Append("xcc='0',");
                }
                strSql.Append("bz='" + SqlEscape(TextBox11.Text) + "',");
                if (CheckBox4.Checked)
                {
                    strSql.Append("gxfl='启用',");
                }
                else
                {
                    strSql.Append("gxfl='',");
                }
                // Same rule as the insert: blank becomes 0, otherwise SqlNumber, which throws on
                // non-numeric text.
                if (TextBox12.Text == "")
                {
                    strSql.Append("unitprice1=0,");
                }
                else
                {
                    strSql.Append("unitprice1=" + SqlNumber(TextBox12.Text) + ",");
                }
                if (TextBox13.Text == "")
                {
                    strSql.Append("hightnum=0,");
                }
                else
                {
                    strSql.Append("hightnum=" + SqlNumber(TextBox13.Text) + ",");
                }
                if (TextBox14.Text == "")
                {
                    strSql.Append("unitprice2=0,");
                }
                else
                {
                    strSql.Append("unitprice2=" + SqlNumber(TextBox14.Text) + ",");
                }
                if (TextBox15.Text == "")
                {
                    strSql.Append("highnum1=0,");
                }
                else
                {
                    strSql.Append("highnum1=" + SqlNumber(TextBox15.Text) + ",");
                }
                if (TextBox17.Text == "")
                {
                    strSql.Append("unitprice3=0,");
                }
                else
                {
                    strSql.Append("unitprice3=" + SqlNumber(TextBox17.Text) + ",");
                }
                if (TextBox19.Text == "")
                {
                    strSql.Append("wsunitprice=0,");
                }
                else
                {
                    strSql.Append("wsunitprice=" + SqlNumber(TextBox19.Text) + ",");

                }
                strSql.Append("znjlx='" + SqlEscape(DropDownList8.Text) + "'");
                // TextBox5 holds the account loaded in Page_Load and is disabled, so the WHERE
                // clause targets the row that was opened for editing.
                strSql.Append(" where useraccount='" + SqlEscape(TextBox5.Text) + "'");
                DbHelperSQL.ExecuteSql(strSql.ToString());
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！'); window.close()</script>");
            }
            else
            {
                Response.Write(MessageBox.Show("人口数不能空!"));
                return;
            }
        }
    }
}
