/*
 * Enters a new monthly meter reading or edits an existing one, works out tiered charges, sewage
 * and extra fees, and writes the results to the data, qtdata and sbinfo tables. The query-string
 * value "zt" picks the mode: "1" for a new entry and "2" for an edit of the record named by
 * Session["rid_cs"]. Page_Load checks the session and fills the form. Button3 and
 * DropDownList5_SelectedIndexChanged load meter, client and price details into the text boxes.
 * Button1 validates and then calls Button4, which reads those same boxes back, so they must be
 * filled before saving.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxPanel;
using DevExpress.Web.ASPxEditors;
using System.Text;

public partial class module_cblr_cblrbj : System.Web.UI.Page
{
    /// <summary>
    /// Sends the user to the login page unless the session passes the checks below. Fields are
    /// filled only on the first request, and the title is set on every request, so the query string
    /// must carry "zt" on postbacks too.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both session entries are read here, so Session["module_cs"] must exist and contain
        // "cblr.aspx#" for the page to open.
        if ((Session["dl"] != "y") || (Session["module_cs"].ToString().IndexOf("cblr.aspx#") == -1))
        {
            Response.Redirect("~/login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            // New entry: year, month and date default to today. FindByText only matches if the
            // month items are two-digit text such as "03", because the lookup uses the "MM"
            // format.
            if (Request.QueryString["zt"].ToString()=="1")
            {
                TextBox24.Text = DateTime.Now.ToString("yyyy");
                DropDownList8.SelectedIndex = DropDownList8.Items.IndexOf(DropDownList8.Items.FindByText(DateTime.Now.ToString("MM")));
                ASPxDateEdit1.Text = DateTime.Now.ToString("yyyy-MM-dd");
                SetFocus(TextBox25);                                   
            }
            // Edit mode locks year, month, meter and account lookup because Button4 builds the
            // record key from them. Changing them would write under a new key instead of replacing
            // this record.
            if (Request.QueryString["zt"].ToString() == "2")
            {
                TextBox25.Enabled=false;
                Button3.Enabled=false;
                TextBox24.Enabled = false;
                DropDownList8.Enabled = false;
                ASPxDateEdit1.Enabled = false;
                StringBuilder sb = new StringBuilder();
                // Loads the stored record by Session["rid_cs"] and reads only its first row, so
                // the key must match at least one row.
                sb.Append("select * from data where rid='" + SqlText(Session["rid_cs"].ToString()) + "'");
                DataSet ds = DbHelperSQL.Query(sb.ToString());
                DropDownList5.Items.Clear();
                
                // The meter list is cut down to the single stored meter, so DropDownList5.Text is
                // that meter for the sbinfo lookup and for Button4.
                DropDownList5.Items.Add(ds.Tables[0].Rows[0]["dsbinfoid"].ToString());
               
                TextBox24.Text = ds.Tables[0].Rows[0]["syear"].ToString();
                DropDownList8.SelectedIndex = DropDownList8.Items.IndexOf(DropDownList8.Items.FindByText(ds.Tables[0].Rows[0]["smonth"].ToString()));
                ASPxDateEdit1.Date = Convert.ToDateTime(ds.Tables[0].Rows[0]["writedate"].ToString());
                
                TextBox25.Text = ds.Tables[0].Rows[0]["accountid"].ToString();
               
                TextBox5.Text = ds.Tables[0].Rows[0]["accountid"].ToString();
                TextBox6.Text = ds.Tables[0].Rows[0]["accountname"].ToString();
                TextBox7.Text = ds.Tables[0].Rows[0]["adress"].ToString();
                TextBox26.Text = ds.Tables[0].Rows[0]["typename"].ToString();
                TextBox27.Text = ds.Tables[0].Rows[0]["readoper"].ToString();
                TextBox28.Text = ds.Tables[0].Rows[0]["areaname"].ToString();
                StringBuilder sb1 = new StringBuilder();
                sb1.Append("select * from sbinfo where sbinfoid='" + SqlText(DropDownList5.Text) + "'");
                DataSet ds1 = DbHelperSQL.Query(sb1.ToString());
                // When the meter's status is "定量", the begin and end boxes are disabled, so the
                // stored readings cannot be changed.
                if (ds1.Tables[0].Rows[0]["status"].ToString() == "定量")
                {
                   
                    TextBox21.Enabled = false;
                    TextBox23.Enabled = false;
                }
                StringBuilder sb2 = new StringBuilder();
                sb2.Append("select * from client where useraccount='" + SqlText(ds.Tables[0].Rows[0]["accountid"].ToString()) + "'");
                DataSet ds2 = DbHelperSQL.Query(sb2.ToString());
                // The price line comes from the client's own prices when gxfl is "启用". Otherwise
                // it comes from the rate row whose yslx equals TextBox26, which here holds the
                // record's typename.
                if (ds2.Tables[0].Rows[0]["gxfl"].ToString() == "启用")
                {
                    TextBox8.Text = "个性费率 第一级单价：";
                    TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["unitprice1"].ToString() + "元";
                    TextBox8.Text = TextBox8.Text + " 第二级单价：";
                    TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["unitprice2"].ToString() + "元 ";
                    TextBox8.Text = TextBox8.Text + " 第三级单价：";
                    TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["unitprice3"].ToString() + "元 ";
                    TextBox8.Text = TextBox8.Text + " 污水处理单价：";
                    TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["wsunitprice"].ToString() + "元 ";
                }
                else
                {
                    StringBuilder sb3 = new StringBuilder();
                    sb3.Append("select * from rate where yslx='" + SqlText(TextBox26.Text) + "'");
                    DataSet ds3 = DbHelperSQL.Query(sb3.ToString());
                    TextBox8.Text = "第一级单价：";
                    TextBox8.Text = TextBox8.Text + ds3.Tables[0].Rows[0]["unitprice1"].ToString() + "元";
                    TextBox8.Text = TextBox8.Text + " 第二级单价：";
                    TextBox8.Text = TextBox8.Text + ds3.Tables[0].Rows[0]["unitprice2"].ToString() + "元 ";
                    TextBox8.Text = TextBox8.Text + " 第三级单价：";
                    TextBox8.Text = TextBox8.Text + ds3.Tables[0].Rows[0]["unitprice3"].ToString() + "元 ";
                    TextBox8.Text = TextBox8.Text + " 污水处理单价：";
                    TextBox8.Text = TextBox8.Text + ds3.Tables[0].Rows[0]["wsunitprice"].ToString() + "元 ";
                }
                // Edit mode shows the stored qt text, and the "☆" list comes only from
                // DropDownList5_SelectedIndexChanged in new-entry mode.
                TextBox9.Text = ds.Tables[0].Rows[0]["qt"].ToString();                                                            
                TextBox21.Text = ds.Tables[0].Rows[0]["beginnum"].ToString();
                TextBox23.Text = ds.Tables[0].Rows[0]["endnum"].ToString();
                TextBox11.Text = ds.Tables[0].Rows[0]["jm"].ToString();
                TextBox10.Text = ds.Tables[0].Rows[0]["jmbz"].ToString();
                SetFocus(TextBox23);
            }
            // Setting Expires to 0 makes the response expire at once, so the browser fetches a
            // fresh form rather than reusing a cached one.
            Response.Expires = 0;
        }
        if (Request.QueryString["zt"].ToString() == "1")
        {
             Title="抄表数据录入";
        }
        if (Request.QueryString["zt"].ToString() == "2")
        {
            Title = "抄表数据修改";
        }
       
    }
    /// <summary>
    /// Lists every meter whose suseraccount equals TextBox25 and whose status is "正常". After the
    /// loop, the detail fields describe the first meter, which is the list's selected item.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("select * from sbinfo where (suseraccount='" + SqlText(TextBox25.Text) + "') and (status='正常')");
        DataSet ds = DbHelperSQL.Query(sb.ToString());
        DropDownList5.Items.Clear();
        if (ds.Tables[0].Rows.Count > 0)
        {
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DropDownList5.Items.Add(ds.Tables[0].Rows[i]["sbinfoid"].ToString());
                DropDownList5_SelectedIndexChanged(sender, e);
            }
        }
        else
        {
            // No matching meter: a message is written and focus goes back to the account box so
            // another account can be typed.
            Response.Write(MessageBox.Show("该用户不存在或未挂水表或水表状态为定量及停用!"));
            SetFocus(TextBox25);
        }
    }
    /// <summary>
    /// Fills the client and price fields for the selected meter. TextBox26 gets the meter's yslb,
    /// which later serves as the rate key. TextBox21 gets defaultnum, which Button4 sets to the
    /// last saved end reading, so a new reading continues from the previous one.
    /// </summary>
    protected void DropDownList5_SelectedIndexChanged(object sender, EventArgs e)
    {
      
            
            StringBuilder sb = new StringBuilder();
            sb.Append("select * from sbinfo where sbinfoid='" + SqlText(DropDownList5.Text) + "'");
            DataSet ds = DbHelperSQL.Query(sb.ToString());
            TextBox26.Text = ds.Tables[0].Rows[0]["yslb"].ToString();

            TextBox21.Text = ds.Tables[0].Rows[0]["defaultnum"].ToString();                    
            StringBuilder sb1 = new StringBuilder();
            // The client is found through the meter's suseraccount, not through TextBox25, so the
            // account fields always match the chosen meter.
            sb1.Append("select * from client where useraccount='" + SqlText(ds.Tables[0].Rows[0]["suseraccount"].ToString()) + "'");
            DataSet ds1 = DbHelperSQL.Query(sb1.ToString());
            TextBox5.Text = ds1.Tables[0].Rows[0]["useraccount"].ToString();
            TextBox6.Text = ds1.Tables[0].Rows[0]["username"].ToString();
            TextBox7.Text = ds1.Tables[0].Rows[0]["address"].ToString();
            // Here TextBox27 and TextBox28 receive readoperid and areaid, while edit mode shows
            // readoper and areaname from data. Button4 saves whatever these boxes hold.
            TextBox27.Text = ds1.Tables[0].Rows[0]["readoperid"].ToString();
            TextBox28.Text = ds1.Tables[0].Rows[0]["areaid"].ToString();
            if (ds1.Tables[0].Rows[0]["gxfl"].ToString() == "启用")
            {
                TextBox8.Text = "个性费率 第一级单价：";
                TextBox8.Text = TextBox8.Text + ds1.Tables[0].Rows[0]["unitprice1"].ToString() + "元";
                TextBox8.Text = TextBox8.Text + " 第二级单价：";
                TextBox8.Text = TextBox8.Text + ds1.Tables[0].Rows[0]["unitprice2"].ToString() + "元 ";
                TextBox8.Text = TextBox8.Text + " 第三级单价：";
                TextBox8.Text = TextBox8.Text + ds1.Tables[0].Rows[0]["unitprice3"].ToString() + "元 ";
                TextBox8.Text = TextBox8.Text + " 污水处理单价：";
                TextBox8.Text = TextBox8.Text + ds1.Tables[0].Rows[0]["wsunitprice"].ToString() + "元 ";
            }
            else
            {
                StringBuilder sb2 = new StringBuilder();
                sb2.Append("select * from rate where yslx='" + SqlText(TextBox26.Text) + "'");
                DataSet ds2 = DbHelperSQL.Query(sb2.ToString());
                TextBox8.Text = "第一级单价：";
                TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["unitprice1"].ToString() + "元";
                TextBox8.Text = TextBox8.Text + " 第二级单价：";
                TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["unitprice2"].ToString() + "元 ";
                TextBox8.Text = TextBox8.Text + " 第三级单价：";
                TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["unitprice3"].ToString() + "元 ";
                TextBox8.Text = TextBox8.Text + " 污水处理单价：";
                TextBox8.Text = TextBox8.Text + ds2.Tables[0].Rows[0]["wsunitprice"].ToString() + "元 ";
            }

            // Shows the names of every enabled qtprice row, each prefixed with "☆". For example,
            // rows A and B give "☆A☆B", and the box shows "无" when no row is enabled.
            TextBox9.Text = "";
            StringBuilder sb3 = new StringBuilder();

            sb3.Append("select * from qtprice where qy='启用'");
            DataSet ds3 = DbHelperSQL.Query(sb3.ToString());

            if (ds3.Tables[0].Rows.Count > 0)

            {
                for (int i = 0; i < ds3.Tables[0].Rows.Count; i++)
                {

                    TextBox9.Text = TextBox9.Text + "☆" + ds3.Tables[0].Rows[i]["qtname"].ToString();

                }
            }
            else
            {
                TextBox9.Text = "无";
            }
            SetFocus(TextBox23);
       
      
    }
    /// <summary>
    /// Closes the browser window by registering a startup script and does not save anything.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
    }
    /// <summary>
    /// Validates the form, then saves through Button4. A new entry is refused if its key already
    /// exists, and an edit closes the window after saving.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {

        // The meter, both readings and the year must be non-empty before any number is parsed.
        if ((DropDownList5.Text == "") || (TextBox21.Text == "") || (TextBox23.Text == "") ||(TextBox24.Text==""))
        {
            Response.Write(MessageBox.Show("水表编号，起始数，终止数不能空!"));
            SetFocus(TextBox23);
            return;
        }
        // Both readings are parsed as Int32, so non-numeric text throws here. An end equal to the
        // begin is accepted and gives zero usage before zdysl is applied.
        if (Convert.ToInt32(TextBox23.Text) < Convert.ToInt32(TextBox21.Text))
        {
            Response.Write(MessageBox.Show("终止数不能小于起始数!"));
            return;
        }
        // The key is "d" + year + month text + meter id. For example, year Y, month "03" and meter
        // M1 give "dY03M1", so each meter has one record per month.
        if (Request.QueryString["zt"].ToString() == "1")
        {

            StringBuilder sb8 = new StringBuilder();
            sb8.Append("select * from data where rid='" + SqlText("d" + TextBox24.Text + DropDownList8.Text + DropDownList5.Text) + "'");
            DataSet ds8 = DbHelperSQL.Query(sb8.ToString());
            if (ds8.Tables[0].Rows.Count > 0)
            {
                Response.Write(MessageBox.Show("该水表本月份数据已经存在不能重复录入!"));
            }
            else
            {
                Button4_Click(sender, e);
            }
            // The form is cleared whether or not the save happened, ready for the next account.
            DropDownList5.Items.Clear();
            TextBox25.Text = "";
            TextBox5.Text = "";
            TextBox6.Text = "";
            TextBox7.Text = "";
            TextBox26.Text = "";
            TextBox27.Text = "";
            TextBox28.Text = "";
            TextBox8.Text="";
            TextBox9.Text = "";                 
            TextBox21.Text = "";
            TextBox23.Text = "";
            TextBox11.Text = "";
            TextBox10.Text = "";
            SetFocus(TextBox25);
        }
        else
        {
            // Edit mode saves over the record with the same key, then closes the window.
            Button4_Click(sender, e);
            this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script> window.close()</script>");
        }
        
    }
    /// <summary>
    /// Works out usage and charges from the form values plus the client, sbinfo, rate and tscssz
    /// rows, then replaces the data and qtdata rows for this key and advances the meter's stored
    /// reading. Each lookup reads Rows[0], so every one must return a row.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        decimal ysl1 = 0;
        decimal ysl2 = 0;
        decimal ysl3 = 0;
        decimal pjunitprice = 0;
        decimal shuifei1 = 0;
        decimal shuifei2 = 0;
        decimal shuifei3 = 0;
        decimal shuifei = 0;
        decimal wsje = 0;
        decimal ytfy = 0;
        decimal jm = 0;
        string qt = "";
        string qtname = "";
        string gxfl = "";
        decimal qtprice = 0;
        decimal unitprice1 = 0;
        decimal unitprice2 = 0;
        decimal unitprice3 = 0;
        decimal wsunitprice = 0;
        decimal hightnum = 0;
        decimal highnum1 = 0;
        string znjlx = "";
        int ysl = 0;
      
        // The same key as the duplicate check in Button1, built from the same three controls.
        string rid = "d" + TextBox24.Text+DropDownList8.Text +DropDownList5.Text;
        int beginnum = Convert.ToInt32(TextBox21.Text);
        int endnum = Convert.ToInt32(TextBox23.Text);



        StringBuilder sb = new StringBuilder();
        sb.Append("select * from client where useraccount='" + SqlText(TextBox5.Text) + "'");
        DataSet ds = DbHelperSQL.Query(sb.ToString());
       

        StringBuilder sb1 = new StringBuilder();
        sb1.Append("select * from sbinfo where sbinfoid='" + SqlText(DropDownList5.Text) + "'");
        DataSet ds1 = DbHelperSQL.Query(sb1.ToString());
      
        string xcc=ds.Tables[0].Rows[0]["xcc"].ToString();
       

        string sfpk = ds.Tables[0].Rows[0]["sfpk"].ToString();
        string jtlx = ds.Tables[0].Rows[0]["jtlx"].ToString();
        int rks = Convert.ToInt32(ds.Tables[0].Rows[0]["rks"].ToString());
       
        // zdysl is taken from the meter row, and any positive value acts as a minimum usage below.
        int zdysl = Convert.ToInt32(ds1.Tables[0].Rows[0]["zdysl"].ToString());

      
       
        StringBuilder sb2 = new StringBuilder();
        sb2.Append("select * from rate where yslx='" + SqlText(TextBox26.Text) + "'");
        DataSet ds2 = DbHelperSQL.Query(sb2.ToString());
        // The rate row keyed by TextBox26 is read even when the client uses its own prices,
        // because tjlb comes only from it.
        string tjlb = ds2.Tables[0].Rows[0]["tjlb"].ToString();

        StringBuilder sb3 = new StringBuilder();
        sb3.Append("select * from tscssz ");
        DataSet ds3 = DbHelperSQL.Query(sb3.ToString());

        // Only the first row of tscssz is used, as the source of the settings rkjs, tzl, jmysl,
        // hbjj and sfxs.
        int rkjs = Convert.ToInt32(ds3.Tables[0].Rows[0]["rkjs"].ToString());
        decimal tzl = Convert.ToDecimal(ds3.Tables[0].Rows[0]["tzl"].ToString());
        decimal jmysl = Convert.ToDecimal(ds3.Tables[0].Rows[0]["jmysl"].ToString());
        decimal hbjj = Convert.ToDecimal(ds3.Tables[0].Rows[0]["hbjj"].ToString());
        string sfxs = ds3.Tables[0].Rows[0]["sfxs"].ToString();


        // With gxfl "启用", prices and tier bounds come from the client row, whose first bound
        // column is "hightnum". Otherwise they come from the rate row, whose column is "highnum".
        // Both are stored into data.highnum.
        if (ds.Tables[0].Rows[0]["gxfl"].ToString() == "启用")
        {
            gxfl = "启用";
            unitprice1 = Convert.ToDecimal(ds.Tables[0].Rows[0]["unitprice1"].ToString());
            unitprice2 = Convert.ToDecimal(ds.Tables[0].Rows[0]["unitprice2"].ToString());
            unitprice3 = Convert.ToDecimal(ds.Tables[0].Rows[0]["unitprice3"].ToString());
            wsunitprice = Convert.ToDecimal(ds.Tables[0].Rows[0]["wsunitprice"].ToString());
            hightnum = Convert.ToDecimal(ds.Tables[0].Rows[0]["hightnum"].ToString());
            highnum1 = Convert.ToDecimal(ds.Tables[0].Rows[0]["highnum1"].ToString());
            znjlx = ds.Tables[0].Rows[0]["znjlx"].ToString();
        }
        else
        {
            StringBuilder sb4 = new StringBuilder();
            sb4.Append("select * from rate where yslx='" + SqlText(TextBox26.Text) + "'");
            DataSet ds4 = DbHelperSQL.Query(sb4.ToString());
            gxfl = "";
            unitprice1 = Convert.ToDecimal(ds4.Tables[0].Rows[0]["unitprice1"].ToString());
            unitprice2 = Convert.ToDecimal(ds4.Tables[0].Rows[0]["unitprice2"].ToString());
            unitprice3 = Convert.ToDecimal(ds4.Tables[0].Rows[0]["unitprice3"].ToString());
            wsunitprice = Convert.ToDecimal(ds4.Tables[0].Rows[0]["wsunitprice"].ToString());
            hightnum = Convert.ToDecimal(ds4.Tables[0].Rows[0]["highnum"].ToString());
            highnum1 = Convert.ToDecimal(ds4.Tables[0].Rows[0]["highnum1"].ToString());
            znjlx = ds4.Tables[0].Rows[0]["znjlx"].ToString();
        }
        
        
          
        
        // An empty jm box is saved as 0, and any other text must parse as a decimal.
        if (TextBox11.Text == "")
        {
            jm = 0;
        }
        else
        {
            jm = Convert.ToDecimal(TextBox11.Text);
        }
        // Usage is the larger of zdysl and end minus begin when zdysl is positive. For example,
        // with zdysl 5, readings 100→102 give 5 and 100→110 give 10.
        if (zdysl > 0)
        {
            if (zdysl > (endnum - beginnum))
            {
                ysl = zdysl;
            }
            else
            {
                ysl = endnum - beginnum;
            }
        }
        else
        {
            ysl = endnum - beginnum;
        }
        
        // Three tiers split at hightnum and highnum1. With bounds 10 and 20, usage 25 splits
        // 10/10/5, usage 15 splits 10/5, and usage 8 stays in tier one. Sewage is charged on the
        // whole usage, and the average price is 0 when usage is 0.
        if (jtlx == "普通类型")
        {
           
            if (ysl > highnum1)
            {
                ysl1 = hightnum;
                ysl2 = highnum1 - hightnum;
                ysl3 = ysl - highnum1;

                shuifei1 = ysl1 * unitprice1;
                shuifei2 = ysl2 * unitprice2;
                shuifei3 = ysl3 * unitprice3;


                wsje = ysl * wsunitprice;
                shuifei = shuifei1 + shuifei2 + shuifei3;
                pjunitprice = ysl == 0 ? 0 : shuifei / ysl;



            }
            else if (ysl > hightnum)
            {
                ysl1 = hightnum;
                ysl2 = ysl - hightnum;


                shuifei1 = ysl1 * unitprice1;
                shuifei2 = ysl2 * unitprice2;

                wsje = ysl * wsunitprice;
                shuifei = shuifei1 + shuifei2;
                pjunitprice = ysl == 0 ? 0 : shuifei / ysl;

            }
            else
            {
                ysl1 = ysl;


                shuifei1 = ysl1 * unitprice1;

                wsje = ysl * wsunitprice;
                shuifei = shuifei1;
                pjunitprice = ysl == 0 ? 0 : shuifei / ysl;
            }
         }
        // Single-tier pricing with hbjj added to unitprice1. The raised price is also what gets
        // stored in the unitprice1 column.
        if (jtlx == "居民生活用水合表用户")
        {
           
            unitprice1 = unitprice1 + hbjj;
           
            ysl1 = ysl;


            shuifei1 = ysl1 * unitprice1;

            wsje = ysl * wsunitprice;
            shuifei = shuifei1;
            pjunitprice = ysl == 0 ? 0 : shuifei / ysl;
            
        }
        // The first-tier bound is replaced by rks × tzl, and the stored highnum reflects this. For
        // example, rks 4 and tzl 3 give 12, so usage 20 splits 12/8. highnum1 plays no part in
        // this case.
        if (jtlx == "以人为单位的集体用户")
        {
           
            hightnum = rks * tzl;        
            if (ysl > hightnum)
            {
                ysl1 = hightnum;
                ysl2 = ysl - hightnum;


                shuifei1 = ysl1 * unitprice1;
                shuifei2 = ysl2 * unitprice2;

                wsje = ysl * wsunitprice;
                shuifei = shuifei1 + shuifei2;
                pjunitprice = ysl == 0 ? 0 : shuifei / ysl;

            }
            else
            {
                ysl1 = ysl;


                shuifei1 = ysl1 * unitprice1;

                wsje = ysl * wsunitprice;
                shuifei = shuifei1;
                pjunitprice = ysl == 0 ? 0 : shuifei / ysl;
            }
        }    
        
        // Each person above rkjs raises both bounds by tzl. For example, rkjs 4, rks 6 and tzl 2
        // lift both bounds by 4 before the three-tier split, which matches the "普通类型" case.
        if (jtlx == "以户为单位的居民用户")
        {
            if (rks > rkjs)
            {                
                hightnum =hightnum+((rks-rkjs)*tzl);
                highnum1 =highnum1+((rks-rkjs)*tzl);
            }
            if (ysl > highnum1)
            {
                ysl1 = hightnum;
                ysl2 = highnum1 - hightnum;
                ysl3 = ysl - highnum1;

                shuifei1 = ysl1 * unitprice1;
                shuifei2 = ysl2 * unitprice2;
                shuifei3 = ysl3 * unitprice3;


                wsje = ysl * wsunitprice;
                shuifei = shuifei1 + shuifei2 + shuifei3;
                pjunitprice = ysl == 0 ? 0 : shuifei / ysl;



            }
            else if (ysl > hightnum)
            {
                ysl1 = hightnum;
                ysl2 = ysl - hightnum;


                shuifei1 = ysl1 * unitprice1;
                shuifei2 = ysl2 * unitprice2;

                wsje = ysl * wsunitprice;
                shuifei = shuifei1 + shuifei2;
                pjunitprice = ysl == 0 ? 0 : shuifei / ysl;

            }
            else
            {
                ysl1 = ysl;


                shuifei1 = ysl1 * unitprice1;

                wsje = ysl * wsunitprice;
                shuifei = shuifei1;
                pjunitprice = ysl == 0 ? 0 : shuifei / ysl;
            }
            // When sfpk is "√", relief covers up to jmysl units at unitprice1 plus sewage. With
            // sfxs "√", the relief is only recorded in ytfy: jmysl 5, unitprice1 2, sewage 1 and
            // usage 12 give 5×2+5×1=15. Otherwise it is taken off the charges, and usage at or
            // below jmysl zeroes them.
            if (sfpk == "√")
            {
                if (sfxs == "√")
                {
                    if (ysl > jmysl)
                    {
                        ytfy = jmysl * unitprice1 + wsunitprice * jmysl;
                    }
                    else
                    {
                        ytfy = ysl * unitprice1 + wsunitprice * ysl;
                    }
                }
                else
                {
                    if (ysl > jmysl)
                    {
                        shuifei = shuifei - (jmysl * unitprice1);
                        shuifei1 = shuifei1 - (jmysl * unitprice1);
                        wsje = wsje - (wsunitprice * jmysl);
                        pjunitprice = ysl == 0 ? 0 : shuifei / ysl;
                    }
                    else
                    {
                        shuifei = 0;
                        shuifei1 = 0;
                        wsje = 0;
                        pjunitprice = 0;
                    }
                }

            }
        }

        // An edited reading's old rows are replaced only now that its charges are worked out.
        StringBuilder sb9 = new StringBuilder();
        // For a new entry, Button1 has already confirmed that no data row carries this key, so
        // this delete finds nothing to remove.
        sb9.Append("delete data ");
        sb9.Append(" where rid='" + SqlText(rid) + "'");
        DbHelperSQL.ExecuteSql(sb9.ToString());

        StringBuilder sb10 = new StringBuilder();
        sb10.Append("delete qtdata ");
        sb10.Append(" where qrid='" + SqlText(rid) + "'");
        DbHelperSQL.ExecuteSql(sb10.ToString());

        // Adds one qtdata row per enabled qtprice row. A "固定" row adds its price as it stands,
        // while "水费*比例" and "水量*比例" multiply the price by the water charge or the usage. For
        // example, a rate of 0.1 on a charge of 50 adds 5.0. The sums build qtprice and the "☆"
        // text qt saved on the data row.
        StringBuilder sb12 = new StringBuilder();
        sb12.Append("select * from qtprice where qy='启用'");
        DataSet ds12 = DbHelperSQL.Query(sb12.ToString());
        if (ds12.Tables[0].Rows.Count > 0)
        {
            StringBuilder sb15 = new StringBuilder();
            for (int i = 0; i < ds12.Tables[0].Rows.Count; i++)
            {
                // One builder is reused, and clearing it first keeps each insert from carrying the
                // previous row's text.
                sb15.Remove(0, sb15.Length);
                sb15.Append("insert into qtdata(");
                sb15.Append("qrid,qaccount,qaccountname,qprice,qname,qispay,qdate,sfdd,qsyear,qsmonth");
                sb15.Append(")");
                sb15.Append(" values (");
                sb15.Append("'" + SqlText(rid) + "',");
                sb15.Append("'" + SqlText(TextBox5.Text) + "',");
                sb15.Append("'" + SqlText(TextBox6.Text) + "',");
                if (ds12.Tables[0].Rows[i]["qtlx"].ToString() == "固定")
                {
                    qtprice = qtprice + Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString());
                    qt =qt+ "☆"+ds12.Tables[0].Rows[i]["qtname"].ToString()+ds12.Tables[0].Rows[i]["qtprice"].ToString()+"元";
                    qtname = ds12.Tables[0].Rows[i]["qtname"].ToString();
                    sb15.Append(ds12.Tables[0].Rows[i]["qtprice"].ToString() + ",");
                }
                if (ds12.Tables[0].Rows[i]["qtlx"].ToString() == "水费*比例")
                {
                    qtprice = qtprice + (Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * shuifei);
                    qt = qt + "☆" + ds12.Tables[0].Rows[i]["qtname"].ToString() + (Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * shuifei) + "元";
                    qtname = ds12.Tables[0].Rows[i]["qtname"].ToString();
                    sb15.Append((Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * shuifei) + ",");
                
                }
                if (ds12.Tables[0].Rows[i]["qtlx"].ToString() == "水量*比例")
                {
                    qtprice = qtprice + (Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * ysl);
                    qt = qt + "☆" + ds12.Tables[0].Rows[i]["qtname"].ToString() + (Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * ysl) + "元";
                    qtname = ds12.Tables[0].Rows[i]["qtname"].ToString();
                    sb15.Append((Convert.ToDecimal(ds12.Tables[0].Rows[i]["qtprice"].ToString()) * ysl) + ",");
                }
                sb15.Append("'" + SqlText(qtname) + "',");
                // Each extra-fee row is written with an empty qispay and sfdd set to "托收".
                sb15.Append("'',");
                sb15.Append("'" + SqlText(ASPxDateEdit1.Text) + "',");
                sb15.Append("'托收',");
                sb15.Append("'" + SqlText(TextBox24.Text) + "',");
                sb15.Append("'" + SqlText(DropDownList8.Text) + "'");
                sb15.Append(")");
                sb15.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(sb15.ToString());
            }
        }
        // Writes the reading with every computed figure. Numeric values are appended as text
        // without quotes, while strings go through SqlText inside quotes.
        StringBuilder sb13 = new StringBuilder();
        sb13.Append("insert into data(");
        sb13.Append("rid,accountid,accountname,dsbinfoid,writedate,beginnum,endnum,syear,smonth,oper,typename,readoper,gxfl,ispay,unitprice1,unitprice2,highnum,highnum1,unitprice3,wsunitprice,rsfpk,rjtlx,ytfy,wsje,tjlb,qt,qtprice,adress,areaname,ysl1,ysl2,ysl3,ysl,sje1,sje2,sje3,sje,jm,jmbz,znjlx,pjunitprice,xcc");
        sb13.Append(")");
        sb13.Append(" values (");
        sb13.Append("'" + SqlText(rid) + "',");
        sb13.Append("'" + SqlText(TextBox5.Text) + "',");
        sb13.Append("'" + SqlText(TextBox6.Text) + "',");
        sb13.Append("'" + SqlText(DropDownList5.Text) + "',");
        sb13.Append("'" + SqlText(ASPxDateEdit1.Text) + "',");
        sb13.Append(beginnum + ",");
        sb13.Append(endnum + ",");
        sb13.Append("'" + SqlText(TextBox24.Text) + "',");
        sb13.Append("'" + SqlText(DropDownList8.Text) + "',");
        // The operator comes from Session["username"], which must be present when saving.
        sb13.Append("'" + SqlText(Session["username"].ToString()) + "',");        
        sb13.Append("'" + SqlText(TextBox26.Text) + "',");
        sb13.Append("'" + SqlText(TextBox27.Text) + "',");
        // gxfl is only ever "启用" or empty at this point, so it is written without SqlText.
        sb13.Append("'" + gxfl + "',");
        sb13.Append("'',");
        sb13.Append(unitprice1 + ",");
        sb13.Append(unitprice2 + ",");
        sb13.Append(hightnum + ",");
        sb13.Append(highnum1 + ",");
        sb13.Append(unitprice3 + ",");
        sb13.Append(wsunitprice + ",");
        sb13.Append("'" + SqlText(sfpk) + "',");
        sb13.Append("'" + SqlText(jtlx) + "',");
        sb13.Append(ytfy + ",");
        sb13.Append(wsje + ",");
        sb13.Append("'" + SqlText(tjlb) + "',");
        sb13.Append("'" + SqlText(qt) + "',");
        sb13.Append(qtprice + ",");
        sb13.Append("'" + SqlText(TextBox7.Text) + "',");
        sb13.Append("'" + SqlText(TextBox28.Text) + "',");

        sb13.Append(ysl1 + ",");
        sb13.Append(ysl2 + ",");
        sb13.Append(ysl3 + ",");
        sb13.Append(ysl + ",");
        sb13.Append(shuifei1 + ",");
        sb13.Append(shuifei2 + ",");
        sb13.Append(shuifei3 + ",");
        sb13.Append(shuifei + ",");
        sb13.Append(jm + ",");
        sb13.Append("'" + SqlText(TextBox10.Text) + "',");
        sb13.Append("'" + SqlText(znjlx) + "',");
        sb13.Append(pjunitprice + ",");
        sb13.Append("'" + SqlText(xcc) + "'");
        sb13.Append(")");
        sb13.Append(";select @@IDENTITY");

        DbHelperSQL.GetSingle(sb13.ToString());

        
        // Storing endnum as defaultnum makes the next reading for this meter start where this one
        // ended, through DropDownList5_SelectedIndexChanged.
        StringBuilder sb16 = new StringBuilder();
        sb16.Append("update sbinfo set ");
        sb16.Append("defaultnum=" + endnum + ",");
        sb16.Append("ssyear='" + SqlText(TextBox24.Text) + "',");
        sb16.Append("ssmonth='" + SqlText(DropDownList8.Text) + "'");

        sb16.Append(" where sbinfoid='" + SqlText(DropDownList5.Text) + "'");
        DbHelperSQL.ExecuteSql(sb16.ToString());

    }
    /// <summary>
    /// Makes a value fit inside a quoted SQL literal by doubling each single quote, so "a'b"
    /// becomes "a''b". A null value becomes an empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
}
