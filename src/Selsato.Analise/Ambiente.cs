/*
 * Holds one analysis environment: a farm, the sectors chosen in it, a database path and a
 * reference date. The base type reports itself valid and takes its name from the farm, or null
 * when no farm is set.
 */
using System;
using System.Collections.Generic;

namespace Selsato.Analise
{
    public class Ambiente
    {
        public Fazenda Fazenda { get; set; }

        public IList<Setor> SetoresSelecionados { get; set; }

        public string DataBasePath { get; set; }
        
        public DateTime DataReferencia { get; set; }

        public DateTime GetDataUltimaAlteracao()
        {
            // Asks the ambiente service from ApplicationBroker for the last change date of the
            // database at DataBasePath on every call, with nothing cached.
            return Galrovik.ApplicationBroker.Current.CreateAmbienteService().GetUltimaDataAlteracao(DataBasePath);
        }

        public virtual string Nome
        {
            get
            {
                return Fazenda?.Nome;
            }
        }

        public virtual bool IsValid
        {
            get
            {
                return true;
            }
        }
    }
}
