/*
 * Edits roles and the modules each role may open. A grid lists all roles, and the focused role's
 * id is kept in Session["role_cs"], which every other handler reads. Button5_Click rebuilds the
 * module tree from the MODULE table and ticks the modules found in the Authority table for that
 * role. Tick changes spread down to child nodes, and also up to parent nodes when a node is
 * ticked. Button1 replaces the role's Authority rows with the ticked nodes, and Button4 deletes
 * the role together with its permissions.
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

public partial class RolePermissionPage : System.Web.UI.Page
{   
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["dl"] != "y" || Session["module_cs"].ToString().IndexOf("qxsz.aspx#") == -1)
        {           
            Response.Redirect("~/login.aspx");
            return;
        }
        // The role grid is bound on every request, before the IsPostBack check, so the focused-row
        // lookups below find the rows.
        StringBuilder sb = new StringBuilder();
        sb.Append("select * from ROLE order by ROLEID ");
        DataSet ds = DbHelperSQL.Query(sb.ToString());
        this.ASPxGridView1.DataSource = ds;
        this.ASPxGridView1.DataBind();
        if (!Page.IsPostBack)
        {
            // Sets the initial role before the tree is built; later role changes come through
            // ASPxGridView1_FocusedRowChanged.
            Session["role_cs"] = ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "ROLEID");           
            // Clicking anywhere in the tree calls the client function postBackByObject, so the
            // server sees tick changes.
            Tree_left.Attributes.Add("onclick", "postBackByObject()");
            Button4.Attributes["onclick"] = "javascript: return confirm('确定要删除吗？');";
            // Builds the tree for the initially focused role on the first load only; on postbacks
            // the tree keeps its nodes and ticks from the previous build.
            Button5_Click(sender, e);
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Write(MessageBox.Show("演示版功能限制!"));
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        Response.Write(MessageBox.Show("演示版功能限制!"));
    }
    protected void ASPxGridView1_FocusedRowChanged(object sender, EventArgs e)
    {
        // Moving to another role stores its id and rebuilds the tree, so the ticks always reflect
        // the focused role.
        Session["role_cs"]=ASPxGridView1.GetRowValues(ASPxGridView1.FocusedRowIndex, "ROLEID");
        Button5_Click(sender, e);
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        
        // Clearing first keeps repeated calls from adding the same modules twice.
        Tree_left.Nodes.Clear();
    

        StringBuilder sb = new StringBuilder();
        sb.Append("select MODULEID from MODULE  ");
        DataSet ds = DbHelperSQL.Query(sb.ToString());
        ROLE rolebll = new ROLE();
        rolebll.ROLEID = int.Parse(Session["roleid"].ToString());
        rolebll.GetModel(rolebll.ROLEID);
        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            MODULE module_bll = new MODULE();
            module_bll.MODULEID = Convert.ToInt32(ds.Tables[0].Rows[i].ItemArray[0]);
            module_bll.GetModel(module_bll.MODULEID);
            // A null father id converts to 0, so a module with no father is also placed at the
            // root here.
            int mid = Convert.ToInt32(module_bll.MODULE_FATHERID);
            if (mid == 0)//父类
            {
                TreeNode tn1 = new TreeNode(module_bll.MODULE_NAME, module_bll.MODULEID.ToString(), module_bll.MODULE_IMAGE, "", "main");
                Tree_left.Nodes.Add(tn1);
                tn1.SelectAction = TreeNodeSelectAction.Expand;
            }
        }
        // Second pass: each child module is attached either under a root node whose value equals
        // its father id, or under a second-level node with that value. Deeper levels are not
        // searched, so a grandchild is attached only if its parent was handled earlier in this
        // loop. For example, module 12 with father 3 goes under root 3, and module 25 with father
        // 12 then finds node 12 below root 3.
        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            MODULE module_bll = new MODULE();
            module_bll.MODULEID = Convert.ToInt32(ds.Tables[0].Rows[i].ItemArray[0]);
            module_bll.GetModel(module_bll.MODULEID);
            // This skips modules whose father id is 0 or null, which the first pass already placed
            // at the root.
            if (module_bll.MODULE_FATHERID != 0&& module_bll.MODULE_FATHERID!=null)//子类
            {
                TreeNode tn1 = new TreeNode(module_bll.MODULE_NAME, module_bll.MODULEID.ToString().Trim(), module_bll.MODULE_IMAGE, "", "main");
                foreach (TreeNode tnp in Tree_left.Nodes)
                {
                    if (tnp.ChildNodes.Count>0)
                    {
                        foreach (TreeNode tn in tnp.ChildNodes)
                        {
                            if(module_bll.MODULE_FATHERID== Convert.ToInt32(tn.Value))
                            {
                                tn.ChildNodes.Add(tn1);
                                tn.SelectAction = TreeNodeSelectAction.Expand;

                            }
                        }

                    }
                    if (module_bll.MODULE_FATHERID == Convert.ToInt32(tnp.Value))
                    {
                        tnp.ChildNodes.Add(tn1);

                    }
                }

            }
        }
        //判断权限有没有这个节点
        DataSet ds1 = new DataSet();
        Authority bll1 = new Authority();
        // The role id is parsed to an int before it is joined into the filter text given to
        // GetList.
        ds1 = bll1.GetList("RoleID=" + int.Parse(Session["role_cs"].ToString().Trim()));
        if (ds1.Tables[0].Rows.Count > 0)
        {
            for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
            {
                // The third column of each Authority row is compared with the node values, and
                // every matching node at any depth is ticked.
                GetAllNodeText(Tree_left.Nodes, ds1.Tables[0].Rows[i].ItemArray[2].ToString());
            }
        }
    }
    //有权限的打钩
    private void GetAllNodeText(TreeNodeCollection tn,string mid)
    {
        // Walks the tree depth first and ticks each node whose value equals mid. More than one
        // node can be ticked if the same value appears twice.
        foreach (TreeNode t in tn)
        {
            if (t.ChildNodes.Count > 0)
            {
                GetAllNodeText(t.ChildNodes, mid);
            }
            if (t.Value.ToString() == mid)
            {
                t.Checked = true;
            }
        }      
    }
    //把选中的写入数据库
    private void SetAllNodeText(TreeNodeCollection tn)
    {
        // Inserts one Authority row for each ticked node at any depth, handling a node's children
        // before the node itself. Callers must remove the role's old rows first, or the ticked
        // modules are added again.
        foreach (TreeNode t in tn)
        {
            if (t.ChildNodes.Count > 0)
            {
                SetAllNodeText(t.ChildNodes);
            }
            if (t.Checked)
            {
                StringBuilder strSql1 = new StringBuilder();
                strSql1.Append("insert into [Authority](");
                strSql1.Append("ROLEID,MODULEID");
                strSql1.Append(")");
                strSql1.Append(" values (");
                strSql1.Append("@ROLEID,");
                strSql1.Append("@MODULEID");
                strSql1.Append(")");
                strSql1.Append(";select @@IDENTITY");
                DbHelperSQL.GetSingle(strSql1.ToString(),
                    new SqlParameter("@ROLEID", Session["role_cs"].ToString().Trim()),
                    new SqlParameter("@MODULEID", t.Value.ToString() + ""));
            }
        }
    }     
    protected void Tree_left_TreeNodeCheckChanged(object sender, TreeNodeEventArgs e)
    {
        // Ticking a node ticks its whole subtree and each ancestor up to the root. Unticking
        // clears only the subtree, so the ancestors stay ticked.
        if (e.Node.Checked == true)
        {
            SetChildChecked(e.Node);
            SetParentChecked(e.Node);
        }
        else
        {
            CancelChildChecked(e.Node);
        }
    }
    /// <summary>
    /// 设置子节点
    /// </summary>
    private void SetChildChecked(TreeNode parentNode)
    {
        // Recursively ticks every descendant of parentNode.
        foreach (TreeNode childNode in parentNode.ChildNodes)
        {
            childNode.Checked = true;
            if (childNode.ChildNodes.Count > 0)
            {
                SetChildChecked(childNode);
            }
        }
    }
    /// <summary>
    /// 设置父节点
    /// </summary>
    private void SetParentChecked(TreeNode childNode)
    {
        // Walks up through Parent until it reaches a root node, ticking each node on the way.
        if (childNode.Parent != null)
        {
            childNode.Parent.Checked = true;
            SetParentChecked(childNode.Parent);
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Recursively unticks every descendant of parentNode.
    /// </summary>
    private void CancelChildChecked(TreeNode parentNode)
    {
        foreach (TreeNode childNode in parentNode.ChildNodes)
        {
            childNode.Checked = false;
            if (childNode.ChildNodes.Count > 0)
            {
                CancelChildChecked(childNode);
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
      


        // Saving is a full replace: the role's Authority rows are deleted, then rebuilt from the
        // current ticks.
        StringBuilder strSql1 = new StringBuilder();
        strSql1.Append("delete Authority ");
        strSql1.Append(" where ROLEID=@ROLEID");
        DbHelperSQL.ExecuteSql(strSql1.ToString(), new SqlParameter("@ROLEID", Session["role_cs"].ToString().Trim()));

        SetAllNodeText(Tree_left.Nodes);
        Response.Write(MessageBox.Show("保存成功!"));
    }
    protected void Button4_Click(object sender, EventArgs e)
    {

        // Permission rows are deleted before the role itself, so the deleted role leaves no
        // Authority rows behind.
        StringBuilder strSql1 = new StringBuilder();
        strSql1.Append("delete Authority ");
        strSql1.Append(" where ROLEID=@ROLEID");
        DbHelperSQL.ExecuteSql(strSql1.ToString(), new SqlParameter("@ROLEID", Session["role_cs"].ToString().Trim()));

        strSql1.Remove(0, strSql1.Length);
        strSql1.Append("delete ROLE ");
        strSql1.Append(" where ROLEID=@ROLEID");
        DbHelperSQL.ExecuteSql(strSql1.ToString(), new SqlParameter("@ROLEID", Session["role_cs"].ToString().Trim()));

        // Reloads the page once it has loaded, so the role grid no longer lists the deleted role.
        this.Response.Write("<script>function window.onload() {window.location.href=window.location.href;}</script>"); 
    }   
}
