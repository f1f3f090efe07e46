/*
 * Checks indicator-group computation and herd listing on data that is filled the way the Extrator
 * jobs fill it. Before each test the constructor resets the data directory, builds the Firebird
 * farm file, fills dados.db for farm 1, and then makes the single listed environment current.
 * ApurarResultadosGrupo reads a group's results, one per source. It covers the whole farm over a
 * year, then one sector over two periods. FindMatrizesDosSetoresSelecionados lists one sector's
 * herd.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Galrovik;
using Xunit;
using Codigos = Selsato.Analise.SituacaoMatrizReproducaoBase.Codigos;

namespace Selsato.Analise.Tests
{
    /// <summary>
    /// Computed data: dados.db filled from a farm file by the job templates of config.db.
    /// </summary>
    public class ApuracaoTests
    {
        readonly Ambiente _ambiente;

        public ApuracaoTests()
        {
            // Reset deletes the data directory and recreates it with the template databases. It
            // must therefore come before the farm file is written there and before Extrair opens
            // config.db and dados.db.
            Dados.Reset();
            Dados.Extrair(Dados.CriarFazenda(Path.Combine(Dados.Pasta, "dados001.fdb")), 1);
            // Single throws unless the service lists exactly one environment.
            _ambiente = ApplicationBroker.Current.CreateAmbienteService().GetAmbientes().Single();
            AnaliseEnvironmentManager.Current.AmbienteCorrente = _ambiente;
        }

        /// <summary>
        /// Copies the farm and database path but selects only the sector with this UID. An unknown
        /// UID leaves the selection empty rather than failing.
        /// </summary>
        Ambiente Setor(int uidSetor)
        {
            return new Ambiente { Fazenda = _ambiente.Fazenda, DataBasePath = _ambiente.DataBasePath, SetoresSelecionados = _ambiente.Fazenda.Setores.Where(s => s.UID == uidSetor).ToList() };
        }

        /// <summary>
        /// Convert.ToInt32 accepts whichever numeric type the cells hold; a DBNull cell would
        /// throw.
        /// </summary>
        static int Soma(DataTable tabela, string coluna)
        {
            return tabela.AsEnumerable().Sum(r => Convert.ToInt32(r[coluna]));
        }

        [Fact]
        public async Task ApurarResultadosGrupo()
        {
            var service = ApplicationBroker.Current.CreateGrupoIndicadorService();

            var reproducao = service.ApurarResultadosGrupo(_ambiente, "Indicezootecnico.Reproducao", new Periodo(DateTime.Today.AddYears(-1), DateTime.Today)).ToArray();

            Assert.Equal(new[] { "reproducao.inseminacoes", "rebanho.situacao" }, reproducao.Select(r => r.Source.Codigo));
            var inseminacoes = reproducao[0];
            Assert.Equal(6, inseminacoes.DataSource.Rows.Count);
            Assert.Equal(6, Soma(inseminacoes.Fact, "inseminacoes"));
            Assert.Equal(3, Soma(inseminacoes.Fact, "prenhezes"));
            // Each fact row's rate must be prenhezes over inseminacoes as a percentage rounded to
            // one decimal, so 1 of 3 gives 33.3. The values are compared as boxed objects, so the
            // cell must hold a double.
            Assert.All(inseminacoes.Fact.AsEnumerable(), r => Assert.Equal(Math.Round(100.0 * Convert.ToInt32(r["prenhezes"]) / Convert.ToInt32(r["inseminacoes"]), 1), r["taxaConcepcao"]));
            var rebanho = reproducao[1].Fact.Rows.Cast<DataRow>().Single();
            // Compared as boxed objects again, so counts must be long and percentages double: 3
            // empty of 10 animals gives 30.0.
            Assert.Equal(new object[] { 10L, 3L, 7L, 30.0, 70.0 }, new[] { "animais", "vazias", "lactacao", "percentualVazias", "percentualLactacao" }.Select(c => rebanho[c]));

            // Sector 1 only, two periods: the group's own source first; source rows of both
            // periods pile up, one fact row per period and metric group.
            var ultimosDias = new Periodo(DateTime.Today.AddDays(-10), DateTime.Today);
            // The two periods do not overlap: the last ten days, and forty to twenty days ago.
            var mesPassado = new Periodo(DateTime.Today.AddDays(-40), DateTime.Today.AddDays(-20));
            var producao = (await service.ApurarResultadosGrupoAsync(Setor(1), "Indicezootecnico.Producao", ultimosDias, mesPassado)).ToArray();

            Assert.Equal(new[] { "producao.controle", "producao.mensal", "rebanho.situacao" }, producao.Select(r => r.Source.Codigo));
            // Source rows of both periods follow one another, in the order the periods were
            // passed: three, then four.
            Assert.Equal(new[] { "101", "103", "109", "101", "102", "103", "104" }, producao[0].DataSource.AsEnumerable().Select(r => r["NumeroAnimal"]));
            Assert.Empty(producao[0].Fact.Columns);
            // One fact row per period, in the order the periods were passed.
            Assert.Equal(new[] { 3, 4 }, producao[1].Fact.AsEnumerable().Select(r => Convert.ToInt32(r["vacasControladas"])));
            Assert.Equal(new[] { 25.33, 24.12 }, producao[1].Fact.AsEnumerable().Select(r => Convert.ToDouble(r["producaoMedia"])));
            Assert.Equal(12, producao[2].DataSource.Rows.Count);
            // Twelve source rows across both periods, with one fact row per period.
            Assert.Equal(new object[] { 83.3, 83.3 }, producao[2].Fact.AsEnumerable().Select(r => r["percentualLactacao"]));
        }

        [Fact]
        public void FindMatrizesDosSetoresSelecionados()
        {
            var matrizes = ApplicationBroker.Current.CreateMatrizSourceService().FindMatrizes(Setor(2)).ToArray();

            // Sorted here, since the service's order is not part of the check.
            Assert.Equal(new[] { "105", "106", "107", "108", "110" }, matrizes.Select(m => m.NumeroAnimal).OrderBy(n => n));
            var cereja = matrizes.Single(m => m.NumeroAnimal == "106");
            // Compared as boxed objects: CodigoSetor and DiasPosParto are int, while Del and
            // Producao are decimal.
            Assert.Equal(new object[] { "Cereja", 2, "Lote 2", "Receptor", 200, 200m, 12.5m },
                new object[] { cereja.NomeAnimal, cereja.CodigoSetor, cereja.NomeSetor, cereja.TipoAnimal, cereja.DiasPosParto, cereja.Del, cereja.Producao });
            Assert.Equal(SituacaoMatrizProducao.Codigos.Lactacao, cereja.SituacaoProducao.Codigo);
            Assert.Equal(Codigos.VaziaPEV, cereja.SubSituacaoReproducao.Codigo);
            Assert.Equal("Vazia PEV", cereja.NomeSituacaoParaVazia);
            var boneca = matrizes.Single(m => m.NumeroAnimal == "105");
            Assert.Equal("Gestante  Seca", boneca.Situacao);
            Assert.Equal(Codigos.GestanteMaisUmaConfirmacaoPrenhez, boneca.SubSituacaoReproducao.Codigo);
            Assert.Null(boneca.Del);
            var novilha = matrizes.Single(m => m.NumeroAnimal == "110");
            // Listed for sector 2 even though its CodigoSetor is null.
            Assert.Null(novilha.CodigoSetor);
            Assert.True(novilha.SituacaoProducao.IsEmpty);
            Assert.Equal(Codigos.Nenhum, novilha.SituacaoReproducao.Codigo);
            Assert.Equal(0, novilha.DiasPosPartoNotNull);
        }
    }
}
