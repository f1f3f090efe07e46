// Stand-in for DevExpress.XtraVerticalGrid.PropertyGridControl and its rows (DevExpress is not
// served): a two-column list of the visible rows' captions and their fields' values (a path like
// "A.B" follows properties) on the selected object, shown in each row's format; a category row
// shows its caption only when root categories are shown, and its child rows in any case. Editing
// and sorting are plain properties.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraVerticalGrid
{
    using DevExpress.XtraVerticalGrid.Rows;

    public enum PropertySort { NoSort, Alphabetical, Categorized }

    public class PGridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public PropertySort PropertySort { get; set; }
    }

    public class PGridOptionsView
    {
        public bool ShowRootCategories { get; set; } = true;
    }

    public class PropertyGridControl : DataGridView, ISupportInitialize
    {
        object _selectedObject;

        public PropertyGridControl()
        {
            Rows = new VGridRows(this, null);
            // The grid is always read-only here, whatever OptionsBehavior.Editable says;
            // DevExpress lets the user edit values when Editable is true.
            ReadOnly = true;
            AllowUserToAddRows = false;
            RowHeadersVisible = false;
            ColumnHeadersVisible = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Columns.Add("Caption", "");
            Columns.Add("Value", "");
        }

        public new VGridRows Rows { get; }
        public PGridOptionsBehavior OptionsBehavior { get; } = new PGridOptionsBehavior();
        public PGridOptionsView OptionsView { get; } = new PGridOptionsView();

        public object SelectedObject
        {
            get => _selectedObject;
            set { _selectedObject = value; Fill(); }
        }

        /// <summary>Lists the rows again for the selected object.</summary>
        internal void Fill()
        {
            base.Rows.Clear();
            foreach (var row in Rows)
                Add(row, true);
        }

        void Add(BaseRow row, bool root)
        {
            if (!row.Visible)
                return;
            if (row is CategoryRow)
            {
                if (!root || OptionsView.ShowRootCategories)
                    base.Rows.Add(row.Properties.Caption, "");
            }
            else
            {
                object value = _selectedObject;
                foreach (var name in (row.Properties.FieldName ?? "").Split('.'))
                    value = value == null ? null : TypeDescriptor.GetProperties(value)[name]?.GetValue(value);
                var format = row.Properties.Format.FormatString;
                base.Rows.Add(row.Properties.Caption, value is IFormattable f && !string.IsNullOrEmpty(format) ? f.ToString(format, null) : Convert.ToString(value));
            }
            foreach (var child in row.ChildRows)
                Add(child, false);
        }

        /// <summary>
        /// BeginInit and EndInit do nothing here; in DevExpress, updates made between them are held
        /// until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class FormatInfo
    {
        public string FormatString { get; set; }
    }

    public class RowProperties
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public object Value { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
    }

    public class VGridRows : Collection<BaseRow>
    {
        readonly PropertyGridControl _grid;
        readonly BaseRow _owner;
        internal VGridRows(PropertyGridControl grid, BaseRow owner) { _grid = grid; _owner = owner; }

        public void AddRange(BaseRow[] rows)
        {
            foreach (var row in rows)
                Add(row);
        }

        protected override void InsertItem(int index, BaseRow item)
        {
            base.InsertItem(index, item);
            item.Grid = _grid ?? _owner.Grid;
            item.Grid?.Fill();
        }
    }

    public class BaseRow
    {
        PropertyGridControl _grid;
        bool _visible = true;

        public BaseRow() { ChildRows = new VGridRows(null, this); }

        public string Name { get; set; }
        public VGridRows ChildRows { get; }
        public RowProperties Properties { get; } = new RowProperties();
        public bool IsChildRowsLoaded { get; set; }
        public bool Visible { get => _visible; set { _visible = value; _grid?.Fill(); } }

        internal PropertyGridControl Grid
        {
            get => _grid;
            set { _grid = value; foreach (var child in ChildRows) child.Grid = value; }
        }
    }

    public class CategoryRow : BaseRow
    {
    }

    public class PGridEditorRow : BaseRow
    {
    }
}
