/*
 * Provides indicator data access plus a list of data sources loaded from the repository once, in
 * the static constructor, and shared by all instances. FindByCodigo loads an indicator together
 * with its Metas, and GetSourceByUid searches the shared list.
 */
using System.Collections.Generic;
using System.Linq;
using Galrovik;
using Galrovik.Data;
using Galrovik.Service;

namespace Selsato.Analise.Service
{
    public class IndicadorService : DataService<int, Analise.Indicador>, IIndicadorService
    {
        #region Static

        private static IEnumerable<FonteDados> SSources;

        static IndicadorService()
        {
            SSources = new List<FonteDados>();

            SSources = ApplicationBroker.Current.CreateIndicadorRepository().GetSources();
        }

        #endregion

        public Indicador FindByCodigo(string codigo)
        {
            Filter<Indicador> filtro = new Filter<Indicador>(f => f.Codigo == codigo)
                .AddInclude(f => f.Metas);

            // FirstOrDefault returns null when no indicator has the given code.
            return this.Find(filtro).FirstOrDefault();
        }

        public FonteDados GetSourceByUid(int uidSource)
        {
            // First throws InvalidOperationException when no source in the list has that UID.
            return (from s in SSources
                    where s.UID == uidSource
                    select s).First();
        }

        public void SalvarMetas(Indicador indicador)
        {
            (this.Repository as IIndicadorRepository).SalvarMetas(indicador);
        }
    }
}
