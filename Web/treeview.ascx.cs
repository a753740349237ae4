/*
 * Builds the left navigation tree from the modules that the session's role may use, and gathers
 * their MODULE_CS values into session state. Page_Load reads the role id from session, lists that
 * role's Authority rows, and loads each module by the id in the row's third column. A first pass
 * adds top-level modules as roots. A second pass attaches the other modules under a root or under
 * a root's child. The MODULE_CS values are joined with '#' and stored in session.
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

public partial class treeview : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        Tree_left.Nodes.Clear();
        ROLE myrole = new ROLE();
        // Session["roleid"] must be set before this control loads, and its value is parsed as an
        // integer.
        myrole.ROLEID = Convert.ToInt32(Session["roleid"].ToString());
        myrole.GetModel(myrole.ROLEID);
        DataSet ds = new DataSet();
        Authority authority = new Authority();
        ds = authority.GetList("RoleID=" + myrole.ROLEID);
        int i;
        for (i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            MODULE mymodule = new MODULE();
            mymodule.MODULEID = Convert.ToInt32(ds.Tables[0].Rows[i].ItemArray[2]);
            mymodule.GetModel(mymodule.MODULEID);
            int fatherid = Convert.ToInt32(mymodule.MODULE_FATHERID);
            // A father id of 0 marks a top-level module.
            if (fatherid == 0)
            {
                TreeNode rootNode = new TreeNode(mymodule.MODULE_NAME, mymodule.MODULEID.ToString(), mymodule.MODULE_IMAGE, mymodule.MODULE_URL, "main");
                Tree_left.Nodes.Add(rootNode);
                if (mymodule.MODULE_CS != "")
                {
                    sb.Append(mymodule.MODULE_CS + "#");
                }
                rootNode.SelectAction = TreeNodeSelectAction.Expand;
            }
        }
        // All roots exist before this pass starts, because children are matched only against nodes
        // already in the tree.
        for (i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            MODULE mymodule = new MODULE();
            mymodule.MODULEID= Convert.ToInt32(ds.Tables[0].Rows[i].ItemArray[2]);
            mymodule.GetModel(mymodule.MODULEID);
            if (mymodule.MODULE_FATHERID != 0 || mymodule.MODULE_FATHERID==null)
            {
                TreeNode childNode = new TreeNode(mymodule.MODULE_NAME, mymodule.MODULEID.ToString().Trim(), mymodule.MODULE_IMAGE, mymodule.MODULE_URL, "main");
                foreach (TreeNode tn in Tree_left.Nodes)
                {
                    if (tn.ChildNodes.Count != 0)
                    {
                        // Matching one level below the roots lets a third-level module attach, but
                        // only if its parent's row came earlier and was already attached.
                        foreach (TreeNode ttn in tn.ChildNodes)
                        {
                            if (mymodule.MODULE_FATHERID == Convert.ToInt32(ttn.Value))
                            {
                                ttn.ChildNodes.Add(childNode);
                                if (mymodule.MODULE_CS != "")
                                {
                                    sb.Append(mymodule.MODULE_CS + "#");
                                }
                                ttn.SelectAction = TreeNodeSelectAction.Expand;
                            }
                        }
                    }
                    if (mymodule.MODULE_FATHERID == Convert.ToInt32(tn.Value))
                    {
                        tn.ChildNodes.Add(childNode);
                        if (mymodule.MODULE_CS != "")
                        {
                            sb.Append(mymodule.MODULE_CS + "#");
                        }
                    }
                }
            }
            // Expands at most two roots, at indexes 0 and 1, during the first two rows. With one
            // root, only index 0 is expanded.
            if (i < 2 && i < Tree_left.Nodes.Count)
            {
                Tree_left.Nodes[i].Expand();
            }
        }
        // For example, modules with MODULE_CS "a" and "b" give "a#b#".
        Session["module_cs"] = sb;
    }
}
