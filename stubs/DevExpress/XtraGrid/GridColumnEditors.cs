// Stand-in for more of DevExpress.XtraGrid (DevExpress is not served; see GridControl.cs): a
// column's editor decides how its cells show, a picture editor as images, a hyperlink editor as
// links (a click on one raises the editor's Click) and a bool field as check boxes, whose change
// raises CellValueChanging before the value is posted. An unbound column's values come from
// CustomUnboundColumnData. The view's options show or hide the column headers and the row
// indicator and, by default, fit the columns that have no fixed width to the grid's width; a
// column that may not be edited is read-only, and the view info gives the shown rows' heights.
// Focus, print and line options and the cell appearance are plain properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public partial class GridControl
    {
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public bool ShowOnlyPredefinedDetails { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public partial class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public partial class GridColumn
    {
        public RepositoryItem ColumnEdit { get; set; }
        public Data.UnboundColumnType UnboundType { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row) { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public bool IsGetData => true;
        public bool IsSetData => false;
        public object Value { get; set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        internal CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class BaseViewInfo
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRowInfo
    {
        internal GridRowInfo(int rowLineHeight) { RowLineHeight = rowLineHeight; }
        public int RowLineHeight { get; }
    }

    public class GridViewInfo : BaseViewInfo
    {
        internal GridViewInfo(IEnumerable<GridRowInfo> rows) { RowsInfo = rows.ToList(); }
        public List<GridRowInfo> RowsInfo { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public partial class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public partial class GridOptionsView
    {
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
    }

    public partial class GridView
    {
        public BorderStyles BorderStyle { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CellValueChangedEventHandler CellValueChanging;

        /// <summary>The rows shown.</summary>
        public BaseViewInfo GetViewInfo()
        {
            return new GridViewInfo(_grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => new GridRowInfo(r.Height)));
        }

        /// <summary>The columns without a fixed width share what the others leave, in proportion.</summary>
        void FitColumns()
        {
            var shown = Columns.Where(c => c.Column != null && c.Column.Visible).ToList();
            var free = shown.Where(c => !c.OptionsColumn.FixedWidth).ToList();
            var width = _grid.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 2 - (_grid.RowHeadersVisible ? _grid.RowHeadersWidth : 0)
                - shown.Where(c => c.OptionsColumn.FixedWidth).Sum(c => c.Column.Width);
            var total = free.Sum(c => c.Column.Width);
            if (!OptionsView.ColumnAutoWidth || width <= 0 || total <= 0)
                return;
            foreach (var c in free)
                c.Column.Width = Math.Max(Math.Max(c.MinWidth, 5), c.Column.Width * width / total);
        }

        Type ColumnType(GridColumn column)
        {
            if (column.ColumnEdit is RepositoryItemPictureEdit)
                return typeof(DataGridViewImageColumn);
            if (column.ColumnEdit is RepositoryItemHyperLinkEdit)
                return typeof(DataGridViewLinkColumn);
            var property = _grid.DataSource == null || column.FieldName == null ? null
                : ListBindingHelper.GetListItemProperties(_grid.DataSource).Find(column.FieldName, false);
            return property?.PropertyType == typeof(bool) ? typeof(DataGridViewCheckBoxColumn) : typeof(DataGridViewTextBoxColumn);
        }

        void AttachEditors()
        {
            _grid.DataSourceChanged += (s, e) => SyncColumns();
            _grid.DataBindingComplete += (s, e) =>
            {
                _grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
                _grid.RowHeadersVisible = OptionsView.ShowIndicator;
                foreach (var c in Columns.Where(c => c.Column != null && !c.OptionsColumn.AllowEdit))
                    c.Column.ReadOnly = true;
                FitColumns();
            };
            _grid.Resize += (s, e) => FitColumns();
            _grid.CellFormatting += (s, e) =>
            {
                var column = ColumnOf(_grid.Columns[e.ColumnIndex]);
                if (column == null || column.UnboundType == Data.UnboundColumnType.Bound || e.RowIndex < 0 || CustomUnboundColumnData == null)
                    return;
                var args = new CustomColumnDataEventArgs(column, e.RowIndex, GetRow(e.RowIndex));
                CustomUnboundColumnData(this, args);
                e.Value = args.Value;
                e.FormattingApplied = true;
            };
            _grid.CellContentClick += (s, e) =>
            {
                var column = e.ColumnIndex >= 0 && e.RowIndex >= 0 ? ColumnOf(_grid.Columns[e.ColumnIndex]) : null;
                (column?.ColumnEdit as RepositoryItemHyperLinkEdit)?.RaiseClick(_grid);
                // The check box cell has taken the click's new value, not yet posted.
                if (column != null && _grid[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell check && !check.ReadOnly)
                    CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, column, check.EditingCellFormattedValue));
            };
        }
    }
}
