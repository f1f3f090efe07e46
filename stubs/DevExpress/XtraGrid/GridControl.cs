// Stand-in for DevExpress.XtraGrid.GridControl and its GridView (DevExpress is not served): a
// data grid showing its data source's rows in one column per property. The view reports the
// selected rows by row handle (the row's index) and the row objects, and applies its read-only
// and multi-select options to the grid; in the check-box selection mode the row headers stand for
// the check boxes, so the current row is not selected by itself. A view with declared columns
// shows only those (field, caption, visibility, width, format; a field path like "A.B" gets its
// value when the cell is drawn), focuses rows by handle, refreshes and deletes rows of its data
// source, lets handlers draw cells and refuse editors. The grid exports its visible columns to
// CSV or XLSX. Without declared columns the view's columns are the data source's properties. The
// find panel is a text box above the grid: the grid then shows the rows of the data source that
// hold its text in a property. Sorting, grouping and the other options are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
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

    public class EmbeddedNavigator
    {
        public Padding Margin { get; set; }
    }

    public partial class GridControl : DataGridView
    {
        public const int InvalidRowHandle = int.MinValue;

        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public BaseView MainView { get; set; }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public EmbeddedNavigator EmbeddedNavigator { get; } = new EmbeddedNavigator();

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
            // Handlers get an empty PaintExEventArgs after the grid has painted, so they have
            // nothing to draw through, unlike DevExpress, whose arguments carry the drawing cache
            // and the clip bounds.
            PaintEx?.Invoke(this, new PaintExEventArgs());
        }

        IEnumerable<DataGridViewColumn> VisibleColumns => Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex);

        IEnumerable<string[]> Table()
        {
            yield return VisibleColumns.Select(c => c.HeaderText).ToArray();
            foreach (DataGridViewRow row in Rows)
                yield return VisibleColumns.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue)).ToArray();
        }

        public void ExportToCsv(string filePath)
        {
            File.WriteAllLines(filePath, Table().Select(r => string.Join(";", r.Select(v => "\"" + v.Replace("\"", "\"\"") + "\""))));
        }

        public void ExportToXlsx(string filePath)
        {
            const string ns = "http://schemas.openxmlformats.org/";
            // Each cell is written as an inline string in one sheet, so numbers and dates reach
            // the workbook as text and the grid's formatting is lost, unlike the DevExpress
            // export, which keeps value types and cell formats.
            var parts = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = $"<Types xmlns=\"{ns}package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = $"<Relationships xmlns=\"{ns}package/2006/relationships\"><Relationship Id=\"r1\" Type=\"{ns}officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = $"<workbook xmlns=\"{ns}spreadsheetml/2006/main\" xmlns:r=\"{ns}officeDocument/2006/relationships\"><sheets><sheet name=\"Planilha1\" sheetId=\"1\" r:id=\"r1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = $"<Relationships xmlns=\"{ns}package/2006/relationships\"><Relationship Id=\"r1\" Type=\"{ns}officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = $"<worksheet xmlns=\"{ns}spreadsheetml/2006/main\"><sheetData>"
                    + string.Concat(Table().Select(r => "<row>" + string.Concat(r.Select(v => "<c t=\"inlineStr\"><is><t>" + SecurityElement.Escape(v) + "</t></is></c>")) + "</row>"))
                    + "</sheetData></worksheet>"
            };
            File.Delete(filePath);
            using (var zip = ZipFile.Open(filePath, ZipArchiveMode.Create))
                foreach (var part in parts)
                    using (var writer = new StreamWriter(zip.CreateEntry(part.Key).Open()))
                        writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + part.Value);
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class PaintExEventArgs : EventArgs
    {
    }

    public delegate void PaintExEventHandler(object sender, PaintExEventArgs e);
}

namespace DevExpress.XtraEditors
{
    public enum FindMode { Default, Always }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum ColumnFilterPopupMode { Default, Excel, Classic, CheckedList, DateSmart, DateAlt, List }

