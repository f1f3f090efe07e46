/*
 * Repository for indicators that can also load data sources and save an indicator's metas for the
 * current fazenda. SalvarMetas does this in one pass. It loads the stored indicator, copies the
 * default limits, and compares stored and incoming metas by UID. It then marks each meta as
 * deleted, modified or added, and ends with a single SaveChanges.
 */
using Galrovik.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace Selsato.Analise
{
    public class IndicadorRepository : Repository<DataContextConfig, int, Indicador>, IIndicadorRepository
    {
        #region IIndicadorRepository Members

        /// <summary>
        /// Columns and Metrics are loaded eagerly. ToArray runs the query before the method
        /// returns.
        /// </summary>
        public IEnumerable<FonteDados> GetSources()
        {
            return DbContext.Sources
                .Include("Columns")
                .Include("Metrics")
                .ToArray();
        }

        public override void Push(Indicador domain, DataOperation operation)
        {
            base.Push(domain, operation);
        }

        // salva as entidades relacionadas a um indicador
        public void SalvarMetas(Indicador indicador)
        {
            int uidFazenda = AnaliseEnvironmentManager.Current.AmbienteCorrente.Fazenda.UID;

            // Metas and Grupo are loaded with the stored indicator, so the stored metas can be
            // compared with the incoming ones.
            Indicador indicadorSalvo = FindByUId(indicador.UID, x => x.Metas, x => x.Grupo);
            indicadorSalvo.LimiteInferiorPadrao = indicador.LimiteInferiorPadrao;
            indicadorSalvo.LimiteSuperiorPadrao = indicador.LimiteSuperiorPadrao;

            this.DbContext.Entry(indicadorSalvo).State = EntityState.Modified;
            // Grupo is marked Unchanged so the save does not touch the group row.
            this.DbContext.Entry(indicadorSalvo.Grupo).State = EntityState.Unchanged;

            Meta[] metasSalvas = indicadorSalvo.Metas.Where(m => m.UIDFazenda == uidFazenda).ToArray();
            // Both sides are filtered to the current fazenda, so metas of other fazendas are never
            // deleted or changed. Incoming metas for another fazenda are ignored.
            Meta[] metasToSave = indicador.Metas.Where(m => m.UIDFazenda == uidFazenda).ToArray();

            // remove metas que não foram informadas nessa persistencia
            var metasRemovidas = metasSalvas.Where(ms => !metasToSave.Any(m => m.UID == ms.UID));
            foreach (var metaRemovida in metasRemovidas)
            {
                this.DbContext.Entry(metaRemovida).State = EntityState.Deleted;
            }
            // metas informadas mas que existem na base
            var metasAlteradas = metasToSave.Where(ms => metasSalvas.Any(m => m.UID == ms.UID));
            foreach (var metaAlterada in metasAlteradas)
            {
                // First cannot fail here, because metasAlteradas only holds UIDs that exist in
                // metasSalvas.
                Meta ms = metasSalvas.First(m => m.UID == metaAlterada.UID);
                // atualiza os dados
                ms.InicioVigencia = metaAlterada.InicioVigencia;
                ms.LimiteSuperior = metaAlterada.LimiteSuperior;
                ms.LimiteInferior = metaAlterada.LimiteInferior;
                this.DbContext.Entry(ms).State = EntityState.Modified;
            }
            // metas que devem ser incluidas
            var metasNovas = metasToSave.Where(m => !metasAlteradas.Any(ma => ma.UID == m.UID));
            foreach (var meta in metasNovas)
            {
                meta.Indicador = indicadorSalvo;
                DbContext.Entry(meta).State = EntityState.Added;
            }
            // salva os dados
            DbContext.SaveChanges();
        }

        #endregion
    }
}
