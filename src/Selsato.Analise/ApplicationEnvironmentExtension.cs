/*
 * Extension methods on ApplicationEnvironment that supply file locations, event log names, service
 * endpoints and a job count. The configuration and BI database paths and the folder for corrupted
 * files sit directly under one data directory, resolved once and cached in a static field. Other
 * values are either read from settings with a default passed to Read, or returned as constants.
 */
using Galrovik;
using System;
using System.IO;

namespace Selsato.Analise
{
    public static class ApplicationEnvironmentExtension
    {
        const string SDataPathBase = @"Selsato\Analise\v1.8";
        const string SPastaArquivosCorrompidos = "corrompidos";

        /// <summary>
        /// Cached for the life of the process: the first GetDataDirectory call fixes it, and later
        /// changes to the DataDirectory setting are not seen.
        /// </summary>
        static string SDataDirectory = null;

        public static string GetDataDirectory(this ApplicationEnvironment applicationEnvironment)
        {
            if (SDataDirectory == null)
            {
                // A missing or empty setting falls back to CommonApplicationData, e.g.
                // C:\ProgramData\Selsato\Analise\v1.8.
                var defaultDataDirectory = applicationEnvironment.Read("DataDirectory", (string)null);
                if (string.IsNullOrEmpty(defaultDataDirectory))
                {
                    defaultDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), SDataPathBase);
                }
                SDataDirectory = defaultDataDirectory;
            }
            return SDataDirectory;
        }

        /// <summary>
        /// Only builds the path; nothing here creates the folder.
        /// </summary>
        public static string GetPastaArquivosCorrompidos(this ApplicationEnvironment applicationEnvironment)
        {
            return Path.Combine(applicationEnvironment.GetDataDirectory(), SPastaArquivosCorrompidos);
        }

        public static string GetConfigDataBasePath(this ApplicationEnvironment applicationEnvironment)
        {
            // The file name comes from ConfigDataBaseName, with config.db passed as the default,
            // and is joined to the cached data directory.
            var dbName = applicationEnvironment.Read("ConfigDataBaseName", "config.db");
            return Path.Combine(applicationEnvironment.GetDataDirectory(), dbName);
        }

        public static string GetBIDataBasePath(this ApplicationEnvironment applicationEnvironment)
        {
            // Same pattern as the configuration database, using BIDataBaseName and dados.db.
            var dbName = applicationEnvironment.Read("BIDataBaseName", "dados.db");
            return Path.Combine(applicationEnvironment.GetDataDirectory(), dbName);
        }

        /// <summary>
        /// Through EventLogHelper, log "Selsato.Analise" and source "Extrator" are registered as
        /// source "Selsato.Analise=&gt;Extrator".
        /// </summary>
        public static string GetEventLogName(this ApplicationEnvironment appEnvironment)
        {
            return "Selsato.Analise";
        }

        /// <summary>
        /// This source and the one below share the single log returned by GetEventLogName.
        /// </summary>
        public static string GetEventSourceNameExtrator(this ApplicationEnvironment appEnvironment)
        {
            return "Extrator";
        }

        public static string GetEventSourceNameAnalise(this ApplicationEnvironment appEnvironment)
        {
            return "Aplicação";
        }

        public static string GetServiceNameExtrator(this ApplicationEnvironment appEnvironment)
        {
            return "Selsato Analise: Extrator de dados";
        }

        /// <summary>
        /// Returned as a constant, not read from settings.
        /// </summary>
        public static string GetSecurityHash(this ApplicationEnvironment appEnvironment)
        {
            return "SECURITY_HASH_PLACEHOLDER";
        }

        public static string GetSelsatoWebUrl(this ApplicationEnvironment appEnvironment)
        {
            return appEnvironment.Read("SelsatoWebUrl", "http://www.agro-portal.example");
        }

        public static int GetNumeroJobsParalelo(this ApplicationEnvironment appEnvironment)
        {
            // Parses the setting with Convert.ToInt32, so "4" gives 4, the default "1" gives one
            // job, and a non-numeric value throws FormatException.
            return Convert.ToInt32(appEnvironment.Read("NumeroJobsParalelo", "1"));
        }

        /// <summary>
        /// The base address and the endpoint name are separate settings, defaulting to a local
        /// named-pipe address and ExtratorServiceManager.
        /// </summary>
        public static string GetUriExtratorServiceManager(this ApplicationEnvironment appEnvironment)
        {
            return appEnvironment.Read("UriExtratorServiceManager", "net.pipe://localhost/");
        }

        public static string GetAdressExtratorServiceManager(this ApplicationEnvironment appEnvironment)
        {
            return appEnvironment.Read("AdressExtratorServiceManager", "ExtratorServiceManager");
        }

        /// <summary>
        /// Follows the configured path, e.g. "...\Selsato.Analise.Extrator.WinService.exe" gives
        /// "Selsato.Analise.Extrator.WinService".
        /// </summary>
        public static string GetExtratorProcessName(this ApplicationEnvironment appEnvironment)
        {
            return Path.GetFileNameWithoutExtension(appEnvironment.GetExtratorPath());
        }

        public static string GetExtratorPath(this ApplicationEnvironment appEnvironment)
        {
            // Defaults to the service executable in BaseDirectory; GetExtratorProcessName derives
            // from this value, so a configured path changes both.
            return appEnvironment.Read("ExtratorPath", Path.Combine(appEnvironment.BaseDirectory, "Selsato.Analise.Extrator.WinService.exe"));
        }

        /// <summary>
        /// The manual and video addresses are constants, unlike GetSelsatoWebUrl, which a setting
        /// can override.
        /// </summary>
        public static string GetUrlManual(this ApplicationEnvironment application)
        {
            return "http://www.agro-portal.example/docs/analises/manual_analises.pdf";
        }

        public static string GetUrlVideoAula(this ApplicationEnvironment application)
        {
            return "http://videos.agro-portal.example/lista.php?var=10";
        }
    }
}
