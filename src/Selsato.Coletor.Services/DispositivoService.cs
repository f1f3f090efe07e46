/*
 * Looks up, updates, validates and deletes the serial devices of type "bastao" or "balanca" stored
 * in the local database. Queries filter by port, type, model, UID and Status, and the "Ativo"
 * lookups treat Status 1 as active. The atualiza methods derive Status from the port name before
 * saving. SalvarDispositivo saves only after ValidaDadosDispositivo passes, and that method
 * reports problems through warning boxes.
 */
using Galrovik.Data;
using Galrovik.Service;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Selsato.Coletor
{
    public class DispositivoService : DataService<int, Dispositivo>, IDispositivoService
    {
        // Cria lista de dispositivos
        public IList<Dispositivo> FindAllDispositivos()
        {
            return FindAll();
        }

        /// <summary>
        /// Returns the first device on the given port with Status 1, or null when none matches.
        /// </summary>
        public Dispositivo FindDispositivoPorPortaComAtiva(string portaCom)
        {
            var filtro = new Filter<Dispositivo>(a => a.PortName == portaCom && a.Status == 1);
            return Find(filtro).FirstOrDefault();
        }

        public IList<Dispositivo> FindAllBastao()
        {
            var filtro = new Filter<Dispositivo>(a => a.Tipo == "bastao");
            return Find(filtro).ToList();
        }

        public IList<Dispositivo> FindBastaoAtivo()
        {
            var filtro = new Filter<Dispositivo>(a => a.Status == 1 && a.Tipo == "bastao");
            return Find(filtro).ToList();
        }

        public IList<Dispositivo> FindBalancaAtivo()
        {
            var filtro = new Filter<Dispositivo>(a => a.Status == 1 && a.Tipo == "balanca");
            return Find(filtro).ToList();
        }

        public IList<Dispositivo> FindAllBalanca()
        {
            var filtro = new Filter<Dispositivo>(a => a.Tipo == "balanca");
            return Find(filtro).ToList();
        }

        /// <summary>
        /// Matches on ModeloEquipamento alone, so a device of either type with that model can be
        /// returned; FindBalancaModelo uses the same filter.
        /// </summary>
        public Dispositivo FindBastaoModelo(string modelo)
        {
            var filtro = new Filter<Dispositivo>(a => a.ModeloEquipamento == modelo);
            return Find(filtro).FirstOrDefault();
        }

        public Dispositivo FindBalancaModelo(string modelo)
        {
            var filtro = new Filter<Dispositivo>(a => a.ModeloEquipamento == modelo);
            return Find(filtro).FirstOrDefault();
        }

        /// <summary>
        /// Only an exact empty string counts as no port: Status becomes 0 and the stored PortName
        /// is kept. Any other value sets Status 1 and stores the port.
        /// </summary>
        public void atualizaDispositivoBastao(Dispositivo dispositivo, string portName)
        {
            if (portName == "")
            {
                dispositivo.Status = 0;
            }
            else
            {
                dispositivo.Status = 1;
                dispositivo.PortName = portName;

            }

            Save(dispositivo, DataOperation.Update);
        }

        /// <summary>
        /// PortName is cleared only when the device has Status 1 and its UID equals the given UID.
        /// Status itself is not touched, and Save runs in every case.
        /// </summary>
        public void desativaDispositivos(Dispositivo dispositivo, int UID)
        {
            if (dispositivo.Status == 1 && dispositivo.UID == UID)
            {
                dispositivo.PortName = "";
            }

            Save(dispositivo, DataOperation.Update);
        }

        public void atualizaDispositivoBalanca(Dispositivo dispositivo, string portName)
        {
            if (portName == "")
            {
                dispositivo.Status = 0;
            }
            else
            {
                dispositivo.Status = 1;
                dispositivo.PortName = portName;

            }

            Save(dispositivo, DataOperation.Update);
        }

        public Dispositivo FindByUId(int uid)
        {
            var filtro = new Filter<Dispositivo>(
                a => a.UID == uid
                );
            Dispositivo retorno = null;
            // The lookup runs only if the filter reports it is not empty; otherwise null is
            // returned.
            if (filtro.IsEmpty == false)
            {
                retorno = Find(filtro).FirstOrDefault();
            }
            return retorno;
        }
        public void SalvarDispositivo(Dispositivo dispositivo, DataOperation operacao)
        {
            // An invalid device is not saved, and the void return gives the caller no signal
            // beyond the warning box already shown.
            if (!ValidaDadosDispositivo(dispositivo))
                return;
            Save(dispositivo, operacao);
        }

        // Exclui um dispositivo da tabela
        public void DeletaDispositivo(int uid)
        {
            var filtro = new Filter<Dispositivo>(
                a => a.UID == uid
                );
            Delete(filtro);
        }

        // Faz a validação dos Dados do Dispositivo
        public bool ValidaDadosDispositivo(Dispositivo dispositivo)
        {
            // Checks stop at the first missing field, model before port, and whitespace-only
            // values count as missing.
            if (string.IsNullOrWhiteSpace(dispositivo.ModeloEquipamento))
            {
                MessageBox.Show(string.Format("{0} é um campo obrigatório.", "Modelo do bastão"), "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }


            if (string.IsNullOrWhiteSpace(dispositivo.PortName))
            {
                MessageBox.Show(string.Format("{0} é um campo obrigatório.", "Porta COM"), "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

    }
}
