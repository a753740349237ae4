// Stand-ins for the DevExpress page control (tab pages) and panel. The controls in their content
// collections are made ordinary child controls, so the page's fields bind to them.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxClasses
{
    [ParseChildren(false)]
    [PersistChildren(true)]
    public class ContentControl : Control
    {
    }

    public class ContentControlCollection : Collection<ContentControl>
    {
    }
}

namespace DevExpress.Web.ASPxTabControl
{
    [ParseChildren(true)]
    public class TabPage
    {
        readonly ContentControlCollection contentCollection = new ContentControlCollection();

        public TabPage() { Enabled = true; }

        public string Text { get; set; }

        /// <summary>A disabled tab page is not shown.</summary>
        [DefaultValue(true)]
        public bool Enabled { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ContentControlCollection ContentCollection { get { return contentCollection; } }
    }

    public class TabPageCollection : Collection<TabPage>
    {
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxPageControl : WebControl, INamingContainer
    {
        readonly TabPageCollection tabPages = new TabPageCollection();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TabPageCollection TabPages { get { return tabPages; } }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            foreach (TabPage page in TabPages)
                foreach (ContentControl content in page.ContentCollection)
                    Controls.Add(content);
        }

        protected override object SaveViewState()
        {
            var state = new Pair(base.SaveViewState(), null);
            var pages = new Triplet[TabPages.Count];
            for (int i = 0; i < pages.Length; i++)
                pages[i] = new Triplet(TabPages[i].Text, TabPages[i].Enabled, null);
            state.Second = pages;
            return state;
        }

        protected override void LoadViewState(object savedState)
        {
            var state = (Pair)savedState;
            base.LoadViewState(state.First);
            var pages = (Triplet[])state.Second;
            for (int i = 0; i < pages.Length && i < TabPages.Count; i++)
            {
                TabPages[i].Text = (string)pages[i].First;
                TabPages[i].Enabled = (bool)pages[i].Second;
            }
        }

        /// <summary>
        /// This stub draws every enabled page at once, each as a fieldset with its Text as the
        /// legend. DevExpress's page control instead shows a tab strip and only the content of the
        /// active page.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (TabPage page in TabPages)
            {
                if (page.Enabled)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Margin, "4px 0");
                    writer.RenderBeginTag(HtmlTextWriterTag.Fieldset);
                    writer.RenderBeginTag(HtmlTextWriterTag.Legend);
                    writer.WriteEncodedText(page.Text ?? "");
                    writer.RenderEndTag();
                    foreach (ContentControl content in page.ContentCollection)
                        content.RenderControl(writer);
                    writer.RenderEndTag();
                }
            }
        }
    }
}

namespace DevExpress.Web.ASPxPanel
{
    public class PanelContent : ContentControl
    {
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxPanel : WebControl, INamingContainer
    {
        readonly ContentControlCollection panelCollection = new ContentControlCollection();

        public ASPxPanel() : base(HtmlTextWriterTag.Div) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ContentControlCollection PanelCollection { get { return panelCollection; } }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            foreach (ContentControl content in PanelCollection)
                Controls.Add(content);
        }
    }
}
