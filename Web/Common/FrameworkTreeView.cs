// The TreeView as the .NET Framework raises its TreeNodeCheckChanged: once for each check box the user
// changed, after the postback's data is loaded. Mono's raises it whenever a node's Checked is set, from
// code too, so a handler that ticks other nodes calls itself without end. Web.config maps asp:TreeView
// to this class (pages/tagMapping).
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.UI.WebControls;

public class FrameworkTreeView : TreeView
{
    readonly List<TreeNode> changedNodes = new List<TreeNode>();
    bool loadingPostData;

    protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
    {
        loadingPostData = true;
        try
        {
            return base.LoadPostData(postDataKey, postCollection) || changedNodes.Count > 0;
        }
        finally
        {
            loadingPostData = false;
        }
    }

    protected override void OnTreeNodeCheckChanged(TreeNodeEventArgs e)
    {
        if (loadingPostData)
            changedNodes.Add(e.Node);
    }

    protected override void RaisePostDataChangedEvent()
    {
        base.RaisePostDataChangedEvent();
        TreeNode[] nodes = changedNodes.ToArray();
        changedNodes.Clear();
        foreach (TreeNode node in nodes)
            base.OnTreeNodeCheckChanged(new TreeNodeEventArgs(node));
    }
}
