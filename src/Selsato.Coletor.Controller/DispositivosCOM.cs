/*
 * Opens serial ports for the active devices and keeps them in a single static list that every
 * caller shares. ConectarPortas loads every device record, closes whatever ports the previous call
 * left in the list, and then starts a fresh list. For each port name the system currently reports,
 * it creates and opens one port for each device with Status 1 whose PortName matches that name. If
 * a port fails to open, the device is deactivated through the service and a warning is shown.
 */
using Selsato.Coletor.Constantes;
using Galrovik;
using Galrovik.Data;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO.Ports;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

namespace Selsato.Coletor.Controller
{
    public static class DispositivosCOM
    {
        public static List<SerialPort> SerialPortList { get; set; }
        private static SerialPort serialPort { get; set; }

        /// <summary>
        /// Each read asks ApplicationBroker for a new service, because nothing here caches the
        /// instance.
        /// </summary>
        private static IDispositivoService dispositivoService
        {
            get
            {
                return ApplicationBroker.Current.CreateDispositivoService();
            }
        }

        public static void DesconectarPortas()
        {
            IList<Dispositivo> lista = dispositivoService.FindAllDispositivos();
            
            // The list is null until the first ConectarPortas call, so there is nothing to close
            // then. Closed ports stay in the list until ConectarPortas replaces it.
            if (SerialPortList != null)
            {
                foreach (var item in SerialPortList)
                {
                    item.Close();
                }
            }
        }

        /// <summary>
        /// Rebuilds the port list on every call, closing the ports of the previous call first.
        /// </summary>
        public static void ConectarPortas()
        {
            IList<Dispositivo> lista = dispositivoService.FindAllDispositivos();
            DesconectarPortas();
            SerialPortList = new List<SerialPort>();

            serialPort = new SerialPort();

            if(SerialPortList != null)
            {
                // A device is considered only if its port name is currently reported by the
                // system. Matching is exact string equality, so "COM3" matches only a PortName of
                // "COM3".
                foreach (string s in SerialPort.GetPortNames())
                {
                    foreach (Dispositivo disp in lista)
                    {
                        if (disp.Status == 1 && disp.PortName == s)
                        {
                            serialPort = new SerialPort();
                            serialPort.PortName = disp.PortName;
                            // The port is added before Open is attempted, so a port that failed to
                            // open still sits in the list and is closed later with the rest.
                            SerialPortList.Add(serialPort);
                            if (!serialPort.IsOpen)
                            {
                                try
                                {
                                    serialPort.Open();
                                }
                                catch (Exception exp)
                                {
                                    // After deactivating the device and showing the exception
                                    // message, the loops continue with the remaining devices and
                                    // ports.
                                    ApplicationBroker.Current.CreateDispositivoService().desativaDispositivos(disp, disp.UID);
                                    MessageBox.Show(exp.Message, "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }
                    }
                }
            }
        }

    }
}
