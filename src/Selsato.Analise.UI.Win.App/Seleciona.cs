/*
 * Shows a popup where the user picks one farm (Ambiente) from a grid sorted by name and ticks its
 * sectors. DoStart binds the Ambiente[] Model to bdsAmbiente. Each position change rebuilds the
 * checked list from the focused farm's SetoresSelecionados, and each tick writes back into that
 * same collection. DoAccept hands the focused farm back only when at least one of its sectors is
 * ticked. The Obter fazendas menu refreshes the farms and rebinds by running DoStart again.
 */
using Galrovik;
using Galrovik.UI.MVC;
using Galrovik.UI.MVC.DVX;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Analise.Views {
    /// <summary>
    /// Popup to pick one farm and its sectors. Model comes in as Ambiente[] and goes out as the
    /// chosen Ambiente, or null on cancel.
    /// </summary>
    public class Seleciona : OkCancelPopupView {
        private IContainer components = null;
        private DevExpress.XtraGrid.GridControl grcAmbientes;
        private BindingSource bdsAmbiente;
        private DevExpress.XtraGrid.Views.Grid.GridView grvAmbientes;
        private DevExpress.XtraGrid.Columns.GridColumn colNome;
        private DevExpress.XtraEditors.GroupControl grcFazendas;
        private DevExpress.XtraEditors.CheckedListBoxControl cklSetores;
        private DevExpress.XtraEditors.GroupControl gbcSetores;
        private DevExpress.XtraEditors.DropDownButton ddbObterFazendas;
        private PopupMenu ppmObterFazenda;
        private BarButtonItem btnObterFazendaOnline;
        private BarButtonItem btnObterFazendaLocal;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        public Seleciona() {
            InitializeComponent();
            // This runs after InitializeComponent because grvAmbientes is created there.
            grvAmbientes.MakeReadOnly();
        }

        private Ambiente AmbienteCorrente {
            // Under Mono a new list is first reported at position -1, where Current throws.
            get { return bdsAmbiente.Position < 0 ? null : bdsAmbiente.Current as Ambiente; }
        }
        /// <summary>
        /// This is filled from Model with an `as` cast in DoStart, so a Model of another type
        /// leaves it null.
        /// </summary>
        private Ambiente[] Ambientes {
            get; set;
        }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Focusing the grid on load starts keyboard input in the farm list.
            grvAmbientes.Focus();
        }
        protected override void DoStart() {
            base.DoStart();
            Ambientes = Model as Ambiente[];
            // ObterFazendas calls DoStart again, so this line also rebinds the grid after a
            // refresh.
            bdsAmbiente.DataSource = Ambientes;
        }
        /// <summary>
        /// Rebuilds the sector list for the focused farm. Ticks come from that farm's
        /// SetoresSelecionados, so they are kept when moving between rows.
        /// </summary>
        private void bdsAmbiente_PositionChanged(object sender, EventArgs e) {
            var ambiente = AmbienteCorrente;
            // Clearing first drops the previous farm's sectors; with no current farm the list
            // stays empty.
            cklSetores.Items.Clear();

            if (ambiente != null) {
                foreach (var s in ambiente.Fazenda.Setores) {
                    var chk = ambiente.SetoresSelecionados.Contains(s);
                    // The Setor is stored as the item value so ItemCheck can read it back by
                    // index.
                    cklSetores.Items.Add(s, s.Nome, chk == true ? CheckState.Checked : CheckState.Unchecked, true);
                }
            }
        }
        private void cklSetores_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
            try {
                // Ticks write straight into the current farm's selection; errors are published
                // instead of thrown.
                var setor = (Setor)cklSetores.Items[e.Index].Value;
                if (e.State == CheckState.Checked) {
                    // With no current farm the null-conditional skips the change, so the tick is
                    // not recorded.
                    AmbienteCorrente?.SetoresSelecionados.Add(setor);
                } else {
                    AmbienteCorrente?.SetoresSelecionados.Remove(setor);
                }
            } catch (Exception ex) {
                ExceptionManager.Publish(ex);
            }
        }
        private void grcAmbientes_Load(object sender, EventArgs e) {
            // The grid is sorted by name, so the array index is converted to a row handle before
            // focusing.
            var i = grvAmbientes.GetRowHandle(Array.IndexOf(Ambientes, AnaliseEnvironmentManager.Current.AmbienteCorrente));
            grvAmbientes.FocusedRowHandle = i;
        }
        /// <summary>
        /// Accepting needs a farm with at least one sector; only then does Model become that farm.
        /// </summary>
        protected override bool DoAccept() {
            if (AmbienteCorrente != null) {
                var ok = true;
                if (AmbienteCorrente.SetoresSelecionados.Count == 0) {
                    ok = false;
                    Controller.Warning("Selecione pelo menos um setor");
                    // Returning early leaves Model unchanged.
                    return false;
                }
                if (ok) {
                    // While the position is 0 or more, this is the same object as
                    // AmbienteCorrente.
                    Model = bdsAmbiente.Current;
                    Close();
                }
            } else {
                Controller.Warning("É necessário selecionar uma fazenda para continuar.");
                return false;
            }
            // This is reached only after Model has been set to the chosen farm.
            return true;
        }
        /// <summary>
        /// A null Model tells the caller that nothing was chosen.
        /// </summary>
        protected override bool DoCancel() {
            Model = null;
            return true;
        }

        void ObterFazendas(bool remota) {
            // The returned array only decides whether to reset; the new Model comes from the
            // manager's GetAmbientes, not from this copy.
            var ambientes = remota ? ApplicationBroker.Current.CreateAmbienteController().CopiaAmbienteRemoto() : ApplicationBroker.Current.CreateAmbienteController().CopiaAmbienteLocal();
            // An empty or null copy keeps the current list; otherwise the manager is reset and the
            // dialog rebound through DoStart.
            if (ambientes != null && ambientes.Length > 0) {
                AnaliseEnvironmentManager.Current.ResetAmbientes();
                Model = AnaliseEnvironmentManager.Current.GetAmbientes();
                // DoStart runs base.DoStart again and rebinds bdsAmbiente to the new array.
                DoStart();
            }
        }

        private void BtnObterFazendaOnline_ItemClick(object sender, ItemClickEventArgs e) {
            ObterFazendas(true);
        }

        private void BtnObterFazendaLocal_ItemClick(object sender, ItemClickEventArgs e) {
            ObterFazendas(false);
        }

        /// <summary>
        /// A double-click acts as OK.
        /// </summary>
        private void grcAmbientes_DoubleClick(object sender, EventArgs e) {
            // The result is ignored, so a failed accept only shows DoAccept's warning.
            DoAccept();
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                // The container holds bdsAmbiente, ppmObterFazenda and barManager1, because they
                // were created with it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Connects every event handler used above. It sorts grvAmbientes and cklSetores ascending,
        /// which is why grcAmbientes_Load maps array indices to row handles. It sets PopupResult to
        /// CloseButton.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bdsAmbiente = new System.Windows.Forms.BindingSource(this.components);
            this.grcAmbientes = new DevExpress.XtraGrid.GridControl();
            this.grvAmbientes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNome = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grcFazendas = new DevExpress.XtraEditors.GroupControl();
            this.cklSetores = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.gbcSetores = new DevExpress.XtraEditors.GroupControl();
            this.ddbObterFazendas = new DevExpress.XtraEditors.DropDownButton();
            this.ppmObterFazenda = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnObterFazendaOnline = new DevExpress.XtraBars.BarButtonItem();
            this.btnObterFazendaLocal = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAmbiente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grcAmbientes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvAmbientes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grcFazendas)).BeginInit();
            this.grcFazendas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cklSetores)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbcSetores)).BeginInit();
            this.gbcSetores.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppmObterFazenda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Location = new System.Drawing.Point(0, 478);
            this.buttonsPanel.Size = new System.Drawing.Size(926, 39);
            // 
            // bdsAmbiente
            // 
            this.bdsAmbiente.DataSource = typeof(Selsato.Analise.Ambiente);
            this.bdsAmbiente.PositionChanged += new System.EventHandler(this.bdsAmbiente_PositionChanged);
            // 
            // grcAmbientes
            // 
            this.grcAmbientes.DataSource = this.bdsAmbiente;
            this.grcAmbientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grcAmbientes.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grcAmbientes.Location = new System.Drawing.Point(2, 28);
            this.grcAmbientes.MainView = this.grvAmbientes;
            this.grcAmbientes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grcAmbientes.Name = "grcAmbientes";
            this.grcAmbientes.Size = new System.Drawing.Size(433, 331);
            this.grcAmbientes.TabIndex = 3;
            this.grcAmbientes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvAmbientes});
            this.grcAmbientes.Load += new System.EventHandler(this.grcAmbientes_Load);
            this.grcAmbientes.DoubleClick += new System.EventHandler(this.grcAmbientes_DoubleClick);
            // 
            // grvAmbientes
            // 
            this.grvAmbientes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNome});
            this.grvAmbientes.DetailHeight = 431;
            this.grvAmbientes.GridControl = this.grcAmbientes;
            this.grvAmbientes.Name = "grvAmbientes";
            this.grvAmbientes.OptionsFilter.AllowAutoFilterConditionChange = DevExpress.Utils.DefaultBoolean.False;
            this.grvAmbientes.OptionsFilter.ColumnFilterPopupMode = DevExpress.XtraGrid.Columns.ColumnFilterPopupMode.CheckedList;
            this.grvAmbientes.OptionsFilter.DefaultFilterEditorView = DevExpress.XtraEditors.FilterEditorViewMode.Standard;
            this.grvAmbientes.OptionsView.ShowAutoFilterRow = true;
            this.grvAmbientes.OptionsView.ShowGroupPanel = false;
            this.grvAmbientes.OptionsView.ShowGroupPanelColumnsAsSingleRow = true;
            this.grvAmbientes.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colNome, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colNome
            // 
            this.colNome.FieldName = "Nome";
            this.colNome.MinWidth = 23;
            this.colNome.Name = "colNome";
            this.colNome.OptionsColumn.ShowCaption = false;
            this.colNome.Visible = true;
            this.colNome.VisibleIndex = 0;
            this.colNome.Width = 87;
            // 
            // grcFazendas
            // 
            this.grcFazendas.Controls.Add(this.grcAmbientes);
            this.grcFazendas.Location = new System.Drawing.Point(22, 39);
            this.grcFazendas.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grcFazendas.Name = "grcFazendas";
            this.grcFazendas.Size = new System.Drawing.Size(437, 361);
            this.grcFazendas.TabIndex = 4;
            this.grcFazendas.Text = "Selecione uma fazenda";
            // 
            // cklSetores
            // 
            this.cklSetores.CheckOnClick = true;
            this.cklSetores.Cursor = System.Windows.Forms.Cursors.Default;
            this.cklSetores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cklSetores.IncrementalSearch = true;
            this.cklSetores.Location = new System.Drawing.Point(2, 28);
            this.cklSetores.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cklSetores.Name = "cklSetores";
            this.cklSetores.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.cklSetores.Size = new System.Drawing.Size(412, 331);
            this.cklSetores.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.cklSetores.TabIndex = 4;
            this.cklSetores.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.cklSetores_ItemCheck);
            // 
            // gbcSetores
            // 
            this.gbcSetores.Controls.Add(this.cklSetores);
            this.gbcSetores.Location = new System.Drawing.Point(482, 39);
            this.gbcSetores.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbcSetores.Name = "gbcSetores";
            this.gbcSetores.Size = new System.Drawing.Size(416, 361);
            this.gbcSetores.TabIndex = 5;
            this.gbcSetores.Text = "Selecione um ou mais setores";
            // 
            // ddbObterFazendas
            // 
            this.ddbObterFazendas.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.ShowFocusRectangle;
            this.ddbObterFazendas.DropDownControl = this.ppmObterFazenda;
            this.ddbObterFazendas.Location = new System.Drawing.Point(24, 406);
            this.ddbObterFazendas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ddbObterFazendas.Name = "ddbObterFazendas";
            this.ddbObterFazendas.Size = new System.Drawing.Size(138, 28);
            this.ddbObterFazendas.TabIndex = 8;
            this.ddbObterFazendas.Text = "Obter fazendas";
            // 
            // ppmObterFazenda
            // 
            this.ppmObterFazenda.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnObterFazendaOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnObterFazendaLocal)});
            this.ppmObterFazenda.Manager = this.barManager1;
            this.ppmObterFazenda.Name = "ppmObterFazenda";
            // 
            // btnObterFazendaOnline
            // 
            this.btnObterFazendaOnline.Caption = "Online";
            this.btnObterFazendaOnline.Id = 0;
            this.btnObterFazendaOnline.Name = "btnObterFazendaOnline";
            this.btnObterFazendaOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnObterFazendaOnline_ItemClick);
            // 
            // btnObterFazendaLocal
            // 
            this.btnObterFazendaLocal.Caption = "Local";
            this.btnObterFazendaLocal.Id = 1;
            this.btnObterFazendaLocal.Name = "btnObterFazendaLocal";
            this.btnObterFazendaLocal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnObterFazendaLocal_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnObterFazendaOnline,
            this.btnObterFazendaLocal});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new System.Drawing.Size(926, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 517);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new System.Drawing.Size(926, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 517);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(926, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 517);
            // 
            // Seleciona
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ddbObterFazendas);
            this.Controls.Add(this.gbcSetores);
            this.Controls.Add(this.grcFazendas);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "Seleciona";
            this.PopupResult = Galrovik.UI.MVC.PopupResult.CloseButton;
            this.Size = new System.Drawing.Size(926, 517);
            this.Title = "Selecione um ambiente";
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.grcFazendas, 0);
            this.Controls.SetChildIndex(this.gbcSetores, 0);
            this.Controls.SetChildIndex(this.buttonsPanel, 0);
            this.Controls.SetChildIndex(this.ddbObterFazendas, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAmbiente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grcAmbientes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvAmbientes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grcFazendas)).EndInit();
            this.grcFazendas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cklSetores)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbcSetores)).EndInit();
            this.gbcSetores.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ppmObterFazenda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
