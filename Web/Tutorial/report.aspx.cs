using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// The print and report pages that Tutorial/*.htm load (report.aspx?name=...): the report's rows as
/// a plain HTML table. A list shows the rows of the opener's Session["clientsql_cs"]; a single record
/// is read with the key its opener left in the session. Which report shows what is fixed here.
/// </summary>
public partial class Tutorial_report : System.Web.UI.Page
{
    static readonly Dictionary<string, string> Lists = new Dictionary<string, string>
    {
        { "bzwxdcReport", "报装维修导出" },
        { "gsrydcReport", "公司人员导出" },
        { "pljfdcReport", "欠费明细导出" },
        { "qtsrdcReport", "其它收入导出" },
        { "ycsfdcReport", "预存收费导出" },
        { "fpbddcReport", "发票导出" },
        { "clientViewReport", "客户资料列表" },
        { "srbbReport", "收费明细报表" },
        { "yyrbbReport", "营业日报表" },
        { "yyqjbbReport", "营业期间报表" },
        { "cjtzdPrintmany", "催缴通知单" },
        { "cjtzdPrintmanyt", "催缴通知单（套打）" },
        { "fpbdPrintmany", "发票" },
        { "fpbdPrintmanyt", "发票（套打）" },
    };

    // name → title, the record's SQL and the session key that names the record
    static readonly Dictionary<string, string[]> Records = new Dictionary<string, string[]>
    {
        { "pgdPrint", new[] { "派工单", "select * from bzwx where id=@key", "bid_cs" } },
        { "cjtzdPrintone", new[] { "催缴通知单", "select * from data where rid=@key", "rid_cs" } },
        { "cjtzdPrintonet", new[] { "催缴通知单（套打）", "select * from data where rid=@key", "rid_cs" } },
        { "qtfyPrint", new[] { "其它费用收据", "select * from qtdata where qid=@key", "qid_cs" } },
        { "ycfPrint", new[] { "预存费收据", "select * from ycmx where ycid=@key", "ycid_cs" } },
        { "fpbdPrintone", new[] { "发票", "select * from paymaster where mpayid=@key", "dy_cs" } },
        { "fpbdPrintonet", new[] { "发票（套打）", "select * from paymaster where mpayid=@key", "dy_cs" } },
        { "ckjfPrint", new[] { "缴费收据", "select * from paymaster where mpayid=@key", "dy_cs" } },
        { "ckjfPrintt", new[] { "缴费收据（套打）", "select * from paymaster where mpayid=@key", "dy_cs" } },
        { "khdaViewReport", new[] { "客户档案", "select * from client where useraccount=@key", "useraccount_cs" } },
    };

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["dl"] != "y")
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        string name = Request.QueryString["name"];
        DataSet ds;
        if (Lists.ContainsKey(name))
        {
            Title = Lists[name];
            ds = DbHelperSQL.Query(Convert.ToString(Session["clientsql_cs"]));
        }
        else
        {
            string[] record = Records[name];
            Title = record[0];
            ds = DbHelperSQL.Query(record[1], new SqlParameter("@key", Convert.ToString(Session[record[2]])));
        }
        Label1.Text = Title;
        GridView1.DataSource = ds;
        GridView1.DataBind();
    }
}
