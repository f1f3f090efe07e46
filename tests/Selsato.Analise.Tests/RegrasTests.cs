/*
 * Checks the static situation tables and two helpers that need no database. These are the code
 * lookups for production and reproduction situations, SourceResult.Filter over a source table and
 * a fact table, and the SQL that FonteDados builds from its placeholders, metrics and grouping.
 * Each test builds its own inputs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Galrovik;
using Xunit;
using Codigos = Selsato.Analise.SituacaoMatrizReproducaoBase.Codigos;

namespace Selsato.Analise.Tests
{
    public class RegrasTests
    {
        [Fact]
        public void SituacoesPorCodigo()
        {
            // Each code maps to one shared instance.
            Assert.Same(SituacaoMatrizProducao.GetByCodigo("LC"), SituacaoMatrizProducao.GetByCodigo("LC"));
            Assert.Equal(SituacaoMatrizProducao.Codigos.Seco, SituacaoMatrizProducao.GetByCodigo("SE").Codigo);
            // NA gives the empty situation, while an unknown code throws BusinessException.
            // Situacoes leaves the empty situation out.
            Assert.True(SituacaoMatrizProducao.GetByCodigo("NA").IsEmpty);
            Assert.Throws<BusinessException>(() => SituacaoMatrizProducao.GetByCodigo("XX"));
            Assert.Equal(new[] { "Em Lactação", "Seca" }, SituacaoMatrizProducao.Situacoes.Select(s => s.Nome));

            Assert.Equal(new[] { "Coberta", "Gestante", "Implantada", "Inseminada", "Vazia" }, SituacaoMatrizReproducaoBase.Situacoes.Select(s => s.Nome));
            Assert.Equal(new[] { Codigos.VaziaNormal, Codigos.VaziaAtrasada, Codigos.VaziaPEV }, SituacaoMatrizReproducaoBase.GetByCodigo("VZ").SubSituacoes.Select(s => s.Codigo).ToArray());
            // NA and the empty string both give Nenhum, while VZN and ZZ fail with different
            // exception types.
            Assert.Equal(Codigos.Nenhum, SituacaoMatrizReproducaoBase.GetByCodigo("NA").Codigo);
            Assert.Equal(Codigos.Nenhum, SituacaoMatrizReproducaoBase.GetByCodigo("").Codigo);
            Assert.Throws<KeyNotFoundException>(() => SituacaoMatrizReproducaoBase.GetByCodigo("VZN"));
            Assert.Throws<ArgumentException>(() => SituacaoMatrizReproducaoBase.GetByCodigo("ZZ"));

            // IS resolves with IS as its own sub code. NA or null as the sub code gives Nenhum,
            // and a sub code not under GE throws ArgumentException.
            Assert.Equal(Codigos.GestanteUmaConfirmacaoPrenhez, SituacaoMatrizReproducaoBase.GetByCodigoSubSituacao("GE", "GEU").Codigo);
            Assert.Equal(Codigos.Inseminada, SituacaoMatrizReproducaoBase.GetByCodigoSubSituacao("IS", "IS").Codigo);
            Assert.Equal(Codigos.Nenhum, SituacaoMatrizReproducaoBase.GetByCodigoSubSituacao("GE", "NA").Codigo);
            Assert.Equal(Codigos.Nenhum, SituacaoMatrizReproducaoBase.GetByCodigoSubSituacao("VZ", null).Codigo);
            Assert.Throws<ArgumentException>(() => SituacaoMatrizReproducaoBase.GetByCodigoSubSituacao("GE", "VZN"));
        }

        [Fact]
        public void SourceResultFiltraAsDuasTabelas()
        {
            var fonte = new DataTable();
            fonte.Columns.Add("mes");
            fonte.Columns.Add("valor", typeof(int));
            fonte.Rows.Add("2026-01", 1);
            fonte.Rows.Add("2026-02", 2);
            fonte.Rows.Add("2026-02", 3);
            // Clone copies the columns but not the rows, so fato starts empty with the same
            // schema.
            var fato = fonte.Clone();
            fato.Rows.Add("2026-02", 5);
            var resultado = new SourceResult(new FonteDados(), fonte, fato);

            // Filter runs the expression on both tables and returns a new result with the same
            // Source. resultado keeps its three rows.
            var fevereiro = resultado.Filter("mes = '2026-02'");
            var nenhum = resultado.Filter("valor > 9");
            // A fact table with no columns comes back without rows instead of failing on the
            // missing valor column, while the source table is still filtered.
            var semColunas = new SourceResult(null, fonte, new DataTable()).Filter("valor > 1");

            Assert.Same(resultado.Source, fevereiro.Source);
            Assert.Equal(new[] { 2, 3 }, fevereiro.DataSource.AsEnumerable().Select(r => r.Field<int>("valor")));
            Assert.Equal(5, fevereiro.Fact.Rows[0]["valor"]);
            Assert.Equal(3, resultado.DataSource.Rows.Count);
            Assert.Equal(0, nenhum.DataSource.Rows.Count + nenhum.Fact.Rows.Count);
            // An empty match still keeps both columns.
            Assert.Equal(2, nenhum.Fact.Columns.Count);
            Assert.Equal(2, semColunas.DataSource.Rows.Count);
            Assert.Equal(0, semColunas.Fact.Rows.Count);
        }

        [Fact]
        public void FonteDadosMontaOSql()
        {
            var fonte = new FonteDados
            {
                UID = 7,
                Codigo = "reprod.parto",
                Query = "SELECT *, '@indicador.Nome' indicador FROM FPartos /*WHERE*/",
                Where = "uidFazenda = @uidFazenda AND uidSetor IN (@idsSetores) AND data BETWEEN '@startDate' AND '@endDate'",
                GroupBy = "mes, uidSetor"
            };
            fonte.AddMetrica(new MetricaBanco { Codigo = "partos", Funcao = "COUNT(*)" })
                .AddMetrica(new MetricaBanco { Codigo = "gemeos", Funcao = "COUNT(*)", Where = "gemeos = 1" })
                .AddMetrica(new MetricaCalculada { Codigo = "taxa", Funcao = "100.0 * gemeos / partos" });
            var ambiente = new Ambiente { Fazenda = new Fazenda { UID = 3 }, SetoresSelecionados = new List<Setor>() };
            var indicador = new Indicador { Nome = "Partos d'água" };
            DateTime inicio = new DateTime(2026, 1, 1), fim = new DateTime(2026, 1, 31);

            // Traced: farm 3 and no sectors gives IN (-1), and the dates appear as yyyy-MM-dd. The
            // apostrophe in the name is doubled for SQL.
            Assert.Equal("SELECT *, 'Partos d''água' indicador FROM FPartos WHERE uidFazenda = 3 AND uidSetor IN (-1) AND data BETWEEN '2026-01-01' AND '2026-01-31'",
                fonte.MakeSourceQuery(ambiente, indicador, inicio, fim));
            ambiente.SetoresSelecionados = new[] { new Setor { UID = 4 }, new Setor { UID = 6 } };
            // The query reads from S plus the code, with its dot made an underscore. A metric
            // without its own Where is a plain aggregate. A metric with a Where becomes a subquery
            // over the same table, correlated to alias T on each GroupBy column. Sectors 4 and 6
            // fill the IN list, and the grouping columns end both the select list and GROUP BY.
            var metricas = fonte.MakeMetricasCommandText(ambiente, indicador, inicio, fim);
            Assert.Equal("SELECT COUNT(*) as partos,(SELECT COUNT(*) FROM Sreprod_parto WHERE gemeos = 1 AND (mes = T.mes)AND(uidSetor = T.uidSetor)) AS gemeos , mes, uidSetor FROM Sreprod_parto T " +
                "WHERE uidFazenda = 3 AND uidSetor IN (4,6) AND data BETWEEN '2026-01-01' AND '2026-01-31' GROUP BY mes, uidSetor", metricas);
            // Calculated metrics wrap the metrics query and add each formula under its own code.
            Assert.Equal($"SELECT Sreprod_parto.*, 100.0 * gemeos / partos taxa FROM ({metricas}) Sreprod_parto", fonte.MakeFatoCommandText(metricas));
            // The name is TF, then the code with an underscore, then UID 7.
            Assert.Equal("TFreprod_parto7", fonte.FatoTableName);
            fonte.Where = null;
            Assert.Equal("SELECT *, 'Partos d''água' indicador FROM FPartos ", fonte.MakeSourceQuery(ambiente, indicador, inicio, fim));
        }
    }
}
