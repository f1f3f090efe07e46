/*
 * Declares the service contract for Dispositivo records keyed by int. It offers lookups by COM
 * port, uid and model, separate finders for the Bastao and Balanca kinds, save and delete
 * operations, and a bool validation.
 */
using System;
using System.Collections.Generic;
using Galrovik.Service;
using Galrovik.Data;

namespace Selsato.Coletor
{
    public interface IDispositivoService : IDataService<int, Dispositivo>, IServicePull<int, Dispositivo>, IServicePush<int, Dispositivo>
    {
        IList<Dispositivo> FindAllDispositivos();

        Dispositivo FindDispositivoPorPortaComAtiva(string portaCom);

        Dispositivo FindByUId(int uid);

        /// <summary>
        /// Unlike the inherited push, this save also takes a DataOperation value from Galrovik.Data
        /// next to the device.
        /// </summary>
        void SalvarDispositivo(Dispositivo dispositivo, DataOperation operacao);

        void DeletaDispositivo(int uid);

        bool ValidaDadosDispositivo(Dispositivo dispositivo);
        IList<Dispositivo> FindAllBastao();
        /// <summary>
        /// Takes the port name as a separate string next to the device; atualizaDispositivoBalanca
        /// below has the same shape.
        /// </summary>
        void atualizaDispositivoBastao(Dispositivo dispositivo, String portName);
        void atualizaDispositivoBalanca(Dispositivo dispositivo, String portName);
        IList<Dispositivo> FindAllBalanca();
        Dispositivo FindBastaoModelo(string modelo);
        Dispositivo FindBalancaModelo(string modelo);

        IList<Dispositivo> FindBastaoAtivo();
        IList<Dispositivo> FindBalancaAtivo();

        void desativaDispositivos(Dispositivo dispositivo, int UID);
    }
}
