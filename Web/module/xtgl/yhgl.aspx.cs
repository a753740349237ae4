/*
 * Lists all users sorted by department name and tracks the focused row's USERNAME in
 * Session["user_cs"]. The add and edit buttons open yhglbj.aspx as a modal dialog with zt=1 or
 * zt=2, and the edit form reads Session["user_cs"]. Button3 deletes the user named in
 * Session["user_cs"] and reloads the page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using DevExpress.Web.ASPxGridView;

public partial class UserManagementPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {        
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("yhgl.aspx#") == -1)
        {          
            Response.Redirect("~/login.aspx");
            return;
        }
        // The grid is bound on every request so GetRowValues can read the focused row during
        // postbacks.
        StringBuilder sb = new StringBuilder();
        sb.Append("select * from [USER] order by Depart_name");
        DataSet ds = DbHelperSQL.Query(sb.ToString());
        this.ASPxGridView1.DataSource = ds;
        this.ASPxGridView1.DataBind();
        if (!Page.IsPostBack)
        {
           // Seeds the selected user on the first load; ASPxGridView1_FocusedRowChanged keeps it
           // current afterwards.
           Session["user_cs"]=ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "USERNAME");
           this.Button3.Attributes["onclick"] = "javascript: return confirm('确定要删除吗？');";
        }      
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // showModalDialog waits until the dialog closes, so the __doPostBack that follows
        // refreshes the grid with any new user.
        Response.Write("<script>function window.onload() {window.showModalDialog('yhglbj.aspx?zt=1','','dialogHeight:350px;dialogWidth:500px;status:no;help:no');__doPostBack('','')}</script>"); 
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // zt=2 puts the dialog in edit mode, where it loads the user stored in Session["user_cs"].
        Response.Write("<script>function window.onload() {window.showModalDialog('yhglbj.aspx?zt=2','','dialogHeight:350px;dialogWidth:500px;status:no;help:no');__doPostBack('','')}</script>");
    }    
    protected void Button3_Click(object sender, EventArgs e)
    {
        StringBuilder sb= new StringBuilder();
        sb.Append("delete [USER] ");
        sb.Append(" where USERNAME=@USERNAME");
        DbHelperSQL.ExecuteSql(sb.ToString(), new SqlParameter("@USERNAME", Session["user_cs"].ToString().Trim()));
        this.Response.Write("<script>function window.onload() {window.location.href=window.location.href;}</script>"); 
    }
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        // Keeps Session["user_cs"] in step with the grid, since the delete and edit paths read it
        // rather than the grid.
        Session["user_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "USERNAME");
    }   
}
