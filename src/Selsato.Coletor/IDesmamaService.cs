/*
 * Declares the service contract for Desmama records keyed by int: the generic data, pull and push
 * services plus an insert, a bool validation and a lookup by farm, numero, date and id.
 */
using Galrovik.Service;
using System;

namespace Selsato.Coletor
{
    public interface IDesmamaService : IDataService<int, Desmama>, IServicePull<int, Desmama>, IServicePush<int, Desmama>
    {
        void insereDesmama(int idFaz, string numero, DateTime dataDesmama, string observacao);

        bool validaDadosDesmama(int idFaz, string numero, DateTime dataDesmama, int idDesmama);

        Desmama GetByFazendaAndBrincoAndDataComIDDiferente(int idFaz, string numero, DateTime dataDesmama, int idDesmama);
    }
}
