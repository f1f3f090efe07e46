/*
 * Declares the service contract for Diagnostico records keyed by int. It adds farm and date
 * finders, a lookup by farm, numero and date, and a bool validation.
 */
using System.Collections.Generic;
using Galrovik.Service;
using System;

namespace Selsato.Coletor
{
    public interface IDiagnosticoService : IDataService<int, Diagnostico>, IServicePull<int, Diagnostico>, IServicePush<int, Diagnostico>
    {
        IList<Diagnostico> FindAllByFazenda(int idFaz);
        IList<Diagnostico> FindAllByFazendaAndData(int idFaz, DateTime dataDiag);
        Diagnostico GetByFazendaAndBrincoAndData(int idFaz, string numero, DateTime dataDiag);
        /// <summary>
        /// The ecc argument is a nullable decimal, so callers may pass no value for it.
        /// </summary>
        bool validaDadosDiagnostico(int idFaz, string numero, DateTime dataDiagnostico, string resultado, int idDiagnostico, decimal? ecc);
        Diagnostico GetByFazendaAndBrincoAndDataComIDDiferente(int idFaz, string numero, DateTime dataDiagnostico, string resultado, int idDiagnostico);
    }
}
