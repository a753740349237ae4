// Stand-in for the DevExpress ASPxGridView, built on the framework's own controls: it shows the
// first table of its DataSource (or the rows of its DataSourceID) with all columns, pages them,
// focuses a row when it is clicked (a postback), and shows its DetailRow template under the
// focused row. The rows bound last are kept in view state, so a postback that does not bind again
// still reads them.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxGridView
{
    public class ASPxGridViewPagerSettings
    {
        int pageSize = 10;

        [DefaultValue(10)]
        public int PageSize { get { return pageSize; } set { pageSize = value; } }
    }

    public class GridViewTemplates
    {
        [TemplateContainer(typeof(GridViewDetailRowTemplateContainer))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate DetailRow { get; set; }
    }

    public class GridViewDetailRowTemplateContainer : Control, INamingContainer
    {
        public GridViewDetailRowTemplateContainer(object keyValue) { KeyValue = keyValue; }

        public object KeyValue { get; private set; }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxGridView : WebControl, IPostBackEventHandler, INamingContainer
    {
        readonly ASPxGridViewPagerSettings settingsPager = new ASPxGridViewPagerSettings();
        readonly GridViewTemplates templates = new GridViewTemplates();
        static readonly object EventFocusedRowChanged = new object();
        static readonly object EventBeforePerformDataSelect = new object();

        public ASPxGridView() : base(HtmlTextWriterTag.Table) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ASPxGridViewPagerSettings SettingsPager { get { return settingsPager; } }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewTemplates Templates { get { return templates; } }

        public object DataSource { get; set; }
        public string DataSourceID { get; set; }
        public string KeyFieldName { get; set; }

        public event EventHandler FocusedRowChanged
        {
            add { Events.AddHandler(EventFocusedRowChanged, value); }
            remove { Events.RemoveHandler(EventFocusedRowChanged, value); }
        }

        public event EventHandler BeforePerformDataSelect
        {
            add { Events.AddHandler(EventBeforePerformDataSelect, value); }
            remove { Events.RemoveHandler(EventBeforePerformDataSelect, value); }
        }

        DataTable Table
        {
            get { return (DataTable)ViewState["Table"]; }
            set { ViewState["Table"] = value; }
        }

        int RowCount { get { return Table == null ? 0 : Table.Rows.Count; } }

        int PageIndex
        {
            get { return ViewState["PageIndex"] == null ? 0 : (int)ViewState["PageIndex"]; }
            set { ViewState["PageIndex"] = value; }
        }

        /// <summary>The focused row over all pages: 0 when rows exist and none was clicked, -1 when empty.</summary>
        public int FocusedRowIndex
        {
            get
            {
                object focused = ViewState["FocusedRowIndex"];
                int index = focused == null ? 0 : (int)focused;
                return RowCount == 0 ? -1 : Math.Min(Math.Max(index, 0), RowCount - 1);
            }
            set { ViewState["FocusedRowIndex"] = value; }
        }

        public override void DataBind()
        {
            object data = DataSource;
            if (!string.IsNullOrEmpty(DataSourceID))
            {
                ((EventHandler)Events[EventBeforePerformDataSelect])?.Invoke(this, EventArgs.Empty);
                data = SelectFromDataSource();
            }
            Table = ToTable(data);
            int pageCount = Math.Max(1, (RowCount + PageSize - 1) / PageSize);
            if (PageIndex >= pageCount)
                PageIndex = pageCount - 1;
        }

        int PageSize { get { return Math.Max(1, SettingsPager.PageSize); } }

        object SelectFromDataSource()
        {
            IDataSource source = null;
            for (Control container = NamingContainer; container != null && source == null; container = container.NamingContainer)
                source = container.FindControl(DataSourceID) as IDataSource;
            if (source == null)
                throw new HttpException("数据源 '" + DataSourceID + "' 未找到。");
            IEnumerable rows = null;
            source.GetView("").Select(DataSourceSelectArguments.Empty, data => rows = data);
            return rows;
        }

        static DataTable ToTable(object data)
        {
            if (data is DataSet) return ((DataSet)data).Tables.Count == 0 ? null : ((DataSet)data).Tables[0];
            if (data is DataTable) return (DataTable)data;
            if (data is DataView) return ((DataView)data).ToTable();
            return null;
        }

        /// <summary>The value of one field, or an object[] of several, of the row at that index over all
        /// pages; null when there is no such row.</summary>
        public object GetRowValues(int visibleIndex, params string[] fieldNames)
        {
            if (visibleIndex < 0 || visibleIndex >= RowCount)
                return null;
            DataRow row = Table.Rows[visibleIndex];
            if (fieldNames.Length == 1)
                return row[fieldNames[0]];
            object[] values = new object[fieldNames.Length];
            for (int i = 0; i < fieldNames.Length; i++)
                values[i] = row[fieldNames[i]];
            return values;
        }

        /// <summary>In a detail row template: the master row's KeyFieldName value.</summary>
        public object GetMasterRowKeyValue()
        {
            for (Control container = NamingContainer; container != null; container = container.NamingContainer)
                if (container is GridViewDetailRowTemplateContainer)
                    return ((GridViewDetailRowTemplateContainer)container).KeyValue;
            return null;
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            string[] parts = eventArgument.Split('$');
            int number = int.Parse(parts[1]);
            if (parts[0] == "Page")
            {
                PageIndex = number;
                FocusedRowIndex = number * PageSize;
            }
            else
                FocusedRowIndex = PageIndex * PageSize + number;
            ((EventHandler)Events[EventFocusedRowChanged])?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Always give the page __doPostBack: the scripts the pages write call it to refresh the list
            // after a dialog, also while the list is still empty.
            Page.ClientScript.GetPostBackEventReference(this, "");
            if (!string.IsNullOrEmpty(DataSourceID) && Table == null)
                DataBind();
            Controls.Clear();
            if (Templates.DetailRow != null && FocusedRowIndex >= 0 && !string.IsNullOrEmpty(KeyFieldName))
            {
                var detail = new GridViewDetailRowTemplateContainer(GetRowValues(FocusedRowIndex, KeyFieldName)) { ID = "DetailRow" };
                Templates.DetailRow.InstantiateIn(detail);
                Controls.Add(detail);
            }
        }

        string PostBack(string argument)
        {
            return Page.ClientScript.GetPostBackEventReference(new PostBackOptions(this, argument), true);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
            writer.AddStyleAttribute(HtmlTextWriterStyle.BorderCollapse, "collapse");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (Table == null)
                return;
            int columns = Math.Max(1, Table.Columns.Count);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (DataColumn column in Table.Columns)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.WriteEncodedText(column.ColumnName);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            int first = PageIndex * PageSize;
            for (int i = first; i < Math.Min(first + PageSize, RowCount); i++)
            {
                if (i == FocusedRowIndex)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "#ffe7a2");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, PostBack("Select$" + (i - first)));
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                foreach (object value in Table.Rows[i].ItemArray)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.WriteEncodedText(Convert.ToString(value));
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
                if (i == FocusedRowIndex && Controls.Count > 0)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, columns.ToString());
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    RenderChildren(writer);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
            }
            int pageCount = (RowCount + PageSize - 1) / PageSize;
            if (pageCount < 2)
                return;
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, columns.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            for (int page = 0; page < pageCount; page++)
            {
                if (page == PageIndex)
                {
                    writer.Write("[" + (page + 1) + "] ");
                    continue;
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:" + PostBack("Page$" + page));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write(page + 1);
                writer.RenderEndTag();
                writer.Write(" ");
            }
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
    }
}
