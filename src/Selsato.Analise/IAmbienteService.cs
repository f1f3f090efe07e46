/*
 * Service contract for environments (Ambiente). It lists local environments with an optional
 * folder and read option, and lists remote ones for given credentials. It downloads and imports
 * environments, reprocesses an environment or an index by its UID, and reads or writes the last
 * change date kept for each data file.
 */
using System;
using System.Collections.Generic;

namespace Selsato.Analise
{
    public interface IAmbienteService
    {
        Ambiente[] GetAmbientes();
        Ambiente[] GetAmbientes(string pastaDados);
        AmbienteRemoto[] GetAmbientesRemotos(string userName, string password);
        Ambiente[] GetAmbientes(string pastaDados, OpcaoLeituraAmbiente opcaoLeitura);
        Ambiente[] BaixarAmbientes(IEnumerable<AmbienteRemoto> ambientesRemotos);
        Ambiente[] ImportarAmbientes(IEnumerable<Ambiente> ambientes);
        Ambiente[] ReprocessarAmbiente(Ambiente ambiente);
        void ReprocessarIndice(int uidIndice);
        DateTime GetUltimaDataAlteracao(string arquivoDados);
        void SetUltimaDataAlteracao(string arquivoDados, DateTime dataAlteracao);
    }
}
