/*
 * Checks indicators, their goals and groups on the template databases that Reset copies; no farm
 * file is extracted. The current environment holds only a farm UID, and goal saving and lookup
 * follow it. SalvarMetas writes for the current farm, and FindByCodigo then lists every farm's
 * goals. FindMetaPeriodo picks the current farm's goal in force on a day, falling back to a
 * default of 40 to 60. CrudDeIndicadoresEGrupos adds, renames and deletes a group, and updates an
 * indicator alongside the shipped ones.
 */
using System;
using System.Linq;
using Galrovik;
using Galrovik.Data;
using Xunit;

namespace Selsato.Analise.Tests
{
    public class IndicadorTests
    {
        const string STaxaConcepcao = "Reproducao.TaxaConcepcao";

        public IndicadorTests()
        {
            Dados.Reset();
            // Every test starts as farm 1.
            AnaliseEnvironmentManager.Current.AmbienteCorrente = Fazenda(1);
        }

        static Ambiente Fazenda(int uid)
        {
            return new Ambiente { Fazenda = new Fazenda { UID = uid } };
        }

        /// <summary>
        /// Callers drop the result, because CreateMeta already makes the goal part of
        /// indicador.Metas, as the count of three after saving shows.
        /// </summary>
        static Meta NovaMeta(Indicador indicador, DateTime inicio, decimal inferior, decimal superior)
        {
            var meta = indicador.CreateMeta();
            meta.InicioVigencia = inicio;
            meta.LimiteInferior = inferior;
            meta.LimiteSuperior = superior;
            return meta;
        }

        static decimal[] Limites(Meta meta)
        {
            return new[] { meta.LimiteInferior, meta.LimiteSuperior };
        }

        [Fact]
        public void FindByCodigoESalvarMetasDaFazendaCorrente()
        {
            var service = ApplicationBroker.Current.CreateIndicadorService();
            var indicador = service.FindByCodigo(STaxaConcepcao);

            Assert.Equal(TipoMeta.Crescimento, indicador.TipoMeta);
            Assert.Empty(indicador.Metas);
            var padrao = indicador.FindMetaPeriodo(DateTime.Today);
            // With no goals saved, the lookup still returns a default goal, in force from
            // DateTime.MinValue.
            Assert.Equal(new[] { 40m, 60m }, Limites(padrao));
            Assert.Equal(DateTime.MinValue, padrao.InicioVigencia);
            var fonte = indicador.Source;
            // GetSourceByUid returns the very instance the indicator holds.
            Assert.Same(fonte, service.GetSourceByUid(1));
            Assert.Equal("reproducao.inseminacoes", fonte.Codigo);
            Assert.Equal(new[] { "inseminacoes", "prenhezes" }, fonte.Metrics.OfType<MetricaBanco>().Select(m => m.Codigo));
            Assert.Equal("taxaConcepcao", fonte.Metrics.OfType<MetricaCalculada>().Single().Codigo);
            Assert.All(fonte.Metrics, m => Assert.Same(fonte, m.Source));
            Assert.Equal(new[] { "mes" }, fonte.GetGroupedColumns().Select(c => c.Code));

            NovaMeta(indicador, new DateTime(2025, 1, 1), 45, 65);
            NovaMeta(indicador, new DateTime(2025, 7, 1), 50, 70);
            ApplicationBroker.Current.CreateIndicadorService().SalvarMetas(indicador);
            // The service created under farm 1 still reads farm 2 here, so it takes the current
            // farm at call time.
            AnaliseEnvironmentManager.Current.AmbienteCorrente = Fazenda(2);
            var outraFazenda = service.FindByCodigo(STaxaConcepcao);
            NovaMeta(outraFazenda, new DateTime(2025, 1, 1), 30, 50);
            ApplicationBroker.Current.CreateIndicadorService().SalvarMetas(outraFazenda);
            AnaliseEnvironmentManager.Current.AmbienteCorrente = Fazenda(1);

            indicador = ApplicationBroker.Current.CreateIndicadorService().FindByCodigo(STaxaConcepcao);
            // Two goals of farm 1 plus farm 2's one.
            Assert.Equal(3, indicador.Metas.Count);
            // A day between farm 1's two goals picks the earlier one, and the later goal's start
            // day picks the later one. A day before both gives the default.
            Assert.Equal(new[] { 45m, 65m }, Limites(indicador.FindMetaPeriodo(new DateTime(2025, 3, 15))));
            Assert.Equal(new[] { 50m, 70m }, Limites(indicador.FindMetaPeriodo(new DateTime(2025, 7, 1))));
            Assert.Equal(new[] { 40m, 60m }, Limites(indicador.FindMetaPeriodo(new DateTime(2024, 12, 31))));

            // The July goal changes, the January one goes and a new one comes; farm 2's stays.
            indicador.Metas.Single(m => m.UIDFazenda == 1 && m.InicioVigencia.Month == 7).LimiteSuperior = 75;
            // Removing the goal from Metas is enough for the next save to delete it.
            indicador.Metas.Remove(indicador.Metas.Single(m => m.UIDFazenda == 1 && m.InicioVigencia.Month == 1));
            NovaMeta(indicador, new DateTime(2026, 1, 1), 55, 80);
            // One save applies the change, the removal and the addition, and leaves farm 2's goal
            // as it was.
            ApplicationBroker.Current.CreateIndicadorService().SalvarMetas(indicador);

            indicador = ApplicationBroker.Current.CreateIndicadorService().FindByCodigo(STaxaConcepcao);
            Assert.Equal(new[] { "2025-07-01 50-75", "2026-01-01 55-80" },
                indicador.Metas.Where(m => m.UIDFazenda == 1).OrderBy(m => m.InicioVigencia).Select(m => $"{m.InicioVigencia:yyyy-MM-dd} {m.LimiteInferior:0}-{m.LimiteSuperior:0}"));
            Assert.Equal(new[] { 30m, 50m }, Limites(indicador.Metas.Single(m => m.UIDFazenda == 2)));
            // With farm 1's January goal gone, mid-March falls back to the default, although farm
            // 2's goal from that same day is still saved: only the current farm's goals count.
            Assert.Equal(new[] { 40m, 60m }, Limites(indicador.FindMetaPeriodo(new DateTime(2025, 3, 15))));
            Assert.Equal(new[] { 55m, 80m }, Limites(indicador.FindMetaPeriodo(new DateTime(2026, 2, 1))));
        }

