/*
 * Declares the service contract for Inseminacao records keyed by int. It adds farm and date
 * finders, lookups by farm, numero and date, and a bool validation.
 */
using System.Collections.Generic;
using Galrovik.Service;
using System;

namespace Selsato.Coletor
{
    public interface IInseminacaoService : IDataService<int, Inseminacao>, IServicePull<int, Inseminacao>, IServicePush<int, Inseminacao>
    {
        IList<Inseminacao> FindAllByFazenda(int idFaz);
        IList<Inseminacao> FindAllByFazendaAndData(int idFaz, DateTime dataInseminacao);
        Inseminacao GetByFazendaAndBrincoAndData(int idfaz, string numero, DateTime dataInseminacao);
        /// <summary>
        /// Takes the reprodutor as a plain string and ecc as a nullable decimal.
        /// </summary>
        bool validaDadosInseminacao(int idFaz, string numero, string reprodutor, DateTime dataInseminacao, int idInseminacao, decimal? ecc);
        Inseminacao GetByFazendaAndBrincoAndDataComIDDiferente(int idFaz, String numero, DateTime dataInseminacao, int idInseminacao);
    }
}
