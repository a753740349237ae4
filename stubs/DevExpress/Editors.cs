// Stand-ins for the DevExpress editors, each built on the framework's own input control.
using System;
using System.Globalization;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxEditors
{
    /// <summary>A number box: Value is the typed number (null when empty), Text the text.</summary>
    public class ASPxSpinEdit : TextBox
    {
        public object Value
        {
            get
            {
                decimal number;
                return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out number) ? (object)number : null;
            }
            set { Text = Convert.ToString(value, CultureInfo.InvariantCulture); }
        }
    }

    /// <summary>A date box: Text as yyyy-MM-dd, Date the day it names (DateTime.MinValue when empty).</summary>
    public class ASPxDateEdit : TextBox
    {
        public DateTime Date
        {
            get
            {
                DateTime date;
                return DateTime.TryParse(Text, out date) ? date.Date : DateTime.MinValue;
            }
            set { Text = value.ToString("yyyy-MM-dd"); }
        }
    }

    public class ASPxMemo : TextBox
    {
        public ASPxMemo() { TextMode = TextBoxMode.MultiLine; }
    }

    public class ASPxCheckBox : CheckBox
    {
    }

    public class ListEditItemCollection
    {
        readonly ListItemCollection items;

        internal ListEditItemCollection(ListItemCollection items) { this.items = items; }

        public void Add(string text) { items.Add(text); }
        public void Clear() { items.Clear(); }

        public int IndexOfText(string text)
        {
            return items.IndexOf(items.FindByText(text));
        }
    }

    // No default inner property: the markup parser would look up Items, which the wrapper hides.
    [System.Web.UI.ParseChildren(true)]
    public class ASPxComboBox : DropDownList
    {
        public new ListEditItemCollection Items { get { return new ListEditItemCollection(base.Items); } }
    }
}