        [Fact]
        public void CrudDeIndicadoresEGrupos()
        {
            // Save with Add fills grupo.UID, which the lookup below uses.
            var grupo = new GrupoIndicador { Nome = "Sanidade", Codigo = "Indicezootecnico.Sanidade" };
            ApplicationBroker.Current.CreateGrupoIndicadorService().Save(grupo, DataOperation.Add);
            var salvo = ApplicationBroker.Current.CreateGrupoIndicadorService().FindByUId(grupo.UID);
            Assert.Equal("Sanidade", salvo.Nome);
            salvo.Nome = "Saúde do rebanho";
            ApplicationBroker.Current.CreateGrupoIndicadorService().Save(salvo, DataOperation.Update);
            // The shipped groups come first and the new one last.
            Assert.Equal(new[] { "Reprodução", "Produção", "Saúde do rebanho" },
                ApplicationBroker.Current.CreateGrupoIndicadorService().FindAll().Select(g => g.Nome));

            // The lambda asks for Grupo to be loaded together with indicator 3.
            var indicador = ApplicationBroker.Current.CreateIndicadorService().FindByUId(3, i => i.Grupo);
            Assert.Equal("Indicezootecnico.Producao", indicador.Grupo.Codigo);
            indicador.Nome = "Produção por vaca";
            indicador.TipoMeta = TipoMeta.Reducao;
            ApplicationBroker.Current.CreateIndicadorService().Save(indicador, DataOperation.Update);
            var indicadores = ApplicationBroker.Current.CreateIndicadorService().FindAll(i => i.Grupo);
            Assert.Equal(new[] { "Taxa de concepção", "Vacas vazias", "Produção por vaca", "Vacas em lactação" }, indicadores.Select(i => i.Nome));
            Assert.Equal(TipoMeta.Reducao, indicadores[2].TipoMeta);
            // Indicators 1 and 2 belong to group 1, and indicators 3 and 4 to group 2.
            Assert.Equal(new[] { 1, 1, 2, 2 }, indicadores.Select(i => i.Grupo.UID));

            ApplicationBroker.Current.CreateGrupoIndicadorService().Delete(new Filter<GrupoIndicador>(g => g.Codigo == "Indicezootecnico.Sanidade"));
            // An empty filter counts every group, so the count is back to the two shipped groups.
            Assert.Equal(2, ApplicationBroker.Current.CreateGrupoIndicadorService().Count(new Filter<GrupoIndicador>()));
        }
    }
}
