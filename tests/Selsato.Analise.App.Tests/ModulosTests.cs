/*
 * Drives the farm-analysis modules end to end. Each test fills a farm's data, starts the program
 * and opens a module from the menu. It then reaches into controls by field name and asserts on
 * grid rows rendered as text. Every control access runs inside `_ui.Invoke`, on the UI thread.
 * Reflection calls the non-public mouse and cell handlers, so clicks happen without real input.
 * `GradeTests` separately checks how grid columns take their captions and grouping from a data
 * source's column list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Galrovik;
using Galrovik.UI.MVC.DVX;
using Selsato.Analise.Extrator;
using Selsato.Analise.Tests;
using Selsato.Analise.Views.Indicador;
using Selsato.Analise.Views.IndiceZootecnico;
using Selsato.Tests;
using Xunit;
using static Selsato.Tests.Campos;
using Painel = Selsato.Analise.Views.PainelDinamicoMatrizes.Show;

namespace Selsato.Analise.App.Tests
{
    /// <summary>The analysis modules of the menu, on a farm whose dados.db the Extrator's jobs filled.</summary>
    public partial class AppTests
    {
        /// <summary>
        /// Pre-order depth-first walk: each child comes before its own descendants, and `pai`
        /// itself is not included.
        /// </summary>
        static IEnumerable<Control> Controles(Control pai) => pai.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controles(c)));

        /// <summary>
        /// Joins each row's visible cells' `FormattedValue` with single spaces, so hidden columns
        /// drop out and the assertions compare formatted text; cells "70,0" and "30,0" give "70,0
        /// 30,0".
        /// </summary>
        static string[] Linhas(GridControl grade) => grade.Rows.Cast<DataGridViewRow>()
            .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Where(c => c.Visible).Select(c => c.FormattedValue))).ToArray();

        /// <summary>
        /// Finds a non-public instance method by name and passes it one argument, so tests can
        /// raise protected handlers such as `OnMouseDown`; with a wrong name `GetMethod` yields
        /// null and the call throws.
        /// </summary>
        static void Invocar(object alvo, string metodo, object args) => alvo.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(alvo, new[] { args });

        /// <summary>
        /// Starts the program on the processed farm (its last run ended now; status gives its jobs'
        /// JobLog statuses) and opens the module from the menu.
        /// </summary>
        T Abrir<T>(string modulo, string status = "SSS")
        {
            var fdb = Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            Dados.Extrair(fdb, 1);
            Processada(fdb, DateTime.Now.AddMinutes(-5), status: status);
            Iniciar();
            // The button must match the text exactly and be the only one inside `tileMenu`;
            // `Single` throws on zero or several matches.
            _ui.Invoke(() => Controles(Field<TileControl>(_janela.MenuView, "tileMenu")).OfType<Button>().Single(b => b.Text == modulo).PerformClick());
            // Throws `InvalidCastException` if the menu opened a view other than `T`.
            return _ui.Invoke(() => (T)_janela.CurrentView);
        }

        /// <summary>
        /// Clicks the toolbar button with exactly this caption; a missing or duplicated caption
        /// makes `Single` throw.
        /// </summary>
        void Nav(object view, string caption) => _ui.Invoke(() => Field<TileNavPane>(view, "toolBar").Buttons.Single(b => b.Caption == caption).PerformClick());

        [Fact]
        public void IndicesZootecnicosMostramOsResultadosDeCadaGrupoComAMetaDaFazendaEOsSetoresEscolhidos()
        {
            // Written before `Abrir` starts the program, so the module reads this farm goal; its
            // bounds 80 and 90 reappear in the caption "Vacas em lactação (meta: 80 a 90 %)".
            using (var config = Dados.Sqlite("config.db"))
                Dados.Executar(config, "INSERT INTO Meta (uidIndicador, uidFazenda, inicioVigencia, limiteInferior, limiteSuperior) VALUES (4, 1, '2020-01-01', 80, 90)");
            var indices = Abrir<Views.IndiceZootecnico.Show>("Índices zootécnicos");
            // Keys are the tab texts and values are each page's first control; duplicate tab texts
            // would make `ToDictionary` throw.
            var abas = _ui.Invoke(() => Field<TabPane>(indices, "tabPanel").Pages.Cast<TabNavigationPage>().ToDictionary(p => p.PageText, p => (GrupoIndicadorView)p.Controls[0]));
            // Each group box becomes "title = row | row"; `Reverse` flips the pre-order
            // enumeration, and the asserted indexes depend on that order.
            Func<string, string[]> resultados = aba => _ui.Invoke(() => Controles(abas[aba]).OfType<GroupControl>().Reverse()
                .Select(g => g.Text + " = " + string.Join(" | ", Linhas(Controles(g).OfType<GridControl>().Single()))).ToArray());

            // Sorted, so only the set of tabs is checked, not their order.
            Assert.Equal(new[] { "Produção", "Reprodução" }, abas.Keys.OrderBy(k => k));
            var reproducao = resultados("Reprodução");
            // Only the caption is asserted for this group, not its values.
            Assert.StartsWith("Taxa de concepção (meta: 40 a 60 %) = ", reproducao[0]);
            Assert.Equal("Vacas vazias (meta: 10 a 25 %) = 70,0 30,0", reproducao[1]);
            var producao = resultados("Produção");
            // Cutting at " = " keeps just the titles; the first group, "Produção", carries no goal
            // in its title.
            Assert.Equal(new[] { "Produção", "Produção média por vaca (meta: 20 a 30 kg)", "Vacas em lactação (meta: 80 a 90 %)" }, producao.Select(r => r.Remove(r.IndexOf(" = "))));
            Assert.EndsWith(" = 70,0 30,0", producao[2]);

            // A right-click on a grid opens the export menu for that grid.
            Func<string, object> exportacao = campo => typeof(XtraGridExtension).GetField(campo, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var vazias = _ui.Invoke(() => Controles(abas["Reprodução"]).OfType<GridControl>().First());
            _ui.Invoke(() => Invocar(vazias, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
            Assert.Same(vazias, exportacao("grid"));
            _ui.Invoke(() => ((ContextMenuStrip)exportacao("popup")).Close());

            // Lote 1 only: the window refreshes the screen, which computes each group again.
            var setores = Field<CheckedComboBoxEdit>(_janela, "cbbSetores");
            // The popup is opened around the change so the edit goes through the editor;
            // unchecking item 1 changes the lactation result from "70,0 30,0" to "83,3 33,3".
            _ui.Invoke(() => { setores.ShowPopup(); setores.Properties.Items[1].CheckState = CheckState.Unchecked; setores.ClosePopup(); });
            Assert.Equal("Vacas em lactação (meta: 80 a 90 %) = 83,3 33,3", resultados("Produção")[2]);
            Assert.NotEqual(reproducao, resultados("Reprodução"));

            // Cancelled, the farm dialog leaves the farm current: Atualizar computes it again.
            var abrir = AbrirSeleciona();
            Botao(Dialogo<Views.Seleciona>(), "Cancelar");
            abrir.Wait();
            _ui.Invoke(() => Barra("Atualizar").PerformClick());
            // Refreshing after a cancel must show no message and keep the Lote 1 result.
            Assert.Empty(_ui.Messages);
            Assert.Equal("Vacas em lactação (meta: 80 a 90 %) = 83,3 33,3", resultados("Produção")[2]);
        }

        [Fact]
        public void PainelDeMatrizesEsperaOJobDasMatrizesEMostraAsVacasPorSituacao()
        {
            // Status "RSS" leaves job 1 not 'S'; the UPDATE below sets it to 'S' and releases the
            // panel.
            var painel = Abrir<Painel>("Painel dinâmico de matrizes", "RSS");
            var grafico = Field<ChartControl>(painel, "chtMatrizes");
            var legendas = Field<GridControl>(painel, "grdLegendas");
            Func<int> pontos = () => _ui.Invoke(() => grafico.Series.Sum(s => s.Points.Count));

            // Until the Extrator has done Dashboard.Matriz for the farm, the panel waits for it.
            Assert.False(UiThread.Until(() => pontos() > 0, 2000));
            using (var config = Dados.Sqlite("config.db"))
                Dados.Executar(config, "UPDATE JobLog SET statusExecucao = 'S' WHERE uidJob = 1");
            // Up to a minute: the Extrator's test before it leaves threads starting Extrators.
            Assert.True(UiThread.Until(() => pontos() == 9, 60000));
            // Sixteen legend rows, of which eight show a non-zero count.
            Assert.True(UiThread.Until(() => _ui.Invoke(() => Linhas(legendas)).Count(l => !l.Contains("(0)")) == 8));
            Assert.Equal(16, _ui.Invoke(() => legendas.Rows.Count));
            Assert.Contains(_ui.Invoke(() => Linhas(legendas)), l => l.EndsWith(" Gestante com mais de uma confirmação de prenhez - Seca (2) True"));
            Assert.Contains(_ui.Invoke(() => Linhas(legendas)), l => l.EndsWith(" Coberta - Em Lactação (1) True"));

            // A click on a cow shows her detail, with her days in lactation if she is lactating.
            var detalhe = Field<Views.PainelDinamicoMatrizes.Detalhe>(painel, "detalhe");
            // `ToList` copies the chart's list of drawn rectangles and points, so later redraws do
            // not change what is iterated.
            var desenhados = _ui.Invoke(() => Field<List<KeyValuePair<System.Drawing.RectangleF, SeriesPoint>>>(grafico, "_drawn").ToList());
            // Groups by lactating or not, and one cow from each group is clicked.
            foreach (var lactante in desenhados.GroupBy(p => ((Matriz)p.Value.Tag).SituacaoProducao.Codigo == SituacaoMatrizProducao.Codigos.Lactante))
            {
                var ponto = lactante.First();
                // Clicks 2 pixels inside the point's rectangle, from its top-left corner, so the
                // hit test lands on that point.
                _ui.Invoke(() => Invocar(grafico, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, (int)ponto.Key.X + 2, (int)ponto.Key.Y + 2, 0)));
                Assert.True(_ui.Invoke(() => detalhe.Visible));
                Assert.Same(ponto.Value.Tag, _ui.Invoke(() => detalhe.Model));
                // The `rowDel` row is visible exactly when the clicked cow is lactating.
                Assert.Equal(lactante.Key, _ui.Invoke(() => Field<DevExpress.XtraVerticalGrid.Rows.PGridEditorRow>(detalhe, "rowDel").Visible));
            }

            // The legend's check turns a series off; its link lists the series' cows.
            var serie = _ui.Invoke(() => legendas.Rows.Cast<DataGridViewRow>().Single(r => Linhas(legendas)[r.Index].Contains("Seca (2)")));
            // Sets the current cell, then raises the content-click handler for that cell.
            Action<DataGridViewCell> clicar = c => _ui.Invoke(() => { legendas.CurrentCell = c; Invocar(legendas, "OnCellContentClick", new DataGridViewCellEventArgs(c.ColumnIndex, c.RowIndex)); });
            clicar(_ui.Invoke(() => serie.Cells.OfType<DataGridViewCheckBoxCell>().Single()));
            Assert.False(_ui.Invoke(() => ((Series)serie.DataBoundItem).Visible));
            Assert.False(_ui.Invoke(() => detalhe.Visible));
            // Hiding the two-cow "Seca" series and redrawing leaves 9 − 2 = 7 drawn points; the
            // detail panel also closes.
            Assert.Equal(7, _ui.Invoke(() => { grafico.Refresh(); return Field<List<KeyValuePair<System.Drawing.RectangleF, SeriesPoint>>>(grafico, "_drawn").Count; }));
            clicar(_ui.Invoke(() => serie.Cells.OfType<DataGridViewLinkCell>().Single()));
            var lista = _ui.Invoke(() => (Views.Dashboard.DetalheMatrizView)_janela.CurrentView);
            // The link opens a list of the series' cows; only the first four words of each row are
            // compared, sorted.
            Assert.Equal(new[] { "105 Boneca Lote 2", "107 Faceira Lote 2" }, _ui.Invoke(() => Linhas(Field<GridControl>(lista, "grdMatrizes")).Select(l => string.Join(" ", l.Split(' ').Take(4))).OrderBy(l => l)));
        }

        [Fact]
        public void IndicadoresListamComOsGruposEMetasEditaAsMetasDaFazenda()
        {
            var lista = Abrir<DataListView>("Indicadores");
            var grade = Field<GridControl>(lista, "gridControl");
            Func<string[]> indicadores = () => _ui.Invoke(() => grade.Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells["Nome"].Value} {r.Cells["Grupo"].FormattedValue} {r.Cells["LimiteSuperiorPadrao"].Value}").ToArray());
            // Rows show name, group caption and default upper limit, in this order.
            Assert.Equal(new[] { "Taxa de concepção Reprodução 60", "Vacas vazias Reprodução 25", "Produção média por vaca Produção 30", "Vacas em lactação Produção 85" }, indicadores());

            // No editor for a new indicator: Novo is refused.
            Nav(lista, "Novo");
            Assert.Equal(new[] { "Não é possível incluir um novo indicador. Selecione um indicador e clique em Editar para definir as suas metas. " + Environment.NewLine + " " }, _ui.Messages);
            Assert.Same(lista, _ui.Invoke(() => _janela.CurrentView));
            _ui.Messages.Clear();

            // The open editor shows the indicator of each Editar.
            Nav(lista, "Editar");
            // With the first row current, `Editar` opens "Taxa de concepção"; selecting row 3 and
            // editing again retitles the same `MetasEdit` instance.
            var metas = _ui.Invoke(() => (MetasEdit)_janela.CurrentView);
            var edicao = Field<GridControl>(metas, "gridControl1");
            Assert.Equal("Metas [Taxa de concepção]", metas.Title);
            _ui.Invoke(() => grade.CurrentCell = grade.Rows[3].Cells["Nome"]);
            Nav(lista, "Editar");
            Assert.Equal("Metas [Vacas em lactação]", metas.Title);
            // Row 0 holds the indicator's default range, 75 to 85.
            Assert.Equal("75 85", _ui.Invoke(() => $"{edicao.Rows[0].Cells[2].Value:0} {edicao.Rows[0].Cells[3].Value:0}"));
            Nav(metas, "Nova meta");
            Nav(metas, "Nova meta");
            _ui.Invoke(() =>
            {
                // Row 0 gets upper 88, new row 1 gets lower 78 and new row 2 gets lower 1.
                edicao.Rows[0].Cells[3].Value = 88m;
                edicao.Rows[1].Cells[2].Value = 78m;
                edicao.Rows[2].Cells[2].Value = 1m;
            });

            // The default row is kept out of a deletion; alone it deletes nothing.
            _ui.Invoke(() => edicao.Rows[0].Selected = true);
            Nav(metas, "Remover metas selecionadas");
            Assert.Equal(3, _ui.Invoke(() => edicao.Rows.Count));
            // Adding row 2 to the selection deletes one row after the confirmation, so 3 rows
            // become 2.
            _ui.Invoke(() => edicao.Rows[2].Selected = true);
            Nav(metas, "Remover metas selecionadas");
            Assert.Equal(new[] { "Selecione pelo menos uma meta " + Environment.NewLine + " ", "Deseja excluir esta(s) 1 meta(s)?" }, _ui.Messages);
            Assert.Equal(2, _ui.Invoke(() => edicao.Rows.Count));
            Nav(metas, "Gravar");
            Nav(metas, "Fechar");

            var salvo = ApplicationBroker.Current.CreateIndicadorService().FindByCodigo("Producao.PercentualLactacao");
            // Only the farm goal starting today with lower limit 78 is saved as a `Meta`; row 0's
            // upper 88 instead shows up as the default upper limit after `Atualizar`.
            Assert.Equal(new[] { $"1 {DateTime.Today:d} 78" }, salvo.Metas.Select(m => $"{m.UIDFazenda} {m.InicioVigencia:d} {m.LimiteInferior:0}"));
            Assert.Same(lista, _ui.Invoke(() => _janela.CurrentView));
            Nav(lista, "Atualizar");
            Assert.Equal("Vacas em lactação Produção 88", indicadores()[3]);
        }
    }

    /// <summary>
    /// Checks grid configuration from a source result without starting the program.
    /// </summary>
    public class GradeTests
    {
        [Fact]
        public void ColunasDaGradeTomamAColunaDaFonteDeMesmoCodigoOuDoCodigoAntesDoSufixo()
        {
            var fonte = new FonteDados();
            foreach (var coluna in new[] { ("producaoMedia", 0), ("producao", 0), ("mes", 1) })
                fonte.Columns.Add(new Coluna { Code = coluna.Item1, Name = coluna.Item1.ToUpper(), Visible = true, GroupOrder = coluna.Item2 });
            var visao = new GridView { GridControl = new GridControl() };
            // "producao" must match its own source column exactly, not "producaoMedia", which
            // shares the prefix.
            visao.Columns.AddField("producao");
            visao.Columns.AddField("mes_mae");

            // "mes_mae" has no exact source column, so it takes "mes", the code before the suffix;
            // it receives caption "MES", and the GroupOrder 1 of "mes" becomes GroupIndex 0.
            visao.ConfigureColumnsFromSourceResult(new SourceResult(fonte, new DataTable(), new DataTable()));

            Assert.Equal(new[] { "PRODUCAO", "MES" }, visao.Columns.Select(c => c.Caption));
            Assert.Equal(0, visao.Columns[1].GroupIndex);
        }
    }
}
