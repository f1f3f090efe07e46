/*
 * Extension methods that set up DevExpress grid views from the column metadata of a SourceResult,
 * plus shared read-only, cell-selection and export settings. CreateColumnsFromSourceResult builds
 * columns from scratch, while ConfigureColumnsFromSourceResult restyles columns the view already
 * has. Both assign group order from GetGroupedColumns. EnableGridExport points the shared target
 * at a grid, rebuilds the Excel and CSV menu items and hooks right-click. A right-click then
 * retargets the menu and shows it, and a menu item asks for a file path and exports the target
 * grid.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Selsato.Analise.Properties;

namespace Selsato.Analise
{
    /// <summary>
    /// The menu, bar manager, dialog and target grid are static, so all grids share one export
    /// menu. Exports go to the grid last right-clicked.
    /// </summary>
    public static class XtraGridExtension
    {
        private static BarManager barManager = new BarManager();
        private static GridControl grid;
        private static PopupMenu popup = new PopupMenu();
        private static XtraSaveFileDialog saveFileDialog = new XtraSaveFileDialog();

        public static void CreateColumnsFromSourceResult(this GridView gridView, SourceResult sourceResult)
        {
            // Clearing first means a second call replaces the columns instead of adding
            // duplicates.
            gridView.Columns.Clear();

            foreach (Coluna c in sourceResult.Source.Columns)
            {
                var gridColumn = gridView.Columns.AddField(c.Code);
                gridColumn.Visible = c.Visible;
                gridColumn.Caption = c.Name;
                gridColumn.ToolTip = c.Title;
                gridColumn.Width = c.Width;
            }

            int index = 0;

            foreach (Coluna gc in sourceResult.Source.GetGroupedColumns())
            {
                // Group indexes go 0, 1, 2… in the order GetGroupedColumns yields, so the first
                // grouped column is the outermost group.
                gridView.Columns.ColumnByFieldName(gc.Code).GroupIndex = index++;
            }

            // Every grid built here also gets the shared right-click export menu.
            gridView.EnableGridExport();
        }

        public static void ConfigureColumnsFromSourceResult(this GridView gridView, SourceResult sourceResult)
        {
            // Passes no per-column callback.
            ConfigureColumnsFromSourceResult(gridView, sourceResult, null);
        }
        public static void ConfigureColumnsFromSourceResult(this GridView gridView, SourceResult sourceResult, Action<GridColumn> extraConfigColumn)
        {
            var srcColumns = sourceResult.Source.Columns;

            foreach (GridColumn gc in gridView.Columns)
            {
                //Se alias tiver indicação de parentesco, remove
                string[] columnName = gc.FieldName.Split('_');

                // The source column of the same Code, else the first whose Code starts with the
                // text before the first underscore, so the order of Source.Columns decides
                // overlapping prefixes.
                var column = srcColumns.FirstOrDefault(c => c.Code == gc.FieldName) ?? srcColumns.FirstOrDefault(c => c.Code.StartsWith(columnName[0]));

                // For example, field "Valor_1" with no Code equal to it takes the first source
                // column whose Code starts with "Valor".
                if (column != null)
                {
                    gc.Visible = column.Visible;
                    gc.Caption = column.Name;
                    gc.ToolTip = column.Title;
                    gc.Width = column.Width;

                    // Kinds not listed leave FormatType as it was.
                    switch (column.Kind)
                    {
                        case ColumnKind.Numeric:
                        case ColumnKind.Decimal:
                            gc.DisplayFormat.FormatType = FormatType.Numeric;
                            break;
                        case ColumnKind.Date:
                        case ColumnKind.Time:
                        case ColumnKind.DateTime:
                            gc.DisplayFormat.FormatType = FormatType.DateTime;
                            break;
                    }

                    // An empty or null DisplayFormat keeps the column's current format string.
                    if (!string.IsNullOrEmpty(column.DisplayFormat))
                    {
                        gc.DisplayFormat.FormatString = column.DisplayFormat;
                    }
                }
                else
                {
                    // Grid columns with no matching source column are hidden rather than removed.
                    gc.Visible = false;
                }

                // The callback runs for every grid column, matched or not, after the defaults
                // above, so it can override them.
                if (extraConfigColumn != null)
                {
                    extraConfigColumn(gc);
                }
            }

            int index = 0;
            // Same group ordering as in CreateColumnsFromSourceResult.
            foreach (Coluna gc in sourceResult.Source.GetGroupedColumns())
            {
                // A grid field may carry the alias suffix after the Code, as matched above.
                (gridView.Columns.ColumnByFieldName(gc.Code) ?? gridView.Columns.Cast<GridColumn>().First(c => c.FieldName.Split('_')[0] == gc.Code)).GroupIndex = index++;
            }
        }

        public static void MakeReadOnly(this GridView gridView)
        {
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsBehavior.ReadOnly = true;
        }

        public static void EnableMultiSelectMode(this GridView gridView)
        {
            // Cell-level multi-selection is turned on while AllowCopy is set to False.
            gridView.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsClipboard.ClipboardMode = DevExpress.Export.ClipboardMode.Formatted;
            gridView.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsClipboard.CopyCollapsedData = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
        }

        public static void grid_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button acts. The target becomes the control of the view clicked, so
            // export follows the last right-click, and the menu opens at the screen cursor
            // position.
            if (e.Button == MouseButtons.Right)
            {
                grid = ((GridView)sender).GridControl;
                popup.ShowPopup(Cursor.Position);
            }
        }

        private static DialogResult showDialog( string type, string filter )
        {
            saveFileDialog.Title = "Exportar para " + type;
            saveFileDialog.Filter = filter;
            // The suggested name ends in day_month_year_hour_minute, so two exports in the same
            // minute suggest the same name.
            saveFileDialog.FileName = "Exportação de listagem_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm");

            // The dialog is owned by the form active at that moment.
            return saveFileDialog.ShowDialog(Form.ActiveForm);
        }

        public static void EnableGridExport(this GridView gridView)
        {
            // Setting the target here lets export work before any right-click; the last view
            // passed here wins until a right-click changes it.
            grid = gridView.GridControl;

            popup.Manager = barManager;
            // A view set up again keeps one handler.
            gridView.MouseDown -= new MouseEventHandler(grid_MouseDown);
            gridView.MouseDown += new MouseEventHandler(grid_MouseDown);

            saveFileDialog.StartPosition = FormStartPosition.CenterScreen;

            // The shared bar manager is attached to this grid control, replacing any earlier one.
            barManager.Form = gridView.GridControl;

            // Old links and items are cleared so that repeated calls do not list Excel and CSV
            // twice nor keep the old items.
            popup.ClearLinks();
            barManager.Items.Clear();

            addItem("Excel", Resources.exporttoxls, btnExportarExcel_ItemClick);
            addItem("CSV", Resources.exporttocsv, btnExportarCSV_ItemClick);
        }

        private static void addItem( string caption, DevExpress.Utils.Svg.SvgImage image, ItemClickEventHandler e )
        {
            // BeginUpdate and EndUpdate bracket the item setup so the manager applies the changes
            // together.
            barManager.BeginUpdate();

            // The button is both linked into the popup and listed in the manager's items, which
            // EnableGridExport clears on its next call.
            BarButtonItem btn = new BarButtonItem(barManager, caption);
            popup.AddItem(btn);
            barManager.Items.Add(btn);

            btn.Caption = caption;
            btn.ImageOptions.SvgImage = image;
            btn.ItemClick += e;

            barManager.EndUpdate();
        }

        private static void btnExportarExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (showDialog("Excel", "Excel (*.xlsx)|*.xlsx") == DialogResult.OK)
            {
                // Nothing is exported unless the dialog returns OK, and the path is the one chosen
                // in the shared dialog.
                grid.ExportToXlsx(saveFileDialog.FileName);
            }
        }

        private static void btnExportarCSV_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (showDialog( "CSV", "CSV (*.csv)|*.csv" ) == DialogResult.OK)
            {
                // Exports the whole current target grid, not only the selected cells.
                grid.ExportToCsv(saveFileDialog.FileName);
            }
        }
    }
    
}
