using System.Web;

public class MessageBox
{
    /// <summary>An alert script for the page to write into its response.</summary>
    public static string Show(string message)
    {
        return "<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');</script>";
    }
}
