/*
 * Manages the application's data environments, which are database files in its data directory. It
 * reads them through the repository, logs in to the web server to list remote environments,
 * downloads and restores their backups, and copies or re-registers local files. Each download,
 * import or reprocess deletes any file with the same name under the "extrator" folder. It also
 * writes a ".info" file beside the database, holding the time of the change, which
 * GetUltimaDataAlteracao reads back. GetAmbientesRemotos must make its requests in order, since
 * the session id taken from the first is sent with the later ones. Repository must be set before
 * any method that uses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Collections;

namespace Selsato.Analise
{
    public class AmbienteService : IAmbienteService
    {
        /// <summary>
        /// The {n} placeholders are filled by string.Format: the login URL takes user, password and
        /// session id, and the others take the security hash and then the session id or the remote
        /// code.
        /// </summary>
        private const string SJSessionIdUrl = "/selsatoweb/login/Index";
        private const string SSecurityLoginUrl = "/selsatoweb/login/selsatoweb_security?username={0}&password={1}&JSESSIONID={2}";
        private const string SRecebeFazendasUrl = "/selsatoweb/login/process/Semaforo?ACAO=recebeListaFazendasXML&hash={0}&JSESSIONID={1}";
        private const string SJsessionIDTag = "JSESSIONID=";
        private const string SUltimoBackupUrl = "/selsatoweb/login/process/Semaforo?ACAO=retornaUltimoBackup&hash={0}&id_selsato={1}";

        public IAmbienteRepository Repository { get; set; }

        public Ambiente[] GetAmbientes()
        {
            return GetAmbientes(Galrovik.ApplicationEnvironment.Current.GetDataDirectory());
        }

        public Ambiente[] GetAmbientes(string pastaDados)
        {
            // Passes fixed reading options with IgnorarInvalido and MoverInvalido both on; the
            // next overload lets the caller choose them.
            return this.Repository.GetAmbientes(pastaDados, new OpcaoLeituraAmbiente() { IgnorarInvalido = true, MoverInvalido = true });
        }
        public Ambiente[] GetAmbientes(string pastaDados, OpcaoLeituraAmbiente opcaoLeitura)
        {
            return this.Repository.GetAmbientes(pastaDados, opcaoLeitura);
        }

        public AmbienteRemoto[] GetAmbientesRemotos(string userName, string password)
        {
            using (var client = HttpClientExtension.CreateClient(Galrovik.ApplicationEnvironment.Current.GetSelsatoWebUrl()))
            {
                // HttpResponseMessage.ToString renders the status line and headers, so a
                // Set-Cookie header carrying the session id shows up in this text even though the
                // body is never read.
                var result = client.GetAsync(SJSessionIdUrl).Result.ToString();

                if (result.Contains(SJsessionIDTag))
                {
                    // Example: text holding "JSESSIONID=ABC123; Path=/" puts indexStart on the
                    // 'A', and count is 6, the distance to the next ';', giving sessionId
                    // "ABC123".
                    int indexStart = result.IndexOf(SJsessionIDTag) + SJsessionIDTag.Length;
                    int count = result.IndexOf(';', indexStart) - indexStart;
                    string sessionId = result.Substring(indexStart, count);

                    // Both credentials are escaped for the query string, and null becomes an empty
                    // string.
                    var securityResult = client.GetString(string.Format(SSecurityLoginUrl, Uri.EscapeDataString(userName ?? string.Empty), Uri.EscapeDataString(password ?? string.Empty), sessionId));

                    // A login reply containing "incorretos", in any letter case, is rejected; any
                    // other reply is taken as a successful login.
                    if (securityResult.ToLower().Contains("incorretos"))
                    {
                        throw new ApplicationException("Usuário ou senha inválida");
                    }

                    // This reuses the same client and session id, and the reply is parsed as an
                    // XML array of AmbienteRemoto under a root named "list".
                    return client.GetObjectFromXml<AmbienteRemoto>(string.Format(SRecebeFazendasUrl, Galrovik.ApplicationEnvironment.Current.GetSecurityHash(), sessionId));
                }
                else
                {
                    throw new Exception("JSessionId não encontrado");
                }
            }
        }

        /// <summary>
        /// For each remote environment, in input order, it recreates a work folder named after
        /// CodigoBanco and downloads the latest backup zip into it. It then extracts the zip,
        /// restores the first .fbk found into dadosNNN.fdb, drops the extractor copy, loads the
        /// environment, writes the .info file and removes the work folder.
        /// </summary>
        public Ambiente[] BaixarAmbientes(IEnumerable<AmbienteRemoto> ambientesRemotos)
        {
            string diretorioDados = Galrovik.ApplicationEnvironment.Current.GetDataDirectory();

            List<Ambiente> retorno = new List<Ambiente>();
            // BaseAddress lets the relative backup URL resolve against the web URL; this request
            // carries the hash and CodigoWeb but no session id.
            using (var client = new WebClient())
            {
                client.BaseAddress = Galrovik.ApplicationEnvironment.Current.GetSelsatoWebUrl();
                foreach (var ambienteRemoto in ambientesRemotos)
                {
                    var url = string.Format(SUltimoBackupUrl, Galrovik.ApplicationEnvironment.Current.GetSecurityHash(), ambienteRemoto.CodigoWeb);

                    string diretorio = Path.Combine(diretorioDados, ambienteRemoto.CodigoBanco.ToString());

                    // Clearing the folder first matters because ZipFile.ExtractToDirectory throws
                    // when a file it would write already exists.
                    if (Directory.Exists(diretorio))
                    {
                        Directory.Delete(diretorio, true);
                    }

                    Directory.CreateDirectory(diretorio);

                    string arquivo = Path.Combine(diretorio, string.Format("Dados_{0}.zip", ambienteRemoto.CodigoBanco));

                    // Example: CodigoBanco 7 gives "dados007.fdb", and 1234 gives "dados1234.fdb",
                    // since PadLeft only pads and never cuts.
                    string arquivoBanco = Path.Combine(diretorioDados, "dados" + ambienteRemoto.CodigoBanco.ToString().PadLeft(3, '0') + ".fdb");

                    client.DownloadFile(url, arquivo);

                    ZipFile.ExtractToDirectory(arquivo, diretorio);

                    // If the archive holds no .fbk, indexing [0] throws and the loop stops;
                    // environments already restored stay restored but are not returned.
                    string arquivoBackup = Directory.GetFiles(diretorio, "*.fbk")[0];

                    this.Repository.RestoreDataBase(arquivoBackup, arquivoBanco);

                    var pastaIndice = Path.Combine(diretorioDados, "extrator");
                    //correção de erro quando se atualiza o ambientes que já existem e o extrator já foi realizado. 
                    if (Directory.Exists(pastaIndice))
                    {
                        // The Exists check covers the folder, because File.Delete accepts a
                        // missing file but throws on a missing directory.
                        File.Delete(Path.Combine(pastaIndice, Path.GetFileName(arquivoBanco)));
                    }

                    retorno.Add(this.Repository.GetAmbienteFromDataFilePath(arquivoBanco));

                    //Adiciona um arquivo com o timestamp para indicar a data e hora da extração
                    SetUltimaDataAlteracao(arquivoBanco, DateTime.Now);

                    // A failed cleanup is ignored so that it does not stop the remaining
                    // downloads; the next download for the same CodigoBanco deletes the folder
                    // anyway.
                    try
                    {
                        Directory.Delete(diretorio, true);
                    }
                    catch
                    {
                        //Não faz nada. Pasta temporária aberta em outro processo
                    }
                }

                return retorno.ToArray();
            }
        }

        /// <summary>
        /// Takes the first line of the ".info" file and parses it with Convert.ToDateTime under the
        /// current culture; if there is no such file it returns DateTime.MinValue.
        /// </summary>
        public DateTime GetUltimaDataAlteracao(string arquivoDados)
        {
            string caminhoArquivoUltimaAlteracao = arquivoDados + ".info";
            if (File.Exists(caminhoArquivoUltimaAlteracao))
            {
                return Convert.ToDateTime(File.ReadLines(caminhoArquivoUltimaAlteracao).First());
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        public void SetUltimaDataAlteracao(string arquivoDados, DateTime dataAlteracao)
        {
            // Overwrites the file with a time to the second, so fractions of a second are not
            // kept.
            File.WriteAllText(arquivoDados + ".info", dataAlteracao.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        //Importa um arquivo .fdb copiando-o para a pasta Dados do Selsato
        public Ambiente[] ImportarAmbientes(IEnumerable<Ambiente> ambientes)
        {
            List<Ambiente> retorno = new List<Ambiente>();

            var pastaDados = Galrovik.ApplicationEnvironment.Current.GetDataDirectory();

            foreach (Ambiente ambiente in ambientes)
            {
                // The copy keeps the source file name, so an existing file with that name in the
                // data folder is overwritten; a file already there is not copied onto itself.
                var caminhoFdb = Path.Combine(pastaDados, Path.GetFileName(ambiente.DataBasePath));

                if (Path.GetFullPath(ambiente.DataBasePath) != Path.GetFullPath(caminhoFdb))
                    File.Copy(ambiente.DataBasePath, caminhoFdb, true);

                var pastaIndice = Path.Combine(pastaDados, "extrator");
                if (Directory.Exists(pastaIndice))
                {
                    // The extractor entry is matched on the source file name, which is also the
                    // name of the copy in the data folder.
                    File.Delete(Path.Combine(pastaIndice, Path.GetFileName(ambiente.DataBasePath)));
                }

                //Adiciona um arquivo com o timestamp para indicar a data e hora da importação
                retorno.Add(this.Repository.GetAmbienteFromDataFilePath(caminhoFdb));
                SetUltimaDataAlteracao(caminhoFdb, DateTime.Now);
            }

            return retorno.ToArray();
        }

        /// <summary>
        /// Nothing is copied here: only the file name of DataBasePath is used, so the file of that
        /// name in the data folder is loaded even when the given path points elsewhere. It returns
        /// an array holding that one environment.
        /// </summary>
        public Ambiente[] ReprocessarAmbiente(Ambiente ambiente)
        {
            List<Ambiente> retorno = new List<Ambiente>();

            var pastaDados = Galrovik.ApplicationEnvironment.Current.GetDataDirectory();

            var caminhoFdb = Path.Combine(pastaDados, Path.GetFileName(ambiente.DataBasePath));

            var pastaIndice = Path.Combine(pastaDados, "extrator");
            if (Directory.Exists(pastaIndice))
            {
                File.Delete(Path.Combine(pastaIndice, Path.GetFileName(ambiente.DataBasePath)));
            }

            //Adiciona um arquivo com o timestamp para indicar a data e hora da importação
            retorno.Add(this.Repository.GetAmbienteFromDataFilePath(caminhoFdb));
            SetUltimaDataAlteracao(caminhoFdb, DateTime.Now);

            return retorno.ToArray();
        }

        public void ReprocessarIndice(int uidIndice)
        {
            throw new NotImplementedException();
        }
    }
}
