/*
 * Dialog that adds or edits one sbinfo (meter) row; query value zt "1" means add, and any other
 * value means edit. In edit mode it loads the row named by session sbinfoid_cs into the controls
 * and disables TextBox5. Button1 then uses TextBox5.Enabled to choose between an insert for the
 * client in useraccount_cs and an update of that row. After a save the window closes, so the
 * opener's queued postback can refresh its grid.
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

public partial class module_yhda_sbinfobj : System.Web.UI.Page
{
    private static string SqlText(string value)
    {
        return value.Replace("'", "''");
    }

    private static string SqlNumber(string value)
    {
        return decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    protected void Page_Load(object sender, EventArgs e)
	{
		// Same access check as the client list page.
		if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("khzl.aspx#") == -1)
		{
			Response.Redirect("~/login.aspx");
			return;
		}
		if(!IsPostBack)
		{
			StringBuilder strSql = new StringBuilder();
			// DropDownList4 is filled from rate.yslx before the record loads, so the FindByText
			// lookup below can select the stored yslb.
			strSql.Append("select * from rate");
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            DropDownList4.Items.Clear();			
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++) 
            {
                DropDownList4.Items.Add(ds.Tables[0].Rows[i]["yslx"].ToString());
            }
			// zt must be present in the query string; a missing zt makes ToString throw.
			if(Request.QueryString["zt"].ToString()=="1")
			{
				Title="添加水表信息";
			}
			else
			{
				Title="修改水表信息";
				// Disabling TextBox5 also marks the page as being in edit mode, and Button1_Click
				// reads this flag on postback.
				TextBox5.Enabled=false;
				StringBuilder strSql2 = new StringBuilder();
				// Rows[0] requires that the session id exist in sbinfo.
				strSql2.Append("select * from sbinfo where sbinfoid= '" + SqlText(Session["sbinfoid_cs"].ToString()) + "'");
				DataSet ds2 = DbHelperSQL.Query(strSql2.ToString());
				TextBox5.Text=ds2.Tables[0].Rows[0]["sbinfoid"].ToString();
				TextBox6.Text=ds2.Tables[0].Rows[0]["cj"].ToString();
				TextBox7.Text=ds2.Tables[0].Rows[0]["sbgg"].ToString();
                TextBox8.Text = ds2.Tables[0].Rows[0]["ccbh"].ToString();
                TextBox9.Text = ds2.Tables[0].Rows[0]["bsh"].ToString();
                TextBox10.Text = ds2.Tables[0].Rows[0]["qfh"].ToString();
                // If the stored text is not in the list, FindByText returns null, IndexOf returns
                // -1, and SelectedIndex -1 clears the selection.
                DropDownList4.SelectedIndex = DropDownList4.Items.IndexOf(DropDownList4.Items.FindByText(ds2.Tables[0].Rows[0]["yslb"].ToString()));
				DropDownList5.SelectedIndex=DropDownList5.Items.IndexOf(DropDownList5.Items.FindByText(ds2.Tables[0].Rows[0]["sbwz"].ToString()));	
				DropDownList6.SelectedIndex=DropDownList6.Items.IndexOf(DropDownList6.Items.FindByText(ds2.Tables[0].Rows[0]["status"].ToString()));							
				DropDownList7.SelectedIndex=DropDownList7.Items.IndexOf(DropDownList7.Items.FindByText(ds2.Tables[0].Rows[0]["sbkjid"].ToString()));							
				TextBox21.Text=ds2.Tables[0].Rows[0]["defaultnum"].ToString();
                TextBox22.Text = ds2.Tables[0].Rows[0]["ysdl"].ToString();
                TextBox23.Text = ds2.Tables[0].Rows[0]["zdysl"].ToString();
                TextBox11.Text = ds2.Tables[0].Rows[0]["zdlc"].ToString();
				// Convert.ToDateTime uses the server culture. An empty jdrq leaves the date empty.
				if (ds2.Tables[0].Rows[0]["jdrq"].ToString() != "")
					ASPxDateEdit1.Date=Convert.ToDateTime(ds2.Tables[0].Rows[0]["jdrq"].ToString());
			}
			// Makes the response expire at once, so each time the dialog opens it loads fresh
			// data.
			Response.Expires=0;			
        }
		// Title is set again on every request, postbacks included.
		if(Request.QueryString["zt"].ToString()=="1")
		{
			Title="添加水表信息";
		}
		else
		{
			Title="修改水表信息";
		}
	}


	protected void Button2_Click(object sender, EventArgs e)
	{
		// Closes the dialog without saving.
		ClientScript.RegisterStartupScript(GetType(), "", "<script> window.close()</script>");
	}


	protected void Button1_Click(object sender, EventArgs e)
	{
		// TextBox5 is enabled only in add mode; see Page_Load.
		if(TextBox5.Enabled)
		{	
			if(TextBox5.Text!="")
			{
				StringBuilder strSql10=new StringBuilder();
				strSql10.Append("select * from sbinfo where sbinfoid= '" + SqlText(TextBox5.Text.Trim()) + "'");
				DataSet ds=DbHelperSQL.Query(strSql10.ToString());
				// An existing sbinfoid blocks the insert, so ids stay unique.
				if (ds.Tables[0].Rows.Count > 0) 
				{
					Response.Write(MessageBox.Show("该用户编号已经存在，不能重复!"));
					return;
				}
				
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into sbinfo(");
				strSql.Append("suseraccount,sbinfoid,cj,sbgg,ccbh,bsh,qfh,yslb,sbwz,status,sbkjid,defaultnum,ysdl,zdysl,zdlc,jdrq");
				strSql.Append(")");
				strSql.Append(" values (");
				// suseraccount links the new meter to the client selected in the list page.
				strSql.Append("'"+SqlText(Session["useraccount_cs"].ToString())+"',");
				strSql.Append("'"+SqlText(TextBox5.Text)+"',");
				strSql.Append("'"+SqlText(TextBox6.Text)+"',");
				strSql.Append("'"+SqlText(TextBox7.Text)+"',");
                strSql.Append("'" + SqlText(TextBox8.Text) + "',");
                strSql.Append("'" + SqlText(TextBox9.Text) + "',");
                strSql.Append("'" + SqlText(TextBox10.Text) + "',");
                strSql.Append("'" + SqlText(DropDownList4.Text) + "',");
				strSql.Append("'"+SqlText(DropDownList5.Text)+"',");
				strSql.Append("'"+SqlText(DropDownList6.Text)+"',");
				strSql.Append("'"+SqlText(DropDownList7.Text)+"',");
				// An empty numeric field is stored as 0; other text goes through SqlNumber, so ""
				// gives 0, "3.5" gives 3.5, and "x" throws.
				if(TextBox21.Text=="")
					strSql.Append("0,");
				else
					strSql.Append(""+SqlNumber(TextBox21.Text)+",");
				if(TextBox22.Text=="")
					strSql.Append("0,");
				else
					strSql.Append(""+SqlNumber(TextBox22.Text)+",");
				if(TextBox23.Text=="")
					strSql.Append("0,");
				else
					strSql.Append(""+SqlNumber(TextBox23.Text)+",");
				if(TextBox11.Text=="")
					strSql.Append("0,");
				else
					strSql.Append(""+SqlNumber(TextBox11.Text)+",");
				// The date is stored as the control's display text, quoted.
				strSql.Append("'"+SqlText(ASPxDateEdit1.Text)+"'");
				strSql.Append(")");
				// The identity returned by GetSingle is discarded.
				strSql.Append(";select @@IDENTITY");
				DbHelperSQL.GetSingle(strSql.ToString());

                // Shows an alert, then closes the dialog.
                ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('保存成功！'); window.close()</script>");
            }
			else
			{
				// An empty TextBox5 stops the insert.
				Response.Write(MessageBox.Show("用户账号不能空!"));
				return;
			}
		}
		else
		{
			// Edit mode: sbinfoid and suseraccount keep their values, and every other column is
			// rewritten.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update sbinfo set ");
            strSql.Append("cj='" + SqlText(TextBox6.Text) + "',");
            strSql.Append("sbgg='" + SqlText(TextBox7.Text) + "',");
            strSql.Append("ccbh='" + SqlText(TextBox8.Text) + "',");
            strSql.Append("bsh='" + SqlText(TextBox9.Text) + "',");
            strSql.Append("qfh='" + SqlText(TextBox10.Text) + "',");
            strSql.Append("yslb='" + SqlText(DropDownList4.Text) + "',");
			strSql.Append("sbwz='"+SqlText(DropDownList5.Text)+"',");
			strSql.Append("status='"+SqlText(DropDownList6.Text)+"',");
			strSql.Append("sbkjid='"+SqlText(DropDownList7.Text)+"',");
			if(TextBox21.Text=="")
				strSql.Append("defaultnum=0,");
			else
				strSql.Append("defaultnum="+SqlNumber(TextBox21.Text)+",");
			if(TextBox22.Text=="")
				strSql.Append("ysdl=0,");
			else
				strSql.Append("ysdl="+SqlNumber(TextBox22.Text)+",");
			if(TextBox23.Text=="")
				strSql.Append("zdysl=0,");
			else
				strSql.Append("zdysl="+SqlNumber(TextBox23.Text)+",");
			if(TextBox11.Text=="")
				strSql.Append("zdlc=0,");
			else
				strSql.Append("zdlc="+SqlNumber(TextBox11.Text)+",");
			strSql.Append("jdrq='"+SqlText(ASPxDateEdit1.Text)+"'");
			// The update targets the meter this page shows in TextBox5, not the one now selected in the session.
			strSql.Append(" where sbinfoid='"+SqlText(TextBox5.Text)+"'");
            DbHelperSQL.ExecuteSql(strSql.ToString());
            ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('保存成功！'); window.close()</script>");
        }
	}
}
