using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Galrovik;

namespace Selsato.Analise.Tests
{
    /// <summary>
    /// The data directory of the tests (the DataDirectory setting), laid out as the installer
    /// leaves it, and farm files made from the Selsato Desktop stand-in.
    /// </summary>
    static partial class Dados
    {
        public static string Pasta { get { return ApplicationEnvironment.Current.GetDataDirectory(); } }

        /// <summary>
        /// An empty data directory with the template databases, extrator/ and corrompidos/.
        /// </summary>
        public static void Reset()
        {
            if (Directory.Exists(Pasta))
                Directory.Delete(Pasta, true);
            Directory.CreateDirectory(Path.Combine(Pasta, "extrator"));
            Directory.CreateDirectory(Path.Combine(Pasta, "corrompidos"));
            foreach (var db in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates"), "*.db"))
                File.Copy(db, Path.Combine(Pasta, Path.GetFileName(db)));
        }

        /// <summary>
        /// Builds a farm file with isql-fb from stubs/selsato-desktop/fazenda.sql (or the given
        /// script).
        /// </summary>
        public static string CriarFazenda(string arquivo, string script = null)
        {
            script = script ?? File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fazenda.sql"));
            var isql = Process.Start(new ProcessStartInfo("isql-fb", "-q") { RedirectStandardInput = true, UseShellExecute = false });
            isql.StandardInput.Write($"CREATE DATABASE '{arquivo}' USER 'SYSDBA';\n{script}");
            isql.StandardInput.Close();
            isql.WaitForExit();
            if (isql.ExitCode != 0 || !File.Exists(arquivo))
                throw new Exception("isql-fb não criou " + arquivo);
            return arquivo;
        }

        /// <summary>
        /// Fills dados.db from a farm file as the Extrator's generic jobs do: each active job of
        /// config.db runs preComando on dados.db, selectOrigem on the farm file, and inserts its
        /// rows into tabelaDestino.
        /// </summary>
        public static void Extrair(string fdb, int uidFazenda)
        {
            using (var config = Sqlite("config.db"))
            using (var dados = Sqlite("dados.db"))
            using (var origem = new FbConnection($"User=SYSDBA;Password=masterkey;Database={fdb};ServerType=1;Pooling=false"))
            {
                origem.Open();
                foreach (DataRow job in Select(config, "SELECT * FROM Job WHERE ativo = 1 ORDER BY ordem").Rows)
                {
                    var intervalo = Convert.ToInt32(job["periodoExecuaoIntervalo"]);
                    var inicio = (string)job["periodoExecucaoTipo"] == "M" ? DateTime.Now.AddMonths(-intervalo) : DateTime.Now.AddYears(-intervalo);
                    Func<string, string> sql = s => s.Replace("@startDate", inicio.ToString("yyyy-MM-dd")).Replace("@endDate", DateTime.Now.ToString("yyyy-MM-dd"))
                        .Replace("@datRef", DateTime.Now.ToString("yyyy-MM-dd")).Replace("@uidFazenda", uidFazenda.ToString());
                    Executar(dados, sql((string)job["preComando"]));
                    foreach (DataRow row in Select(origem, sql((string)job["selectOrigem"])).Rows)
                        using (var insert = new SQLiteCommand($"INSERT INTO {job["tabelaDestino"]} VALUES ({string.Join(",", new string[row.ItemArray.Length].Select((_, i) => "@p" + i))})", dados))
                        {
                            for (var i = 0; i < row.ItemArray.Length; i++)
                                insert.Parameters.AddWithValue("@p" + i, row[i]);
                            insert.ExecuteNonQuery();
                        }
                }
            }
        }

        public static SQLiteConnection Sqlite(string nome)
        {
            var conexao = new SQLiteConnection("Data Source=" + Path.Combine(Pasta, nome));
            conexao.Open();
            return conexao;
        }

        public static DataTable Select(IDbConnection conexao, string sql)
        {
            using (var cmd = conexao.CreateCommand())
            {
                cmd.CommandText = sql;
                var tabela = new DataTable();
                using (var reader = cmd.ExecuteReader())
                    tabela.Load(reader);
                return tabela;
            }
        }

        public static void Executar(IDbConnection conexao, string sql)
        {
            using (var cmd = conexao.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }
    }
}
