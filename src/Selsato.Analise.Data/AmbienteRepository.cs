/*
 * Builds Ambiente objects from Firebird data files and sorts out the files that cannot be read.
 * GetAmbientes scans a folder for .fdb files and passes each one to DoGetAmbiente. DoGetAmbiente
 * opens a DataContext on the file and reads its farm and sectors. When a file fails, the
 * OpcaoLeituraAmbiente flags decide two things: whether the file is moved to the corrupted-files
 * folder and logged, and whether it still appears in the result as an AmbienteInvalido. Restoring
 * a backup is passed straight to DataContext.
 */
using Galrovik;
using Galrovik.Helpers;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Selsato.Analise
{
    public class AmbienteRepository : IAmbienteRepository
    {
        /// <summary>
        /// Both the first-farm query and the sector query are enumerated inside the using block,
        /// with FirstOrDefault and ToArray, so they run before the context and its connection are
        /// disposed. A file with no FAZENDA row is treated as corrupted. SetoresSelecionados starts
        /// with every sector, so an unfiltered Ambiente selects all of them.
        /// </summary>
        private Ambiente DoGetAmbiente(string dataFilePath)
        {
            try
            {
                using (var sa = new DataContext(dataFilePath))
                {
                    Fazenda fazenda = sa.SelectFazendas().FirstOrDefault();
                    if (fazenda != null)
                    {
                        fazenda.Setores = sa.SelectSetores().ToArray();
                        return new Ambiente()
                        {
                            DataBasePath = dataFilePath,
                            Fazenda = fazenda,
                            SetoresSelecionados = fazenda.Setores.ToList()
                        };
                    }
                    else
                    {
                        // This exception is not an FbException, so the catch below lets it pass
                        // unchanged to the caller.
                        throw new BancoDadosCorrompidoException(dataFilePath);
                    }
                }
            }
            catch (FbException ex)
            {
                // Any Firebird error, such as a damaged file or a failed connection, becomes the
                // same corruption exception, with the original kept as the inner exception.
                throw new BancoDadosCorrompidoException(dataFilePath, ex);
            }
        }

        public Ambiente[] GetAmbientes(string pastaDados, OpcaoLeituraAmbiente opcao)
        {
            var list = new List<Ambiente>();

            // Only files directly in pastaDados are scanned, not subfolders.
            foreach (var a in IOHelper.GetFilesByExtension(pastaDados, SearchOption.TopDirectoryOnly, ".fdb"))
            {
                try
                {
                    list.Add(DoGetAmbiente(a));
                }
                catch (BancoDadosCorrompidoException ex)
                {
                    Trace.WriteLine(ex);
                    try
                    {
                        // The move happens before the invalid entry is built, so DataBasePath in
                        // that entry keeps the original path, not the file's new location.
                        if (opcao.MoverInvalido)
                            MoverAmbienteInvalido(a, ex);

                        if (!opcao.IgnorarInvalido)
                            list.Add(new AmbienteInvalido()
                            {
                                Fazenda = Fazenda.Empty,
                                DataBasePath = a,
                                Error = ex,
                                SetoresSelecionados = new Setor[] { }
                            });
                    }
                    catch { }
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Moves the file first and then appends a block to log.log in the same folder. The block
        /// has a line of 80 '=' characters, the timestamp with the file name, the full exception
        /// text, and a closing line of 80 '='.
        /// </summary>
        private static void MoverAmbienteInvalido(string dbFile, BancoDadosCorrompidoException ex)
        {
            var pastaDados = ApplicationEnvironmentExtension.GetPastaArquivosCorrompidos(ApplicationEnvironment.Current);

            var arquivoLog = Path.Combine(pastaDados, "log.log");

            IOHelper.MoveFileToFolder(dbFile, pastaDados);
            var sb = new StringBuilder();
            sb.AppendLine("".PadLeft(80, '='));
            sb.Append("[" + DateTimeHelper.ToShortDateTimeString(DateTime.Now) + "] ");
            sb.AppendLine(Path.GetFileName(dbFile));
            sb.AppendLine(ex.ToString());
            sb.AppendLine("".PadLeft(80, '='));

            File.AppendAllText(arquivoLog, sb.ToString());
        }

        /// <summary>
        /// Unlike GetAmbientes, this does not catch anything, so a corrupted file reaches the
        /// caller as BancoDadosCorrompidoException.
        /// </summary>
        public Ambiente GetAmbienteFromDataFilePath(string dataFilePath)
        {
            return DoGetAmbiente(dataFilePath);
        }

        public void RestoreDataBase(string backupFileName, string dataFilePath)
        {
            DataContext.RestoreDataBase(backupFileName, dataFilePath);
        }
    }
}
