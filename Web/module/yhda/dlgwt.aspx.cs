/*
 * Uploads an image for the account in Session["useraccount_cs"], saves it under ~/picture/ named
 * after that account, and records the file name in the account's client row. Page_Load admits only
 * sessions granted the khzl.aspx# module. Button1_Click checks that a file was chosen, then its
 * size, then its extension, before saving and updating. Button2_Click closes the window.
 */
using System;
using System.Text;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;

public partial class module_yhda_dlgwt : System.Web.UI.Page
{
    /// <summary>
    /// Doubles single quotes so the text fits inside a quoted SQL literal, e.g. O'Neil becomes
    /// O''Neil; null gives an empty string.
    /// </summary>
    private static string SqlEscape(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("khzl.aspx#") == -1)
        {
            Response.Redirect("~/login.aspx");
        }
        this.Page.Response.Expires = 0;
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string vFileName = FileUpload1.PostedFile.FileName;
        if (FileUpload1.HasFile)
        {
            int vFileSize = FileUpload1.PostedFile.ContentLength;
            // 10485760 bytes is 10 × 1024 × 1024, so a file of exactly 10 MB is refused.
            if (vFileSize < 10485760)
            {

                // Takes the text after the last dot, e.g. "a.b.PNG" gives "PNG"; with no dot
                // LastIndexOf is -1, so the whole name is taken and then fails the check below.
                string vFileType = vFileName.Substring(vFileName.LastIndexOf(".") + 1);
                if (vFileType == "jpg" || vFileType == "gif" || vFileType == "bmp" || vFileType == "png" || vFileType == "JPG" || vFileType == "GIF" || vFileType == "BMP" || vFileType == "PNG")
                {
                    try
                    {//上传到新的文件夹  
                        FileUpload1.PostedFile.SaveAs(Server.MapPath("~/picture/") + Session["useraccount_cs"].ToString() + "." + vFileType.ToString());
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("update client set ");
                        strSql.Append("gwt='" + SqlEscape(Session["useraccount_cs"].ToString() + "." + vFileType.ToString()) + "',");
                        strSql.Append("gwtbj='√'");
                        strSql.Append(" where useraccount='" + SqlEscape(Session["useraccount_cs"].ToString()) + "' ");
                        DbHelperSQL.ExecuteSql(strSql.ToString());
                        ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('上传成功！'); window.close()</script>");
                    }
                    catch (Exception)
                    {
                        // The file is saved before the update runs, so a failed update still
                        // leaves the file on disk.
                        Response.Write(MessageBox.Show("出现异常,无法上传!"));
                    }
                }
                else
                {
                    Response.Write(MessageBox.Show("选择的文件必须是图像文件!"));
                    return;
                }
            }
            else
            {
                Response.Write(MessageBox.Show("上传文件不能大于10MB!"));
                return;
            }
        }
        else
        {
            Response.Write(MessageBox.Show("尚未选择文件!"));
        }
    }
}