    public partial class OptionsColumn
    {
        public bool ShowCaption { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    public partial class GridColumn
    {
        string _fieldName, _caption, _toolTip;
        bool _visible;
        int _width;

        internal GridView View { get; set; }
        internal DataGridViewColumn Column { get; set; }

        public string Name { get; set; }
        public string FieldName { get => _fieldName; set { _fieldName = value; View?.SyncColumns(); } }
        public string Caption { get => _caption; set { _caption = value; View?.SyncColumns(); } }
        public string ToolTip { get => _toolTip; set { _toolTip = value; View?.SyncColumns(); } }
        public bool Visible { get => _visible; set { _visible = value; View?.SyncColumns(); } }
        public int Width { get => _width; set { _width = value; View?.SyncColumns(); } }
        /// <summary>
        /// Setting VisibleIndex changes neither the column's order nor its visibility in this stub,
        /// unlike DevExpress, where -1 hides the column and other values set its position among the
        /// visible columns.
        /// </summary>
        public int VisibleIndex { get; set; }
        public int MinWidth { get; set; }
        public int GroupIndex { get; set; } = -1;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridView _view;
        internal GridColumnCollection(GridView view) { _view = view; }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns)
                Add(column);
        }

        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName };
            Add(column);
            return column;
        }

        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = _view;
            base.InsertItem(index, item);
            _view.SyncColumns();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _view.SyncColumns();
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, Data.ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public Data.ColumnSortOrder SortOrder { get; }
    }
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

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, Graphics graphics, Rectangle bounds)
        {
            RowHandle = rowHandle;
            Column = column;
            Graphics = graphics;
            Bounds = bounds;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum GridBestFitMode { Default, Fast, Full }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GridFindPanelLocation { Default, GroupPanel }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
    }

    public partial class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class GridOptionsFilter
    {
        public DefaultBoolean AllowAutoFilterConditionChange { get; set; }
        public Columns.ColumnFilterPopupMode ColumnFilterPopupMode { get; set; }
        public FilterEditorViewMode DefaultFilterEditorView { get; set; }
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
        public bool PrintHeader { get; set; } = true;
        public bool PrintPreview { get; set; }
    }

    public partial class GridOptionsView
    {
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowGroupPanelColumnsAsSingleRow { get; set; }
        public GridBestFitMode BestFitMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridOptionsClipboard
    {
        public DefaultBoolean AllowCopy { get; set; }
        public Export.ClipboardMode ClipboardMode { get; set; }
        public DefaultBoolean CopyColumnHeaders { get; set; }
        public DefaultBoolean CopyCollapsedData { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowGroup { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
    }

    public partial class GridView : BaseView
    {
        GridControl _grid;
        TextBox _findPanel;
        string _findFilterText = "";
        object _source;
        bool _filtering;
        bool _columnsFromSource;

        public GridView() { Columns = new GridColumnCollection(this); }

        public new GridControl GridControl
        {
            get => _grid;
            set
            {
                _grid = value;
                base.GridControl = value;
                _grid.DataBindingComplete += (s, e) => ApplyOptions();
                _grid.DataBindingComplete += (s, e) =>
                {
                    if (Columns.Count > 0)
                        return;
                    // Columns of the data source: the grid keeps showing them as it made them.
                    _columnsFromSource = true;
                    foreach (var column in _grid.Columns.Cast<DataGridViewColumn>().ToList())
                        Columns.Add(new GridColumn { Column = column, FieldName = column.DataPropertyName, Caption = column.HeaderText, Visible = column.Visible });
                };
                _grid.DataSourceChanged += (s, e) =>
                {
                    if (!_filtering)
                        _source = _grid.DataSource;
                };
                _grid.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
                _grid.CellFormatting += Grid_CellFormatting;
                _grid.CellPainting += Grid_CellPainting;
                _grid.CellBeginEdit += (s, e) =>
                {
                    var args = new CancelEventArgs();
                    ShowingEditor?.Invoke(this, args);
                    e.Cancel = args.Cancel;
                };
                AttachEditors();
                SyncColumns();
            }
        }

        public GridColumnCollection Columns { get; }
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public string GroupPanelText { get; set; }
        public int DetailHeight { get; set; }

        /// <summary>The grid's MouseDown, raised with the view as its sender (as DevExpress does).</summary>
        public event MouseEventHandler MouseDown;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CancelEventHandler ShowingEditor;

        public override void EndInit()
        {
            ApplyOptions();
        }

        void ApplyOptions()
        {
            if (_grid == null)
                return;
            _grid.ReadOnly = OptionsBehavior.ReadOnly || !OptionsBehavior.Editable;
            _grid.MultiSelect = OptionsSelection.MultiSelect;
            if (OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect)
                _grid.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            else if (OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect && OptionsSelection.MultiSelect)
                _grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }

        /// <summary>Shows the declared columns, once the view has a grid and columns.</summary>
        internal void SyncColumns()
        {
            if (_grid == null || Columns.Count == 0 || _columnsFromSource)
                return;
            _grid.AutoGenerateColumns = false;
            foreach (var stale in _grid.Columns.Cast<DataGridViewColumn>().Where(c => ColumnOf(c) == null).ToList())
                _grid.Columns.Remove(stale);
            foreach (var c in Columns)
            {
                if (c.Column != null && c.Column.GetType() != ColumnType(c))
                {
                    _grid.Columns.Remove(c.Column);
                    c.Column = null;
                }
                if (c.Column == null)
                    _grid.Columns.Add(c.Column = (DataGridViewColumn)Activator.CreateInstance(ColumnType(c)));
                c.Column.DataPropertyName = c.FieldName != null && !c.FieldName.Contains(".") && c.UnboundType == Data.UnboundColumnType.Bound ? c.FieldName : null;
                c.Column.HeaderText = c.OptionsColumn.ShowCaption ? c.Caption ?? c.FieldName : "";
                c.Column.ToolTipText = c.ToolTip;
                c.Column.Visible = c.Visible;
                if (c.Width > 0)
                    c.Column.Width = c.Width;
                c.Column.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
            }
        }

        GridColumn ColumnOf(DataGridViewColumn column) => Columns.FirstOrDefault(c => c.Column == column);

        void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var column = ColumnOf(_grid.Columns[e.ColumnIndex]);
            var row = e.RowIndex >= 0 ? GetRow(e.RowIndex) : null;
            if (column == null || row == null || column.Column.DataPropertyName != null || column.FieldName == null)
                return;
            object value = row;
            foreach (var name in column.FieldName.Split('.'))
                value = value == null ? null : TypeDescriptor.GetProperties(value)[name]?.GetValue(value);
            e.Value = value;
            e.FormattingApplied = e.Value == null || !(e.Value is IFormattable) || string.IsNullOrEmpty(e.CellStyle.Format);
            if (!e.FormattingApplied)
            {
                e.Value = ((IFormattable)e.Value).ToString(e.CellStyle.Format, null);
                e.FormattingApplied = true;
            }
        }

        void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            var column = e.ColumnIndex >= 0 ? ColumnOf(_grid.Columns[e.ColumnIndex]) : null;
            if (e.RowIndex < 0 || column == null || CustomDrawCell == null)
                return;
            var args = new RowCellCustomDrawEventArgs(e.RowIndex, column, e.Graphics, e.CellBounds);
            CustomDrawCell(this, args);
            e.Handled = args.Handled;
        }

        CurrencyManager Manager => _grid.DataSource == null ? null : _grid.BindingContext?[_grid.DataSource, _grid.DataMember] as CurrencyManager;

        public int[] GetSelectedRows()
        {
            return _grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < _grid.Rows.Count ? _grid.Rows[rowHandle].DataBoundItem : null;
        }

        /// <summary>The handle of the row showing the data source's item at that index.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            var list = Manager?.List;
            if (list == null || dataSourceIndex < 0 || dataSourceIndex >= list.Count)
                return GridControl.InvalidRowHandle;
            var row = _grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.DataBoundItem == list[dataSourceIndex]);
            return row?.Index ?? GridControl.InvalidRowHandle;
        }

        public int FocusedRowHandle
        {
            get => _grid.CurrentCell?.RowIndex ?? GridControl.InvalidRowHandle;
            set
            {
                if (value >= 0 && value < _grid.Rows.Count)
                    _grid.CurrentCell = _grid.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
            }
        }

        public GridColumn FocusedColumn => _grid.CurrentCell == null ? null : ColumnOf(_grid.Columns[_grid.CurrentCell.ColumnIndex]);

        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        public void Focus() => _grid.Focus();

        /// <summary>Shows the data source's rows again, as they are now.</summary>
        public void RefreshData()
        {
            Manager?.Refresh();
            _grid.Invalidate();
        }

        public void UnselectRow(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < _grid.Rows.Count)
                _grid.Rows[rowHandle].Selected = false;
        }

        public void DeleteSelectedRows()
        {
            var list = Manager?.List;
            foreach (var row in GetSelectedRows().Select(GetRow).ToList())
                list?.Remove(row);
            RefreshData();
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            var row = GetRow(rowHandle);
            // The value is read by FieldName straight from the row object, so a dotted field path
            // or an unbound column gives null here, unlike DevExpress, which returns the nested or
            // unbound value that the cell shows.
            return row == null ? null : TypeDescriptor.GetProperties(row)[column.FieldName]?.GetValue(row);
        }

        public bool FindPanelVisible => _findPanel != null && _findPanel.Visible;

        public void ShowFindPanel()
        {
            if (_findPanel == null)
            {
                _findPanel = new TextBox { Dock = DockStyle.Top, Text = _findFilterText };
                _findPanel.TextChanged += (s, e) => FindFilterText = _findPanel.Text;
                _grid.Parent.Controls.Add(_findPanel);
            }
            _findPanel.Visible = true;
            _findPanel.Focus();
        }

        public string FindFilterText
        {
            get => _findFilterText;
            set
            {
                _findFilterText = value ?? "";
                if (_findPanel != null && _findPanel.Text != _findFilterText)
                    _findPanel.Text = _findFilterText;
                ApplyFindFilter();
            }
        }

        /// <summary>
        /// Binds the grid to the rows that hold the find text (Mono refuses to hide the current
        /// row, so rows are not hidden but left out).
        /// </summary>
        void ApplyFindFilter()
        {
            if (!(_source is IEnumerable items))
                return;
            // A non-empty find text rebinds the grid to a new list of the matching items, so the
            // grid's DataSource is then that list rather than the source that was set, unlike
            // DevExpress, whose find panel filters the view and leaves DataSource unchanged.
            var rows = _findFilterText == "" ? _source : items.Cast<object>().Where(i => TypeDescriptor.GetProperties(i).Cast<PropertyDescriptor>()
                .Any(p => Convert.ToString(p.GetValue(i)).IndexOf(_findFilterText, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            _filtering = true;
            _grid.DataSource = rows;
            _filtering = false;
        }
    }
}
