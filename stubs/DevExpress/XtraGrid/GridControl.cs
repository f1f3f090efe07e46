// Stand-in for DevExpress.XtraGrid.GridControl and its GridView (DevExpress is not served): a
// data grid showing its data source's rows in one column per property. The view reports the
// selected rows by row handle (the row's index) and the row objects, and applies its read-only
// and multi-select options to the grid; in the check-box selection mode the row headers stand for
// the check boxes, so the current row is not selected by itself. Without declared columns the
// view's columns are the data source's properties. The find panel is a text box above the grid:
// the grid then shows the rows of the data source that hold its text in a property.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (var view in views)
                Add(view);
        }
    }

    public class GridControl : DataGridView
    {
        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public BaseView MainView { get; set; }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public event EventHandler Load;
        public event PaintExEventHandler PaintEx;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Load?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintEx?.Invoke(this, new PaintExEventArgs());
        }
    }

    public class PaintExEventArgs : EventArgs
    {
    }

    public delegate void PaintExEventHandler(object sender, PaintExEventArgs e);
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string FieldName { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
    }
}

namespace DevExpress.XtraEditors
{
    public enum FindMode { Default, Always }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        public void BeginInit() { }
        public virtual void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public enum GridFindPanelLocation { Default, GroupPanel }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool AllowMultiSelectInCheckedFilterPopup { get; set; }
    }

    public class GridOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public int FindDelay { get; set; }
        public FindMode FindMode { get; set; }
        public string FindNullPrompt { get; set; }
        public GridFindPanelLocation FindPanelLocation { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowFindButton { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool UsePrintStyles { get; set; }
    }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class GridView : BaseView
    {
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public string GroupPanelText { get; set; }

        TextBox findPanel;
        string findFilterText = "";
        object source;
        bool filtering;

        public override void EndInit()
        {
            GridControl.ReadOnly = OptionsBehavior.ReadOnly || !OptionsBehavior.Editable;
            GridControl.MultiSelect = OptionsSelection.MultiSelect;
            if (OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect)
                GridControl.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            GridControl.DataSourceChanged += (s, e) =>
            {
                if (!filtering)
                    source = GridControl.DataSource;
            };
            GridControl.DataBindingComplete += (s, e) =>
            {
                if (Columns.Count == 0)
                    foreach (DataGridViewColumn column in GridControl.Columns)
                        Columns.Add(new GridColumn { FieldName = column.DataPropertyName });
            };
        }

        public int[] GetSelectedRows()
        {
            return GridControl.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < GridControl.Rows.Count ? GridControl.Rows[rowHandle].DataBoundItem : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            var row = GetRow(rowHandle);
            return row == null ? null : TypeDescriptor.GetProperties(row)[column.FieldName]?.GetValue(row);
        }

        public bool FindPanelVisible => findPanel != null && findPanel.Visible;

        public void ShowFindPanel()
        {
            if (findPanel == null)
            {
                findPanel = new TextBox { Dock = DockStyle.Top, Text = findFilterText };
                findPanel.TextChanged += (s, e) => FindFilterText = findPanel.Text;
                GridControl.Parent.Controls.Add(findPanel);
            }
            findPanel.Visible = true;
            findPanel.Focus();
        }

        public string FindFilterText
        {
            get => findFilterText;
            set
            {
                findFilterText = value ?? "";
                if (findPanel != null && findPanel.Text != findFilterText)
                    findPanel.Text = findFilterText;
                ApplyFindFilter();
            }
        }

        void ApplyFindFilter()
        {
            if (!(source is IEnumerable items))
                return;
            var rows = findFilterText == "" ? source : items.Cast<object>().Where(i => TypeDescriptor.GetProperties(i).Cast<PropertyDescriptor>()
                .Any(p => Convert.ToString(p.GetValue(i)).IndexOf(findFilterText, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            filtering = true;
            GridControl.DataSource = rows;
            filtering = false;
        }
    }
}
