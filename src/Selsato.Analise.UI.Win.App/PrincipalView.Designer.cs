namespace Selsato.Analise.Views
{
    partial class PrincipalView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrincipalView));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            this.bdsAmbiente = new System.Windows.Forms.BindingSource(this.components);
            this.tmUpdate = new System.Windows.Forms.Timer(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.lblRefreshStatus = new DevExpress.XtraBars.BarStaticItem();
            this.btnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.cbbSetores = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.navBtnSelecionaAmbiente = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnEngineStatusBottom = new DevExpress.XtraBars.BarButtonItem();
            this.skinBarSubItem1 = new DevExpress.XtraBars.SkinBarSubItem();
            this.btnStatusServico = new DevExpress.XtraBars.BarSubItem();
            this.btnAcaoServico = new DevExpress.XtraBars.BarButtonItem();
            this.btnSairServico = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.lblDataValidade = new DevExpress.XtraBars.BarStaticItem();
            this.mnAjuda = new DevExpress.XtraBars.BarButtonItem();
            this.ppmAjuda = new DevExpress.XtraBars.PopupMenu(this.components);
            this.mnManual = new DevExpress.XtraBars.BarButtonItem();
            this.mnVideoAulas = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            ((System.ComponentModel.ISupportInitialize)(this.navigationFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainNavPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAmbiente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetores.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppmAjuda)).BeginInit();
            this.SuspendLayout();
            // 
            // navigationFrame
            // 
            this.navigationFrame.Location = new System.Drawing.Point(0, 106);
            this.navigationFrame.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.navigationFrame.Size = new System.Drawing.Size(1241, 596);
            this.navigationFrame.TransitionAnimationProperties.FrameInterval = 1000;
            this.navigationFrame.TransitionType = DevExpress.Utils.Animation.Transitions.Cover;
            // 
            // mainNavPanel
            // 
            this.mainNavPanel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.mainNavPanel.Size = new System.Drawing.Size(1241, 62);
            // 
            // bdsAmbiente
            // 
            this.bdsAmbiente.DataSource = typeof(Selsato.Analise.Ambiente);
            // 
            // tmUpdate
            // 
            this.tmUpdate.Interval = 5000;
            this.tmUpdate.Tick += new System.EventHandler(this.tmUpdate_Tick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 62);
            this.barDockControlTop.Manager = null;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlTop.Size = new System.Drawing.Size(1241, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 702);
            this.barDockControlBottom.Manager = null;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlBottom.Size = new System.Drawing.Size(1241, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 62);
            this.barDockControlLeft.Manager = null;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 640);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1241, 62);
            this.barDockControlRight.Manager = null;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 640);
            // 
            // lblRefreshStatus
            // 
            this.lblRefreshStatus.Caption = "Pendente de atualização";
            this.lblRefreshStatus.Id = 3;
            this.lblRefreshStatus.Name = "lblRefreshStatus";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Caption = "Atualizar";
            this.btnRefresh.Id = 4;
            this.btnRefresh.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.btnRefresh.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.ImageOptions.Image")));
            this.btnRefresh.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRefresh.ImageOptions.LargeImage")));
            this.btnRefresh.Name = "btnRefresh";
            toolTipTitleItem1.Text = "Atualizar os dados";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnRefresh.SuperTip = superToolTip1;
            this.btnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefresh_ItemClick);
            // 
            // cbbSetores
            // 
            this.cbbSetores.Location = new System.Drawing.Point(83, 11);
            this.cbbSetores.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbbSetores.Name = "cbbSetores";
            this.cbbSetores.Properties.AllowFocused = false;
            this.cbbSetores.Properties.AllowMultiSelect = true;
            this.cbbSetores.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cbbSetores.Properties.Appearance.Options.UseBackColor = true;
            this.cbbSetores.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbSetores.Properties.EditValueType = DevExpress.XtraEditors.Repository.EditValueTypeCollection.List;
            this.cbbSetores.Properties.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnInputsCloseUp);
            this.cbbSetores.Size = new System.Drawing.Size(301, 22);
            this.cbbSetores.TabIndex = 5;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.cbbSetores);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 62);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1241, 44);
            this.panelControl1.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "SETORES:";
            // 
            // navBtnSelecionaAmbiente
            // 
            this.navBtnSelecionaAmbiente.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.navBtnSelecionaAmbiente.Caption = "Selecione um ambiente";
            this.navBtnSelecionaAmbiente.ImageOptions.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.navBtnSelecionaAmbiente.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("navBtnSelecionaAmbiente.ImageOptions.Image")));
            this.navBtnSelecionaAmbiente.Name = "navBtnSelecionaAmbiente";
            this.navBtnSelecionaAmbiente.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.navBtnSelecionaAmbiente_ElementClick);
            // 
            // btnEngineStatusBottom
            // 
            this.btnEngineStatusBottom.Caption = "ST";
            this.btnEngineStatusBottom.Id = 6;
            this.btnEngineStatusBottom.ItemAppearance.Normal.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btnEngineStatusBottom.ItemAppearance.Normal.Options.UseBackColor = true;
            this.btnEngineStatusBottom.Name = "btnEngineStatusBottom";
            // 
            // skinBarSubItem1
            // 
            this.skinBarSubItem1.Caption = "skinBarSubItem1";
            this.skinBarSubItem1.Id = 7;
            this.skinBarSubItem1.Name = "skinBarSubItem1";
            // 
            // btnStatusServico
            // 
            this.btnStatusServico.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnStatusServico.Caption = "barSubItem1";
            this.btnStatusServico.Id = 7;
            this.btnStatusServico.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAcaoServico),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSairServico)});
            this.btnStatusServico.Name = "btnStatusServico";
            // 
            // btnAcaoServico
            // 
            this.btnAcaoServico.Caption = "barButtonItem1";
            this.btnAcaoServico.Id = 8;
            this.btnAcaoServico.Name = "btnAcaoServico";
            // 
            // btnSairServico
            // 
            this.btnSairServico.Caption = "Encerrar do serviço";
            this.btnSairServico.Id = 7;
            this.btnSairServico.Name = "btnSairServico";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "barStaticItem1";
            this.barStaticItem1.Id = 7;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // lblDataValidade
            // 
            this.lblDataValidade.Caption = "DataValidade";
            this.lblDataValidade.Id = 7;
            this.lblDataValidade.Name = "lblDataValidade";
            // 
            // mnAjuda
            // 
            this.mnAjuda.ActAsDropDown = true;
            this.mnAjuda.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.mnAjuda.Caption = "Ajuda";
            this.mnAjuda.DropDownControl = this.ppmAjuda;
            this.mnAjuda.Id = 8;
            this.mnAjuda.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mnAjuda.ImageOptions.Image")));
            this.mnAjuda.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mnAjuda.ImageOptions.LargeImage")));
            this.mnAjuda.Name = "mnAjuda";
            // 
            // ppmAjuda
            // 
            this.ppmAjuda.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnManual),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnVideoAulas)});
            this.ppmAjuda.Manager = this.barManager;
            this.ppmAjuda.Name = "ppmAjuda";
            // 
            // mnManual
            // 
            this.mnManual.Caption = "Manual";
            this.mnManual.Id = 10;
            this.mnManual.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mnManual.ImageOptions.Image")));
            this.mnManual.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mnManual.ImageOptions.LargeImage")));
            this.mnManual.Name = "mnManual";
            this.mnManual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MnManual_ItemClick);
            // 
            // mnVideoAulas
            // 
            this.mnVideoAulas.Caption = "Videoaulas";
            this.mnVideoAulas.Id = 11;
            this.mnVideoAulas.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mnVideoAulas.ImageOptions.Image")));
            this.mnVideoAulas.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("mnVideoAulas.ImageOptions.LargeImage")));
            this.mnVideoAulas.Name = "mnVideoAulas";
            this.mnVideoAulas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MnVideoAulas_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Manual";
            this.barSubItem1.Id = 9;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // PrincipalView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.ClientSize = new System.Drawing.Size(1241, 729);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "PrincipalView";
            this.Text = "Selsato Analises";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.mainNavPanel, 0);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.navigationFrame, 0);
            ((System.ComponentModel.ISupportInitialize)(this.navigationFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainNavPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAmbiente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetores.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppmAjuda)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingSource bdsAmbiente;
        private System.Windows.Forms.Timer tmUpdate;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem lblRefreshStatus;
        private DevExpress.XtraBars.BarButtonItem btnRefresh;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbbSetores;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraBars.Navigation.NavButton navBtnSelecionaAmbiente;
        private DevExpress.XtraBars.BarButtonItem btnEngineStatusBottom;
        private DevExpress.XtraBars.SkinBarSubItem skinBarSubItem1;
        private DevExpress.XtraBars.BarSubItem btnStatusServico;
        private DevExpress.XtraBars.BarButtonItem btnAcaoServico;
        private DevExpress.XtraBars.BarButtonItem btnSairServico;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem lblDataValidade;
        private DevExpress.XtraBars.BarButtonItem mnAjuda;
        private DevExpress.XtraBars.PopupMenu ppmAjuda;
        private DevExpress.XtraBars.BarButtonItem mnManual;
        private DevExpress.XtraBars.BarButtonItem mnVideoAulas;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private System.Windows.Forms.Label label2;
    }
}
