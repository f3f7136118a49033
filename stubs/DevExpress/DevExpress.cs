// Plain stand-in for the DevExpress WinForms members that ExprParserDevExpress uses; the real
// libraries are not served here. The filter editor has a text view, where the criteria text is edited,
// and a visual view with one button per column that opens the column's clause operator menu.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraFilterEditor;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();

        /// <summary>The item tagged with the given value, or null.</summary>
        public DXMenuItem Find(object tag)
        {
            return Items.Find(item => Equals(item.Tag, tag));
        }
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    public enum ClauseType
    {
        Greater, Less, GreaterOrEqual, LessOrEqual, Like, NotLike, Contains, DoesNotContain,
        IsNull, IsNotNull, IsNullOrEmpty, IsNotNullOrEmpty
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { Numeric }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem { }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    public class RepositoryItemDateEdit : RepositoryItemTextEdit
    {
        public DefaultBoolean CalendarTimeEditing { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemTextEdit
    {
        public string EditMask { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem { }
}

namespace DevExpress.XtraEditors.Filtering
{
    public enum FilterColumnClauseClass { String, Generic }

    public enum FilterControlMenuType { Clause }

    public class UnboundFilterColumn
    {
        public UnboundFilterColumn(string caption, string fieldName, Type type, RepositoryItem editor, FilterColumnClauseClass clauseClass)
        {
            Caption = caption;
            FieldName = fieldName;
            Type = type;
            Editor = editor;
            ClauseClass = clauseClass;
        }

        public string Caption { get; }
        public string FieldName { get; }
        public Type Type { get; }
        public RepositoryItem Editor { get; }
        public FilterColumnClauseClass ClauseClass { get; }
    }

    public class ClauseNode
    {
        public ClauseNode(UnboundFilterColumn property)
        {
            Property = property;
        }

        public UnboundFilterColumn Property { get; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(FilterControlMenuType menuType, object currentNode, DXSubMenuItem menu)
        {
            MenuType = menuType;
            CurrentNode = currentNode;
            Menu = menu;
        }

        public FilterControlMenuType MenuType { get; }
        public object CurrentNode { get; }
        public DXSubMenuItem Menu { get; }
    }
}

namespace DevExpress.XtraEditors
{
    public enum FilterCriteriaDisplayStyle { Text }

    public enum FilterEditorViewMode { VisualAndText }

    public static class WindowsFormsSettings
    {
        /// <summary>
        /// This stub only stores the setting, which changes nothing shown; in DevExpress it sets
        /// how filter criteria are displayed across the application.
        /// </summary>
        public static FilterCriteriaDisplayStyle FilterCriteriaDisplayStyle { get; set; }
    }

    /// <summary>The visual view: one button per filter column, each opening its operator menu.</summary>
    public class FilterControl : FlowLayoutPanel
    {
        private readonly List<UnboundFilterColumn> columns;

        public FilterControl(List<UnboundFilterColumn> columns)
        {
            this.columns = columns;
            AutoScroll = true;
        }

        public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (UnboundFilterColumn column in columns)
            {
                var button = new Button { Text = column.Caption, AutoSize = true };
                button.Click += (s, e) => ShowClauseMenu(column);
                Controls.Add(button);
            }
        }

        /// <summary>Builds the column's operator menu, lets PopupMenuShowing change it, and shows what stays visible.</summary>
        public DXSubMenuItem ShowClauseMenu(UnboundFilterColumn column)
        {
            var menu = new DXSubMenuItem { Caption = column.Caption };
            // Every column gets a menu of all ClauseType members, whatever its type or
            // ClauseClass, and ClauseType here lacks members such as Equals, BeginsWith and
            // Between. DevExpress builds the clause menu from the column's clause class and offers
            // those members too.
            foreach (ClauseType clause in Enum.GetValues(typeof(ClauseType)))
            {
                menu.Items.Add(new DXMenuItem { Caption = clause.ToString(), Tag = clause });
            }
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(FilterControlMenuType.Clause, new ClauseNode(column), menu));
            var strip = new ContextMenuStrip();
            foreach (DXMenuItem item in menu.Items)
            {
                if (item.Visible) strip.Items.Add(item.Caption);
            }
            strip.Show(Cursor.Position);
            return menu;
        }
    }
}

namespace DevExpress.XtraFilterEditor
{
    public enum FilterEditorActiveView { Text }
}

namespace DevExpress.DataAccess.UI
{
    /// <summary>A filter editor with a visual view and a text view of the criteria.</summary>
    public class FilterEditorControl : UserControl
    {
        private readonly TabControl views = new TabControl { Dock = DockStyle.Fill };
        private readonly TabPage textView = new TabPage("Text");
        private readonly TextBox text = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public FilterEditorControl()
        {
            FilterControl = new FilterControl(FilterColumns);
            var visualView = new TabPage("Visual") { AutoScroll = true };
            visualView.Controls.Add(FilterControl);
            textView.Controls.Add(text);
            views.TabPages.Add(visualView);
            views.TabPages.Add(textView);
            Controls.Add(views);
        }

        public List<UnboundFilterColumn> FilterColumns { get; } = new List<UnboundFilterColumn>();
        public FilterControl FilterControl { get; }

        public string FilterString
        {
            get { return text.Text; }
            set { text.Text = value; }
        }

        public FilterEditorActiveView ActiveView
        {
            // The getter always reports Text, and the setter ignores its value and selects the
            // text tab. In DevExpress the property reflects and switches the view that is shown.
            get { return FilterEditorActiveView.Text; }
            set { views.SelectedTab = textView; }
        }

        /// <summary>
        /// These colours are only stored here and change nothing drawn, whereas DevExpress paints
        /// the parts of the filter in them.
        /// </summary>
        public Color AppearanceEmptyValueColor { get; set; }
        public Color AppearanceFieldNameColor { get; set; }
        public Color AppearanceGroupOperatorColor { get; set; }
        public Color AppearanceOperatorColor { get; set; }
        public Color AppearanceValueColor { get; set; }
        public bool IsModified { get; set; }
        public bool UseMenuForOperandsAndOperators { get; set; }
        public bool ShowFunctions { get; set; }
        public bool ShowDateTimeOperators { get; set; }
        public DefaultBoolean ShowCustomFunctions { get; set; }
        /// <summary>
        /// Only stored here, and this stub always shows both a visual and a text tab, whereas
        /// DevExpress shows the views the mode names.
        /// </summary>
        public FilterEditorViewMode ViewMode { get; set; }
    }
}
