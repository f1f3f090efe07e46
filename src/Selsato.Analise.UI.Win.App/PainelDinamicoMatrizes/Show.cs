/*
 * Plots matrices on a point chart with days after calving on the X axis and production in litres
 * on the Y axis, using one series per pair of production situation and reproduction situation or
 * sub-situation. The constructor builds every series once, renders each series' marker into a
 * bitmap from a cloned chart, and binds the legend grid to the chart's own Series collection, so
 * grid rows and chart series are the same objects. On load, a background thread polls the
 * execution service until an execution of the "Dashboard.Matriz" indicator is reported, then sets
 * the controller's matrices as the chart data source; each series keeps only its matching points
 * through its data filters. Selecting a point shows its detail, the legend grid toggles series
 * visibility, and the footer track bar and the popup-menu track bar keep the marker size in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using Galrovik;
using Galrovik.UI.MVC;
using Galrovik.UI.MVC.DVX;
using Selsato.Analise.Extrator;
using DevExpress.XtraBars.Navigation;

using Selsato.Analise.Controller;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MarkerKind = DevExpress.XtraCharts.MarkerKind;

namespace Selsato.Analise.Views.PainelDinamicoMatrizes
{
    public partial class Show : AnaliseView, IShowView
    {
        /// <summary>
        /// Marker size bounds and start value; they match the footer track bar's Minimum 5, Maximum
        /// 30 and Value 15 set in the designer.
        /// </summary>
        const int SMinSerieMarkerSize = 5;
        const int SMaxSerieMarkerSize = 30;
        int serieMarkerSize = 15;

        /// <summary>
        /// Direct cast of the base controller, so a controller of any other type assigned to this
        /// view throws InvalidCastException on first use.
        /// </summary>
        private Controller.PainelDinamicoMatrizesController Controller
        {
            get
            {
                return (Controller.PainelDinamicoMatrizesController)base.Controller;
            }
        }

        /// <summary>
        /// Filled once by CopiaImagensLegendas and keyed by the chart's own Series instances; the
        /// unbound image column reads it by row, so every series shown in the grid needs an entry
        /// or the lookup throws KeyNotFoundException.
        /// </summary>
        Dictionary<Series, Bitmap> legendMarkersTable = new Dictionary<Series, Bitmap>();

        IDetalheView IShowView.Detalhe => detalhe;

        /// <summary>
        /// Point under the mouse, set and cleared by ObjectHotTracked and read by
        /// CustomDrawSeriesPoint to pick marker sizes.
        /// </summary>
        SeriesPoint currentPoint;

        /// <summary>
        /// Marker shape per production situation code; GetFormaPonto indexes it directly, so a code
        /// not listed here makes series creation throw KeyNotFoundException.
        /// </summary>
        static Dictionary<SituacaoMatrizProducao.Codigos, DevExpress.XtraCharts.MarkerKind> SFormaPonto = new Dictionary<SituacaoMatrizProducao.Codigos, DevExpress.XtraCharts.MarkerKind>
        {
            { SituacaoMatrizProducao.Codigos.Seco, DevExpress.XtraCharts.MarkerKind.Circle },
            { SituacaoMatrizProducao.Codigos.Lactacao, DevExpress.XtraCharts.MarkerKind.Square }
        };

        /// <summary>
        /// Series colour per reproduction situation or sub-situation code, indexed directly by
        /// GetCorPonto with the same rule: an unlisted code throws when its series is built.
        /// </summary>
        static Dictionary<SituacaoMatrizReproducaoBase.Codigos, Color> SCorPonto =
            new Dictionary<SituacaoMatrizReproducaoBase.Codigos, Color>
            {
                { SituacaoMatrizReproducaoBase.Codigos.VaziaNormal, ColorTranslator.FromHtml("#FFFF00") },
                { SituacaoMatrizReproducaoBase.Codigos.VaziaAtrasada, ColorTranslator.FromHtml("#D96C00") },
                { SituacaoMatrizReproducaoBase.Codigos.VaziaPEV, ColorTranslator.FromHtml("#FF0000") },
                { SituacaoMatrizReproducaoBase.Codigos.Inseminada, ColorTranslator.FromHtml("#1A6600") },
                { SituacaoMatrizReproducaoBase.Codigos.Implantada, ColorTranslator.FromHtml("#00D936") },
                { SituacaoMatrizReproducaoBase.Codigos.Coberta, ColorTranslator.FromHtml("#64FF8B") },
                { SituacaoMatrizReproducaoBase.Codigos.GestanteUmaConfirmacaoPrenhez, ColorTranslator.FromHtml("#7699FF") },
                { SituacaoMatrizReproducaoBase.Codigos.GestanteMaisUmaConfirmacaoPrenhez, ColorTranslator.FromHtml("#1C54FF") }
            };

        /// <summary>
        /// Order matters: series must exist before their marker images are copied and before the
        /// grid is bound to them, and the grid's image column reads the table CopiaImagensLegendas
        /// fills.
        /// </summary>
        public Show()
        {
            InitializeComponent();

            ConfigureLegendas();

            ConfigurarGrafico();

            CriarSeries();

            ConfigureDiagram();

            CopiaImagensLegendas();

            ConfigureGridLegendas();

            TratarTamanhoPontoSerie();
            
            // Opens the detail of every matrix in the series of the selected legend row; with no
            // row selected, or a series without points, the list is empty and only an info message
            // is shown.
            btnLinkTextoLegenda.Click += (s, e) =>
            {
                if (MatrizesSelecionadas.Any())
                {
                    Controller.ShowDetalheMatriz(MatrizesSelecionadas);

                }
                else
                {
                    Controller.Info("Não existem matrizes para esta seleção.");
                }
            };

        }

        public override TileNavPane GetToolbar()
        {
            return this.toolBar;
        }

        /// <summary>
        /// The chart's built-in legend is hidden; the grid on the left acts as the legend, using
        /// images taken from a clone where the legend is made visible again.
        /// </summary>
        void ConfigureLegendas()
        {

            chtMatrizes.Legend.MarkerMode = LegendMarkerMode.CheckBoxAndMarker;
            chtMatrizes.Legend.MarkerSize = new Size(20, 20);
            chtMatrizes.Legend.Visibility = DefaultBoolean.False;
        }

        /// <summary>
        /// Setting the footer track bar's Value raises its ValueChanged, so trackBar1_ValueChanged
        /// also runs and records the new size in serieMarkerSize; the shared bounds keep that Value
        /// inside the footer bar's 5 to 30 range.
        /// </summary>
        private void TratarTamanhoPontoSerie()
        {
            tkbSeriesMark.Minimum = SMinSerieMarkerSize;
            tkbSeriesMark.Maximum = SMaxSerieMarkerSize;
            ppmTrackBarSeriesMark.EditValue = serieMarkerSize;

            tkbSeriesMark.EditValueChanged += (s, e) =>
            {
                int v = Convert.ToInt32((s as DevExpress.XtraEditors.BaseEdit).EditValue);
                trackBarControlRodape.Value = v;
                foreach (Series serie in chtMatrizes.Series)
                {
                    ((PointSeriesView)serie.View).PointMarkerOptions.Size = v;
                }
            };
        }

        /// <summary>
        /// Shows either the detail control or the hint label, never both.
        /// </summary>
        bool DetalheVisivel
        {
            get { return detalhe.Visible; }
            set
            {
                detalhe.Visible = value;
                lblSelecioneMatriz.Visible = !value;
            }
        }

        /// <summary>
        /// The controller receives the matrix even when it is null, and the panel is hidden in that
        /// case.
        /// </summary>
        void ShowDetalhe(Matriz matriz)
        {
            Controller.ShowDetalhe(matriz);
            DetalheVisivel = matriz != null;
        }


        /// <summary>
        /// Used whenever series visibility changes, so the chart selection and the detail panel are
        /// cleared together.
        /// </summary>
        void LimparSelecao()
        {
            this.chtMatrizes.SelectedItems.Clear();
            ShowDetalhe(null);
        }

        /// <summary>
        /// First selected grid row as a Series; null when nothing is selected.
        /// </summary>
        private Series SerieSelecionada
        {
            get
            {
                if (this.grvLegendas.GetSelectedRows().Any())
                {
                    return this.grvLegendas.GetRow(this.grvLegendas.GetSelectedRows().First()) as Series;

                }
                return null;
            }
        }

        /// <summary>
        /// Lazily projects each point's Tag as Matriz, so it is evaluated again on each enumeration
        /// and yields null for any point whose Tag is not a Matriz.
        /// </summary>
        private IEnumerable<Matriz> MatrizesSelecionadas
        {
            get
            {
                if (SerieSelecionada == null)
                {
                    return new Matriz[] { };
                }
                else
                {
                    return SerieSelecionada.Points.Cast<SeriesPoint>().Select(p => p.Tag as Matriz);
                }
            }
        }

        /// <summary>
        /// Runs on the background thread started by DoRefreshData.
        /// </summary>
        void CarregaDados()
        {
            var ambiente = AnaliseEnvironmentManager.Current.AmbienteCorrente;
            var execucaoService = ApplicationBroker.Current.CreateExecucaoInfoService();

            var indicador = new Analise.Indicador();
            indicador.Codigo = "Dashboard.Matriz";

            // With no execution reported, clears the chart, waits five seconds and calls itself
            // again; for example, three failed polls delay the load by about fifteen seconds.
            if (execucaoService.GetExecucaoEmAndamento(ambiente, indicador) != null)
            {
                this.ExecuteAsync(() =>
                {
                    try
                    {
                        // Materialised into an array before binding, so the chart gets a fixed set
                        // of matrices.
                        var dados = Controller.GetMatrizes().ToArray();

                        chtMatrizes.DataSource = dados;

                        ConfiguraTextoLegendas();

                    }
                    catch (Exception ex)
                    {
                        Controller.PublishException(ex);
                    }
                    finally
                    {
                        // Runs in the finally block through Invoke, so the legend area is resized
                        // on the UI thread even when loading failed.
                        this.Invoke(() =>
                        {
                            ConfiguraAlturaGridLegendas();
                        });
                    }
                });

            }
            else
            {
                chtMatrizes.DataSource = null;

                Thread.Sleep(5000);

                CarregaDados();
            }


        }

        /// <summary>
        /// Shown, the panel loads its cows.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            RefreshData();
        }

        protected override void DoRefreshData()
        {
            base.DoRefreshData();

            // A background thread, so its wait for the data does not keep the program running
            // once its window is closed.
            new Thread(CarregaDados) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Each bound-data change renames every legend entry to the series name plus its point
        /// count, for example "A - B (12)" for a series named "A - B" holding 12 points, and
        /// refreshes the grid so the LegendText column shows it.
        /// </summary>
        void ConfiguraTextoLegendas()
        {
            chtMatrizes.BoundDataChanged += (s, e) =>
            {
                foreach (Series serie in chtMatrizes.Series)
                {
                    serie.LegendText = string.Format("{0} ({1})", serie.Name, serie.Points.Count);
                }
                this.grvLegendas.RefreshData();
            };

        }

        /// <summary>
        /// Grid rows are the chart's Series objects; the Visible field drives the checkbox column,
        /// the unbound column shows the cached marker image, and LegendText feeds the hyperlink
        /// column.
        /// </summary>
        void ConfigureGridLegendas()
        {
            ckbTodasSeries.Checked = true;

            grdLegendas.DataSource = chtMatrizes.Series;

            grvLegendas.CustomUnboundColumnData += (s, row) =>
            {
                if (row.IsGetData && row.Column == gridColumn2)
                {
                    row.Value = legendMarkersTable[(Series)row.Row];
                }
            };

            // Applies the new checkbox value to the series while the cell is still changing, so
            // the chart updates on the click itself rather than when the edit ends.
            grvLegendas.CellValueChanging += (s, ge) =>
            {
                ((Series)grvLegendas.GetRow(ge.RowHandle)).Visible = (bool)ge.Value;
                this.LimparSelecao();
            };

            ckbTodasSeries.Click += (s, e) =>
            {
                // Takes the opposite of the checkbox's current Checked value and gives it to every
                // series, overriding the individual row checkboxes.
                bool v = !((CheckEdit)s).Checked;
                foreach (Series serie in chtMatrizes.Series)
                {
                    serie.Visible = v;
                }
                grvLegendas.RefreshData();
                this.LimparSelecao();
            };

        }

        /// <summary>
        /// Sizes the legend pane to fit all rows plus one: with a row line height of 20, each row
        /// takes 21 pixels, and 16 series give 21 × 17 = 357 pixels; it needs at least one visible
        /// row, since it reads RowsInfo[0].
        /// </summary>
        void ConfiguraAlturaGridLegendas()
        {
            int height = (grvLegendas.GetViewInfo() as GridViewInfo).RowsInfo[0].RowLineHeight + 1;

            this.spcLeft.SplitterDistance = height * (this.chtMatrizes.Series.Count + 1);
        }

        /// <summary>
        /// Works on a disposable clone so the visible chart keeps its hidden legend and padding;
        /// the bitmaps outlive the clone in legendMarkersTable.
        /// </summary>
        private void CopiaImagensLegendas()
        {
            using (var chart = (ChartControl)chtMatrizes.Clone())
            {
                chart.Legend.Visibility = DefaultBoolean.True;
                chart.BorderOptions.Visibility = DefaultBoolean.False;
                chart.Padding.All = 0;
                chart.BackColor = Color.White;
                chart.Legend.Border.Visibility = DefaultBoolean.False;
                chart.Legend.Margins.All = 0;
                chart.Legend.Padding.All = 0;
                chart.Legend.TextVisible = false;
                chart.Legend.BackColor = Color.White;
                chart.Legend.VerticalIndent = 0;

                // Iterates the real series but renders through the clone; GetMarkerImage finds the
                // clone's counterpart by Name.
                foreach (Series serie in chtMatrizes.Series)
                {
                    var bitmap = GetMarkerImage(chart, serie);
                    legendMarkersTable.Add(serie, bitmap);
                }
            }

        }

        /// <summary>
        /// Creates one series per production situation for every reproduction situation, replacing
        /// a situation that has sub-situations by its sub-situations; for example, 2 production
        /// situations and 3 plain reproduction situations plus one with 2 sub-situations give 2 × 5
        /// = 10 series.
        /// </summary>
        void CriarSeries()
        {
            chtMatrizes.Series.Clear();

            foreach (var situacaoProducao in SituacaoMatrizProducao.Situacoes)
            {

                foreach (var situacaoReproducao in SituacaoMatrizReproducaoBase.Situacoes)
                {
                    if (!situacaoReproducao.PossuiSubSituacoes)
                    {
                        CriarSerie(situacaoProducao, situacaoReproducao);
                    }
                    else
                    {
                        foreach (var subSituacaoReproducao in situacaoReproducao.SubSituacoes)
                        {
                            CriarSerie(situacaoProducao, subSituacaoReproducao);
                        }
                    }
                }


            }
        }
        void CriarSerie(SituacaoMatrizProducao sp, SituacaoMatrizReproducaoBase sr)
        {
            var serie = new Series();
            var serieView = new PointSeriesView();
            // New series start at the current marker size so they match the track bars.
            serieView.PointMarkerOptions.Size = serieMarkerSize;
            serie.View = serieView;
            ConfigurarSerie(serie, sp, sr);
            ConfigurarSerieView(serieView, sp, sr);
            chtMatrizes.Series.Add(serie);
        }


        /// <summary>
        /// Zooming works by mouse wheel, keyboard and touch, and scrolling by scroll bars and
        /// keyboard, but dragging with the mouse does not scroll.
        /// </summary>
        void ConfigureDiagram()
        {
            XYDiagram diagram = (XYDiagram)chtMatrizes.Diagram;
            diagram.EnableAxisXZooming = diagram.EnableAxisYZooming = true;
            diagram.EnableAxisXScrolling = diagram.EnableAxisYScrolling = true;
            diagram.ScrollingOptions.UseMouse = false;
            diagram.ScrollingOptions.UseScrollBars = true;
            diagram.ScrollingOptions.UseKeyboard = true;
            diagram.ScrollingOptions.UseMouse = false;
            diagram.ZoomingOptions.UseKeyboard = true;
            diagram.ZoomingOptions.UseKeyboardWithMouse = true;
            diagram.ZoomingOptions.UseMouseWheel = true;
            diagram.ZoomingOptions.UseTouchDevice = true;
            diagram.AxisX.Title.Text = "Dias pós parto";
            diagram.AxisX.Title.Visibility = DefaultBoolean.True;
            diagram.AxisY.Title.Text = "Produção (Litros)";
            diagram.AxisY.Title.Visibility = DefaultBoolean.True;

        }

        void ConfigurarGrafico()
        {

            

            DetalheVisivel = false;
            chtMatrizes.ObjectSelected += (s, e) =>
            {
                // With point selection mode, a clicked point arrives as AdditionalObject; clicking
                // anything else yields null and hides the detail.
                Matriz matriz = ((e.AdditionalObject as SeriesPoint)?.Tag) as Matriz;

                ShowDetalhe(matriz);
            };

        }


        /// <summary>
        /// Throws KeyNotFoundException for a production code missing from SFormaPonto.
        /// </summary>
        public static MarkerKind GetFormaPonto(SituacaoMatrizProducao sp)
        {
            return SFormaPonto[sp.Codigo];
        }

        /// <summary>
        /// Throws KeyNotFoundException for a reproduction code missing from SCorPonto.
        /// </summary>
        public static Color GetCorPonto(SituacaoMatrizReproducaoBase sr)
        {
            return SCorPonto[sr.Codigo];
        }



        static void ConfigurarSerieView(PointSeriesView serieView, SituacaoMatrizProducao sp, SituacaoMatrizReproducaoBase sr)
        {
            serieView.PointMarkerOptions.Kind = GetFormaPonto(sp);
            serieView.Color = GetCorPonto(sr);
        }
        static void ConfigurarSerie(Series serie, SituacaoMatrizProducao sp, SituacaoMatrizReproducaoBase sr)
        {

            // Binds to the NotNull properties of Matriz for argument and value.
            serie.ArgumentDataMember = nameof(Matriz.DiasPosPartoNotNull);
            serie.ValueDataMembersSerializable = nameof(Matriz.ProducaoNotNull);

            List<DataFilter> dataFilters = new List<DataFilter>();

            dataFilters.Add(new DataFilter("SituacaoProducao.Codigo", "SituacaoProducao", DataFilterCondition.Equal, sp.Codigo));

            // Sub-situations filter on the sub-situation code path, plain situations on the
            // situation code path, so each matrix lands only in the series whose production and
            // reproduction codes both match.
            if (sr is SubSituacaoMatrizReproducao)
            {
                dataFilters.Add(new DataFilter("SubSituacaoReproducao.Codigo", "SituacaoReproducao", DataFilterCondition.Equal, sr.Codigo));
            }
            else
            {
                dataFilters.Add(new DataFilter("SituacaoReproducao.Codigo", "SituacaoReproducao", DataFilterCondition.Equal, sr.Codigo));
            }

            serie.DataFilters.ClearAndAddRange(dataFilters.ToArray());
            serie.LabelsVisibility = DefaultBoolean.False;
            // This name is also the key GetMarkerImage matches on and the base of the legend text.
            serie.Name = sr.Nome + " - " + sp.Nome;

        }

        /// <summary>
        /// Shows only the same-named series in the clone's legend, hides the plot pane and sizes
        /// the chart to one marker, or to one marker per point when the view colours each point;
        /// for example, a 20 × 20 marker with ColorEach and 3 points gives 20 × 60. Returns null
        /// when no clone series has that name.
        /// </summary>
        private Bitmap GetMarkerImage(ChartControl chart, Series series)
        {
            Bitmap image = null;

            Series fullSerie = null;
            foreach (Series se in chart.Series)
            {
                if (se.Name == series.Name)
                {
                    fullSerie = se;
                    se.ShowInLegend = true;
                }
                else
                {
                    se.ShowInLegend = false;
                }
            }
            if (fullSerie != null)
            {
                XYDiagram2D diagram = chart.Diagram as XYDiagram2D;
                if (diagram != null)
                    diagram.DefaultPane.Visible = false;

                SeriesViewColorEachSupportBase view = fullSerie.View as SeriesViewColorEachSupportBase;
                if (view != null && view.ColorEach)
                    chart.Size = new Size(chart.Legend.MarkerSize.Width, chart.Legend.MarkerSize.Height * fullSerie.Points.Count);
                else
                    chart.Size = chart.Legend.MarkerSize;
                image = new Bitmap(chart.Size.Width, chart.Size.Height);
                chart.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
            }
            return image;
        }

        private void PpmZoomIn_ItemClick(object sender, ItemClickEventArgs e)
        {
            ZoomIn();
        }

        private void PpmZoomOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            ZoomOut();
        }

        /// <summary>
        /// Footer buttons, popup items and their Ctrl shortcuts all route through these helpers to
        /// the same diagram.
        /// </summary>
        private void ZoomOut()
        {
            (chtMatrizes.Diagram as XYDiagram).ZoomOut();
        }

        private void ZoomIn()
        {
            (chtMatrizes.Diagram as XYDiagram).ZoomIn();
        }

        private void ResetZoom()
        {
            (chtMatrizes.Diagram as XYDiagram).ResetZoom();
        }



        private void PpmZoomReset_ItemClick(object sender, ItemClickEventArgs e)
        {
            ResetZoom();
        }

        /// <summary>
        /// Previews the composite of the chart page and the legend grid page, scaled to fit one
        /// page wide.
        /// </summary>
        private void BtnImprimir_ElementClick(object sender, NavElementEventArgs e)
        {
            printingSystem.Document.AutoFitToPagesWidth = 1;
            compositeLink1.ShowPreviewDialog();
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        /// <summary>
        /// Stores the size for series created later, mirrors it into the popup track bar, and
        /// applies it to every existing series.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            serieMarkerSize = trackBarControlRodape.Value;
            tkbSeriesMark.Minimum = SMinSerieMarkerSize;
            tkbSeriesMark.Maximum = SMaxSerieMarkerSize;
            ppmTrackBarSeriesMark.EditValue = serieMarkerSize;

            foreach (Series serie in chtMatrizes.Series)
            {
                ((PointSeriesView)serie.View).PointMarkerOptions.Size = serieMarkerSize;
            }
        }

        private void chtMatrizes_MouseHover(object sender, EventArgs e)
        {
        }

        private void chtMatrizes_QueryCursor(object sender, QueryCursorEventArgs e)
        {
        }

        private void chtMatrizes_Move(object sender, EventArgs e)
        {
        }

        private void chtMatrizes_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// While a point is hovered, every point whose Argument string equals the hovered point's
        /// is drawn at 16 and all others at 8, overriding the track bar size; for example, hovering
        /// a point at 120 days enlarges every series' points at 120.
        /// </summary>
        private void chtMatrizes_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            chtMatrizes.CalcHitInfo(chtMatrizes.PointToClient(System.Windows.Forms.Control.MousePosition), true);
            if (currentPoint != null)
            {
                if (e.SeriesPoint.Argument == currentPoint.Argument)
                {
                    ((PointDrawOptions)e.SeriesDrawOptions).Marker.Size = 16;
                }
                else
                {
                    ((PointDrawOptions)e.SeriesDrawOptions).Marker.Size = 8;
                }
            }
        }



        /// <summary>
        /// A newly hovered point is stored, the cursor becomes a hand, and the data refresh forces
        /// a redraw so CustomDrawSeriesPoint applies the new sizes.
        /// </summary>
        private void chtMatrizes_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {
            if (e.HitInfo.SeriesPoint != null)
            {
                if (currentPoint != e.HitInfo.SeriesPoint)
                {
                    currentPoint = e.HitInfo.SeriesPoint;
                    chtMatrizes.Cursor = Cursors.Hand;
                    chtMatrizes.RefreshData();
                }
            }
            else if (e.HitInfo.SeriesPoint == null)
            {
                chtMatrizes.Cursor = Cursors.Default;
                currentPoint = null;
            }
        }

        /// <summary>
        /// components owns the bar manager, popup menu, binding source, printing system and print
        /// links created with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
