/*
 * Edits an indicator's goals in a grid whose first list entry is a synthetic default goal holding
 * the indicator's default limits, followed by its dated goals. DoStart rebuilds that list from the
 * Model. The toolbar appends or deletes goals, sparing the default. Saving splits the list back
 * into Model.Metas and the default limits before calling the controller. Custom drawing and editor
 * cancelling mark the default row's start-of-validity cell and keep it read-only.
 */
using Galrovik.UI.MVC.DVX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using Selsato.Analise.Controller;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraBars.Navigation;

namespace Selsato.Analise.Views.Indicador
{
    public partial class MetasEdit : MetasEditBase, Galrovik.UI.MVC.IDataEditorView
    {
        public MetasEdit() : base()
        {
            InitializeComponent();
        }

        public override TileNavPane GetToolbar()
        {
            return this.toolBar;
        }

        SolidBrush _brushBackgroundMetaPadrao = new SolidBrush(Color.Gray);

        SolidBrush _brushFontMetaPadrao = new SolidBrush(Color.White);

        /// <summary>
        /// Name compared in GrvMetas_CustomDrawCell so the default row's checkbox cell is painted
        /// over as well.
        /// </summary>
        private const string SCheckboxSelectorColumnName = "DX$CheckboxSelectorColumn";

        /// <summary>
        /// One instance reused across DoStart calls, and rows are recognised as the default by
        /// reference, not by value.
        /// </summary>
        private readonly Meta _metaPadrao = new Meta();

        private readonly List<Meta> _metas = new List<Meta>();

        /// <summary>
        /// An open editor is given the next indicator here (CRUDControllerBase.Edit): it shows it
        /// as when started.
        /// </summary>
        object Galrovik.UI.MVC.IView.Model
        {
            get => Model;
            set
            {
                Model = (Selsato.Analise.Indicador)value;
                DoStart();
            }
        }

        protected override void DoStart()
        {
            base.Title = "Metas [" + Model.Nome + "]";

            lblTextoTitulo.Text = string.Format("Defina as metas referentes ao índice '{0}'.\nElas serão representadas pela cor amarela nos gráficos.", Model.Nome);

            lblTipoMeta.Text = Model.NomeTipoMeta;

            // The default limits are copied into _metaPadrao, which goes first. Clearing before
            // adding keeps a repeated DoStart from piling up rows.
            _metaPadrao.LimiteInferior = Model.LimiteInferiorPadrao;
            _metaPadrao.LimiteSuperior = Model.LimiteSuperiorPadrao;
            _metas.Clear();
            _metas.Add(_metaPadrao);
            _metas.AddRange(Model.Metas);

            this.metaBindingSource.DataSource = _metas;
        }

        private void btnNovaMeta_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            // A plain List raises no change notifications, so the grid shows the appended goal
            // only after RefreshData.
            _metas.Add(Model.CreateMeta());
            this.grvMetas.RefreshData();
        }

        private void btnExcluirMeta_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            int[] selectedRows = this.grvMetas.GetSelectedRows();

            // Finds the default row's handle in the selection, or -1 if absent. For example, a
            // selection {0, 3} with the default at 0 leaves {3}, so one goal is deleted.
            int rowHandleMetaPadrao = selectedRows.Where(rowHandle => this.grvMetas.GetRow(rowHandle) == _metaPadrao).DefaultIfEmpty(-1).First();
            this.grvMetas.UnselectRow(rowHandleMetaPadrao);
            selectedRows = selectedRows.Where(rowHandle => rowHandle != rowHandleMetaPadrao).ToArray();

            // Rows are deleted only after confirmation. A refusal does nothing, and an empty
            // selection only warns.
            if (selectedRows.Length > 0 && Controller.Confirmation(String.Format("Deseja excluir esta(s) {0} meta(s)?", selectedRows.Length)))
            {
                this.grvMetas.DeleteSelectedRows();
            }
            else if (selectedRows.Length == 0)
            {
                Controller.Warning("Selecione pelo menos uma meta");
            }
        }

        private void SalvarMetas()
        {
            // The default is excluded by reference, and its limits go to the indicator's
            // default-limit properties instead.
            Model.Metas = _metas.Where(m => m != _metaPadrao).ToList();
            Model.LimiteInferiorPadrao = _metaPadrao.LimiteInferior;
            Model.LimiteSuperiorPadrao = _metaPadrao.LimiteSuperior;
            Controller.SalvarMetas(Model);
        }

        private void btnSalvar_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            this.SalvarMetas();
        }

        private void btnSalvarFechar_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            this.SalvarMetas();

            this.Close();
        }

        private void btnCancelar_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            this.Close();
        }

        private void GrvMetas_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (grvMetas.GetRow(e.RowHandle) as Meta == _metaPadrao)
            {
                // Only the default row's start-of-validity and checkbox cells are owner-drawn and
                // marked handled, so the limit cells draw normally.
                e.Handled = e.Column == colInicioVigencia || e.Column.Name == SCheckboxSelectorColumnName;
               
                if (e.Handled)
                {
                    e.Graphics.FillRectangle(_brushBackgroundMetaPadrao, e.Bounds);
                }

                if (e.Column == colInicioVigencia)
                {
                    e.Graphics.DrawString("Padrão", this.Font, _brushFontMetaPadrao, e.Bounds); 
                }
            }
        }

        private void GrvMetas_ShowingEditor(object sender, CancelEventArgs e)
        {
            var focusedRow = grvMetas.GetFocusedRow() as Meta;
            // Cancels editing only for that one cell, so the default limits stay editable.
            e.Cancel = focusedRow == _metaPadrao && (grvMetas.FocusedColumn == colInicioVigencia);
        }
    }
}
