namespace Selsato.Analise.Views.PainelDinamicoMatrizes
{
    partial class Show
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.ToolTipFreePosition toolTipFreePosition1 = new DevExpress.XtraCharts.ToolTipFreePosition();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Show));
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnZoomOut = new DevExpress.XtraEditors.SimpleButton();
            this.btnZoomIn = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.trackBarControlRodape = new System.Windows.Forms.TrackBar();
            this.chtMatrizes = new DevExpress.XtraCharts.ChartControl();
            this.spcLeft = new System.Windows.Forms.SplitContainer();
            this.grbLegenda = new DevExpress.XtraEditors.GroupControl();
            this.grdLegendas = new DevExpress.XtraGrid.GridControl();
            this.grvLegendas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colShowSeries = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnLinkTextoLegenda = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.ckbTodasSeries = new DevExpress.XtraEditors.CheckEdit();
            this.grbMatrizSelecionada = new DevExpress.XtraEditors.GroupControl();
            this.detalhe = new Detalhe();
            this.lblSelecioneMatriz = new DevExpress.XtraEditors.LabelControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.ppmZoomIn = new DevExpress.XtraBars.BarButtonItem();
            this.ppmZoomOut = new DevExpress.XtraBars.BarButtonItem();
            this.ppmZoomReset = new DevExpress.XtraBars.BarButtonItem();
            this.ppmTrackBarSeriesMark = new DevExpress.XtraBars.BarEditItem();
            this.tkbSeriesMark = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.matrizBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.printingSystem = new DevExpress.XtraPrinting.PrintingSystem(this.components);
            this.printableComponentLink1 = new DevExpress.XtraPrinting.PrintableComponentLink(this.components);
            this.printableComponentLink2 = new DevExpress.XtraPrinting.PrintableComponentLink(this.components);
            this.compositeLink1 = new DevExpress.XtraPrintingLinks.CompositeLink(this.components);
            this.btnNovaMeta = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnExcluirMeta = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnSalvar = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnSalvarFechar = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnCancelar = new DevExpress.XtraBars.Navigation.NavButton();
            this.toolBar = new DevExpress.XtraBars.Navigation.TileNavPane();
            this.btnImprimir = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton2 = new DevExpress.XtraBars.Navigation.NavButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRodape)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtMatrizes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcLeft)).BeginInit();
            this.spcLeft.Panel1.SuspendLayout();
            this.spcLeft.Panel2.SuspendLayout();
            this.spcLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbLegenda)).BeginInit();
            this.grbLegenda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLegendas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvLegendas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLinkTextoLegenda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckbTodasSeries.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbMatrizSelecionada)).BeginInit();
            this.grbMatrizSelecionada.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbSeriesMark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.matrizBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl.Location = new System.Drawing.Point(0, 49);
            this.splitContainerControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainerControl.Panel1.ShowCaption = true;
            this.splitContainerControl.Panel1.Text = "Panel1";
            this.splitContainerControl.Panel2.Controls.Add(this.spcLeft);
            this.splitContainerControl.Panel2.ShowCaption = true;
            this.splitContainerControl.Panel2.Text = "Legebdas";
            this.splitContainerControl.ShowCaption = true;
            this.splitContainerControl.Size = new System.Drawing.Size(1372, 781);
            this.splitContainerControl.SplitterPosition = 538;
            this.splitContainerControl.TabIndex = 10;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chtMatrizes, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(822, 781);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.labelControl1);
            this.flowLayoutPanel1.Controls.Add(this.btnZoomOut);
            this.flowLayoutPanel1.Controls.Add(this.btnZoomIn);
            this.flowLayoutPanel1.Controls.Add(this.labelControl2);
            this.flowLayoutPanel1.Controls.Add(this.trackBarControlRodape);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(465, 705);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(354, 73);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(37, 16);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Zoom:";
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Location = new System.Drawing.Point(46, 3);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(20, 20);
            this.btnZoomOut.TabIndex = 0;
            this.btnZoomOut.Text = "-";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Location = new System.Drawing.Point(72, 3);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(20, 20);
            this.btnZoomIn.TabIndex = 1;
            this.btnZoomIn.Text = "+";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(98, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(101, 16);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Tam. dos pontos:";
            // 
            // trackBarControlRodape
            // 
            this.trackBarControlRodape.Location = new System.Drawing.Point(205, 3);
            this.trackBarControlRodape.Maximum = 30;
            this.trackBarControlRodape.Minimum = 5;
            this.trackBarControlRodape.Name = "trackBarControlRodape";
            this.trackBarControlRodape.Size = new System.Drawing.Size(104, 56);
            this.trackBarControlRodape.TabIndex = 3;
            this.trackBarControlRodape.Value = 15;
            this.trackBarControlRodape.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // chtMatrizes
            // 
            this.chtMatrizes.BorderOptions.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chtMatrizes.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            this.chtMatrizes.CrosshairOptions.ShowArgumentLine = false;
            this.chtMatrizes.CrosshairOptions.ShowValueLabels = true;
            this.chtMatrizes.CrosshairOptions.ShowValueLine = true;
            this.chtMatrizes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chtMatrizes.Legend.MarkerSize = new System.Drawing.Size(25, 25);
            this.chtMatrizes.Legend.Name = "Default Legend";
            this.chtMatrizes.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            this.chtMatrizes.Location = new System.Drawing.Point(3, 4);
            this.chtMatrizes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chtMatrizes.Name = "chtMatrizes";
            this.barManager.SetPopupContextMenu(this.chtMatrizes, this.popupMenu);
            this.chtMatrizes.SelectionMode = DevExpress.XtraCharts.ElementSelectionMode.Single;
            this.chtMatrizes.SeriesSelectionMode = DevExpress.XtraCharts.SeriesSelectionMode.Point;
            this.chtMatrizes.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.chtMatrizes.SeriesTemplate.ToolTipPointPattern = "{S}";
            this.chtMatrizes.Size = new System.Drawing.Size(816, 694);
            this.chtMatrizes.TabIndex = 1;
            this.chtMatrizes.TabStop = false;
            this.chtMatrizes.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.True;
            this.chtMatrizes.ToolTipOptions.ShowForSeries = true;
            this.chtMatrizes.ToolTipOptions.ToolTipPosition = toolTipFreePosition1;
            this.chtMatrizes.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.chtMatrizes_ObjectHotTracked);
            this.chtMatrizes.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(this.chtMatrizes_CustomDrawSeriesPoint);
            this.chtMatrizes.QueryCursor += new DevExpress.XtraCharts.QueryCursorEventHandler(this.chtMatrizes_QueryCursor);
            this.chtMatrizes.MouseHover += new System.EventHandler(this.chtMatrizes_MouseHover);
            this.chtMatrizes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chtMatrizes_MouseMove);
            this.chtMatrizes.Move += new System.EventHandler(this.chtMatrizes_Move);
            // 
            // spcLeft
            // 
            this.spcLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcLeft.Location = new System.Drawing.Point(0, 0);
            this.spcLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spcLeft.Name = "spcLeft";
            this.spcLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.spcLeft.Panel1.Controls.Add(this.grbLegenda);
            this.spcLeft.Panel2.Controls.Add(this.grbMatrizSelecionada);
            this.spcLeft.Size = new System.Drawing.Size(538, 781);
            this.spcLeft.SplitterDistance = 388;
            this.spcLeft.SplitterWidth = 5;
            this.spcLeft.TabIndex = 13;
            // 
            // grbLegenda
            // 
            this.grbLegenda.Controls.Add(this.grdLegendas);
            this.grbLegenda.Controls.Add(this.ckbTodasSeries);
            this.grbLegenda.CustomHeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.grbLegenda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbLegenda.Location = new System.Drawing.Point(0, 0);
            this.grbLegenda.Margin = new System.Windows.Forms.Padding(3, 12, 3, 4);
            this.grbLegenda.Name = "grbLegenda";
            this.grbLegenda.Size = new System.Drawing.Size(538, 388);
            this.grbLegenda.TabIndex = 12;
            this.grbLegenda.Text = "Legenda";
            // 
            // grdLegendas
            // 
            this.grdLegendas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLegendas.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdLegendas.Location = new System.Drawing.Point(2, 28);
            this.grdLegendas.MainView = this.grvLegendas;
            this.grdLegendas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdLegendas.Name = "grdLegendas";
            this.grdLegendas.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit2,
            this.btnLinkTextoLegenda});
            this.grdLegendas.ShowOnlyPredefinedDetails = true;
            this.grdLegendas.Size = new System.Drawing.Size(534, 358);
            this.grdLegendas.TabIndex = 9;
            this.grdLegendas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvLegendas});
            // 
            // grvLegendas
            // 
            this.grvLegendas.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grvLegendas.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colShowSeries,
            this.gridColumn2,
            this.gridColumn1});
            this.grvLegendas.DetailHeight = 431;
            this.grvLegendas.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.grvLegendas.GridControl = this.grdLegendas;
            this.grvLegendas.Name = "grvLegendas";
            this.grvLegendas.OptionsPrint.PrintHeader = false;
            this.grvLegendas.OptionsPrint.PrintPreview = true;
            this.grvLegendas.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvLegendas.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.grvLegendas.OptionsView.ShowColumnHeaders = false;
            this.grvLegendas.OptionsView.ShowGroupPanel = false;
            this.grvLegendas.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvLegendas.OptionsView.ShowIndicator = false;
            this.grvLegendas.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colShowSeries
            // 
            this.colShowSeries.FieldName = "Visible";
            this.colShowSeries.MinWidth = 23;
            this.colShowSeries.Name = "colShowSeries";
            this.colShowSeries.OptionsColumn.AllowSize = false;
            this.colShowSeries.OptionsColumn.FixedWidth = true;
            this.colShowSeries.Visible = true;
            this.colShowSeries.VisibleIndex = 2;
            this.colShowSeries.Width = 35;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Image";
            this.gridColumn2.ColumnEdit = this.repositoryItemPictureEdit2;
            this.gridColumn2.FieldName = "gridColumn2";
            this.gridColumn2.MinWidth = 23;
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.FixedWidth = true;
            this.gridColumn2.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn2.Width = 41;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            this.repositoryItemPictureEdit2.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn1.AppearanceCell.Options.UseFont = true;
            this.gridColumn1.Caption = "Series Name";
            this.gridColumn1.ColumnEdit = this.btnLinkTextoLegenda;
            this.gridColumn1.FieldName = "LegendText";
            this.gridColumn1.MinWidth = 23;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 517;
            // 
            // btnLinkTextoLegenda
            // 
            this.btnLinkTextoLegenda.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.btnLinkTextoLegenda.Appearance.Options.UseForeColor = true;
            this.btnLinkTextoLegenda.AutoHeight = false;
            this.btnLinkTextoLegenda.Name = "btnLinkTextoLegenda";
            // 
            // ckbTodasSeries
            // 
            this.ckbTodasSeries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbTodasSeries.Location = new System.Drawing.Point(510, 1);
            this.ckbTodasSeries.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ckbTodasSeries.Name = "ckbTodasSeries";
            this.ckbTodasSeries.Properties.Caption = "";
            this.ckbTodasSeries.Size = new System.Drawing.Size(21, 24);
            this.ckbTodasSeries.TabIndex = 0;
            this.ckbTodasSeries.ToolTip = "Seleciona tudo";
            // 
            // grbMatrizSelecionada
            // 
            this.grbMatrizSelecionada.Controls.Add(this.detalhe);
            this.grbMatrizSelecionada.Controls.Add(this.lblSelecioneMatriz);
            this.grbMatrizSelecionada.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbMatrizSelecionada.Location = new System.Drawing.Point(0, 0);
            this.grbMatrizSelecionada.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grbMatrizSelecionada.Name = "grbMatrizSelecionada";
            this.grbMatrizSelecionada.Size = new System.Drawing.Size(538, 388);
            this.grbMatrizSelecionada.TabIndex = 13;
            this.grbMatrizSelecionada.Text = "Matriz";
            // 
            // detalhe
            // 
            this.detalhe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detalhe.Location = new System.Drawing.Point(2, 56);
            this.detalhe.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.detalhe.Name = "detalhe";
            this.detalhe.Size = new System.Drawing.Size(534, 330);
            this.detalhe.TabIndex = 0;
            this.detalhe.Title = null;
            // 
            // lblSelecioneMatriz
            // 
            this.lblSelecioneMatriz.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblSelecioneMatriz.Appearance.Options.UseForeColor = true;
            this.lblSelecioneMatriz.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSelecioneMatriz.Location = new System.Drawing.Point(2, 28);
            this.lblSelecioneMatriz.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblSelecioneMatriz.Name = "lblSelecioneMatriz";
            this.lblSelecioneMatriz.Padding = new System.Windows.Forms.Padding(6);
            this.lblSelecioneMatriz.Size = new System.Drawing.Size(436, 28);
            this.lblSelecioneMatriz.TabIndex = 12;
            this.lblSelecioneMatriz.Text = "Clique em um ponto do gráfico para ver mais informações sobre a matriz.";
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ppmZoomIn,
            this.ppmZoomOut,
            this.ppmZoomReset,
            this.barCheckItem1,
            this.ppmTrackBarSeriesMark});
            this.barManager.MaxItemId = 9;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tkbSeriesMark});
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ppmZoomIn),
            new DevExpress.XtraBars.LinkPersistInfo(this.ppmZoomOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.ppmZoomReset),
            new DevExpress.XtraBars.LinkPersistInfo(this.ppmTrackBarSeriesMark)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // ppmZoomIn
            // 
            this.ppmZoomIn.Caption = "Zoom +";
            this.ppmZoomIn.Id = 0;
            this.ppmZoomIn.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Oemplus));
            this.ppmZoomIn.Name = "ppmZoomIn";
            this.ppmZoomIn.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem1.Text = "Zoom +";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Incrementa o Zoom";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.ppmZoomIn.SuperTip = superToolTip1;
            this.ppmZoomIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PpmZoomIn_ItemClick);
            // 
            // ppmZoomOut
            // 
            this.ppmZoomOut.Caption = "Zoom -";
            this.ppmZoomOut.Id = 1;
            this.ppmZoomOut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemMinus));
            this.ppmZoomOut.Name = "ppmZoomOut";
            this.ppmZoomOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PpmZoomOut_ItemClick);
            // 
            // ppmZoomReset
            // 
            this.ppmZoomReset.Caption = "Sem zoom";
            this.ppmZoomReset.Id = 2;
            this.ppmZoomReset.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D0));
            this.ppmZoomReset.Name = "ppmZoomReset";
            this.ppmZoomReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PpmZoomReset_ItemClick);
            // 
            // ppmTrackBarSeriesMark
            // 
            this.ppmTrackBarSeriesMark.Caption = "Tamanho dos pontos";
            this.ppmTrackBarSeriesMark.Edit = this.tkbSeriesMark;
            this.ppmTrackBarSeriesMark.Id = 8;
            this.ppmTrackBarSeriesMark.Name = "ppmTrackBarSeriesMark";
            // 
            // tkbSeriesMark
            // 
            this.tkbSeriesMark.LabelAppearance.Options.UseTextOptions = true;
            this.tkbSeriesMark.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tkbSeriesMark.Name = "tkbSeriesMark";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new System.Drawing.Size(1372, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 830);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new System.Drawing.Size(1372, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 830);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1372, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 830);
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "Todas legendas";
            this.barCheckItem1.Id = 3;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // matrizBindingSource
            // 
            this.matrizBindingSource.DataSource = typeof(Selsato.Analise.Matriz);
            // 
            // printingSystem
            // 
            this.printingSystem.ExportOptions.PrintPreview.ActionAfterExport = DevExpress.XtraPrinting.ActionAfterExport.Open;
            this.printingSystem.Links.AddRange(new object[] {
            this.printableComponentLink1,
            this.printableComponentLink2,
            this.compositeLink1});
            // 
            // printableComponentLink1
            // 
            this.printableComponentLink1.Component = this.chtMatrizes;
            this.printableComponentLink1.Landscape = true;
            this.printableComponentLink1.Margins = new System.Drawing.Printing.Margins(5, 5, 26, 5);
            this.printableComponentLink1.MinMargins = new System.Drawing.Printing.Margins(1, 1, 1, 1);
            this.printableComponentLink1.PageHeaderFooter = new DevExpress.XtraPrinting.PageHeaderFooter(new DevExpress.XtraPrinting.PageHeaderArea(new string[] {
                "",
                "Painel dinâmico",
                ""}, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), DevExpress.XtraPrinting.BrickAlignment.Near), null);
            this.printableComponentLink1.PrintingSystemBase = this.printingSystem;
            // 
            // printableComponentLink2
            // 
            this.printableComponentLink2.Component = this.grdLegendas;
            this.printableComponentLink2.Landscape = true;
            this.printableComponentLink2.Margins = new System.Drawing.Printing.Margins(20, 5, 20, 5);
            this.printableComponentLink2.MinMargins = new System.Drawing.Printing.Margins(20, 1, 20, 1);
            this.printableComponentLink2.PrintingSystemBase = this.printingSystem;
            // 
            // compositeLink1
            // 
            this.compositeLink1.Landscape = true;
            this.compositeLink1.Links.AddRange(new object[] {
            this.printableComponentLink1,
            this.printableComponentLink2});
            this.compositeLink1.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.compositeLink1.MinMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.compositeLink1.PrintingSystemBase = this.printingSystem;
            this.compositeLink1.RtfReportHeader = resources.GetString("compositeLink1.RtfReportHeader");
            // 
            // btnNovaMeta
            // 
            this.btnNovaMeta.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.btnNovaMeta.Caption = "Nova meta";
            this.btnNovaMeta.Name = "btnNovaMeta";
            // 
            // btnExcluirMeta
            // 
            this.btnExcluirMeta.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.btnExcluirMeta.Caption = "Remover meta";
            this.btnExcluirMeta.Name = "btnExcluirMeta";
            // 
            // btnSalvar
            // 
            this.btnSalvar.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.btnSalvar.Caption = "Salvar";
            this.btnSalvar.Name = "btnSalvar";
            // 
            // btnSalvarFechar
            // 
            this.btnSalvarFechar.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.btnSalvarFechar.Caption = "Salvar & Fechar";
            this.btnSalvarFechar.Name = "btnSalvarFechar";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.btnCancelar.Caption = "Cancelar";
            this.btnCancelar.Name = "btnCancelar";
            // 
            // toolBar
            // 
            this.toolBar.Buttons.Add(this.btnImprimir);
            this.toolBar.Buttons.Add(this.navButton2);
            this.toolBar.DefaultCategory.Name = "tileNavCategory1";
            this.toolBar.DefaultCategory.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(1372, 49);
            this.toolBar.TabIndex = 15;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.btnImprimir.Caption = "Imprimir";
            this.btnImprimir.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnImprimir.ImageOptions.SvgImage")));
            this.btnImprimir.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.BtnImprimir_ElementClick);
            // 
            // navButton2
            // 
            this.navButton2.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.navButton2.Caption = null;
            this.navButton2.Enabled = false;
            this.navButton2.Name = "navButton2";
            // 
            // Show
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "Show";
            this.Size = new System.Drawing.Size(1372, 830);
            this.Title = "Painel dinâmico de matrizes";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRodape)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtMatrizes)).EndInit();
            this.spcLeft.Panel1.ResumeLayout(false);
            this.spcLeft.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcLeft)).EndInit();
            this.spcLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbLegenda)).EndInit();
            this.grbLegenda.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLegendas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvLegendas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLinkTextoLegenda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckbTodasSeries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbMatrizSelecionada)).EndInit();
            this.grbMatrizSelecionada.ResumeLayout(false);
            this.grbMatrizSelecionada.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbSeriesMark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.matrizBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraCharts.ChartControl chtMatrizes;
        private System.Windows.Forms.BindingSource matrizBindingSource;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem ppmZoomIn;
        private DevExpress.XtraBars.BarButtonItem ppmZoomOut;
        private DevExpress.XtraBars.BarButtonItem ppmZoomReset;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarEditItem ppmTrackBarSeriesMark;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar tkbSeriesMark;
        private System.Windows.Forms.SplitContainer spcLeft;
        private DevExpress.XtraEditors.GroupControl grbLegenda;
        private DevExpress.XtraGrid.GridControl grdLegendas;
        private DevExpress.XtraGrid.Views.Grid.GridView grvLegendas;
        private DevExpress.XtraGrid.Columns.GridColumn colShowSeries;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit btnLinkTextoLegenda;
        private DevExpress.XtraEditors.CheckEdit ckbTodasSeries;
        private DevExpress.XtraEditors.GroupControl grbMatrizSelecionada;
        private Detalhe detalhe;
        private DevExpress.XtraEditors.LabelControl lblSelecioneMatriz;
        private DevExpress.XtraPrinting.PrintingSystem printingSystem;
        private DevExpress.XtraPrinting.PrintableComponentLink printableComponentLink1;
        private DevExpress.XtraPrinting.PrintableComponentLink printableComponentLink2;
        private DevExpress.XtraPrintingLinks.CompositeLink compositeLink1;
        private DevExpress.XtraBars.Navigation.NavButton btnNovaMeta;
        private DevExpress.XtraBars.Navigation.NavButton btnExcluirMeta;
        private DevExpress.XtraBars.Navigation.NavButton btnSalvar;
        private DevExpress.XtraBars.Navigation.NavButton btnSalvarFechar;
        private DevExpress.XtraBars.Navigation.NavButton btnCancelar;
        protected DevExpress.XtraBars.Navigation.TileNavPane toolBar;
        private DevExpress.XtraBars.Navigation.NavButton btnImprimir;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnZoomOut;
        private DevExpress.XtraEditors.SimpleButton btnZoomIn;
        private System.Windows.Forms.TrackBar trackBarControlRodape;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraBars.Navigation.NavButton navButton2;
    }
}
