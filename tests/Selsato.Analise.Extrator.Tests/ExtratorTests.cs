/*
 * Tests the Extrator's job pipeline against the shared data folder that Dados resets before each
 * test, which is why parallel test runs are disabled for the assembly. The first test follows the
 * whole path. Pending jobs are found per farm, and the farm file is copied to the extrator folder
 * along with its change date. An Extrator hosted in a separate AppDomain then runs the jobs,
 * driven through the Analise wrapper. Finally the results are read back from dados.db and from the
 * JobLog in config.db. The other tests cover the manager's start and stop states, reconnection,
 * log reset, execution summaries, period arithmetic, and the job types' parameters and monthly
 * sampling.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Galrovik;
using Selsato.Analise.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selsato.Analise.Extrator.Tests
{
    public class ExtratorTests
    {
        public ExtratorTests()
        {
            // xUnit builds a new instance for every test, so each test starts from a freshly reset
            // data folder and config.db.
            Dados.Reset();
        }

        [Fact]
        public void ExecutaOsJobsPendentesDasFazendasPeloGerenciador()
        {
            // The Extrator never works on this file directly: the pending jobs below point at a
            // copy of it under the extrator subfolder.
            var fazenda = Dados.CriarFazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            var ambientes = ApplicationBroker.Current.CreateAmbienteService();
            // The change date is set an hour before today, so that jobs finishing during this test
            // count as done after the farm's last change.
            var alteracao = DateTime.Today.AddHours(-1);
            ambientes.SetUltimaDataAlteracao(fazenda, alteracao);
            // Job 1 as shipped, a monthly sample of the herd (JobAmostragemMes) and a job whose SQL fails.
            using (var config = Dados.Sqlite("config.db"))
                Dados.Executar(config, "UPDATE Job SET ativo = 0 WHERE uidJob IN (2, 3); " +
                    "INSERT INTO Job (uidJob, codigo, nome, jobFactory, selectOrigem, tabelaDestino, periodoExecucaoTipo, periodoExecuaoIntervalo, camposMedia, ativo, ordem) VALUES " +
                    "(4, 'Rebanho.Mes', 'Rebanho', 'jobfactory.amostragemMes', 'SELECT CDFAZENDA, COUNT(*) VACAS FROM ANIMAL WHERE CDFAZENDA = @uidFazenda GROUP BY CDFAZENDA', 'FRebanhoMes', 'M', 1, 'VACAS', 1, 4), " +
                    "(5, 'Falha', 'Falha', 'jobfactory.generic', 'SELECT X FROM TABELA_INEXISTENTE', 'FMatrizes', 'A', 2, NULL, 1, 5)");
            // Job 4 writes its monthly rows into FRebanhoMes, so that destination table is created
            // before anything runs.
            using (var dados = Dados.Sqlite("dados.db"))
                Dados.Executar(dados, "CREATE TABLE FRebanhoMes (uidFazenda INTEGER, vacas NUMERIC)");
            var service = ApplicationBroker.Current.CreateExtratorService();

            // With jobs 2 and 3 disabled, the single farm yields jobs 1, 4 and 5 in that order,
            // including job 5, whose SQL can only fail.
            var pendentes = service.FindAllPendingJobs().ToArray();

            Assert.Equal(new[] { 1, 4, 5 }, pendentes.Select(p => p.Job.UID));
            var copia = Path.Combine(Dados.Pasta, "extrator", "dados001.fdb");
            // Finding the pending jobs made the copy, and every job points at it; the copy carries
            // the original file's change date (next line).
            Assert.All(pendentes, p => Assert.Equal(copia, p.Ambiente.DataBasePath));
            Assert.Equal(alteracao, ambientes.GetUltimaDataAlteracao(copia));
            // Marking job 1 as started adds a JobLog row with status R and a message that names
            // the job 'Matrizes' and the farm.
            service.MarcaLogExecucaoIniciado(pendentes[0]);
            using (var config = Dados.Sqlite("config.db"))
            {
                var iniciado = Dados.Select(config, "SELECT statusExecucao, logExecucao FROM JobLog").Rows[0];
                Assert.Equal("R", iniciado[0]);
                Assert.StartsWith("Iniciando execução da tarefa 'Matrizes' para ser executada na fazenda 'Fazenda Boa Vista'", (string)iniciado[1]);
            }

            // The Extrator in a domain of the tests, driven as the Analise app does.
            var analise = Analise.Criar(Dados.ConfigurarEndereco(), out var dominio);
            try
            {
                // The Extrator runs on a background thread inside the Analise domain, so unloading
                // that domain in the finally block takes the Extrator down with it.
                analise.IniciarExtrator();
                // Esperar polls up to 120 times, 500 ms apart, which gives the Extrator about a
                // minute to start listening and answer Parado.
                Assert.True(Dados.Esperar(() => analise.GetStatus() == ExtratorServiceStatus.Parado));
                // The callback is registered before Toggle so that the status changes of this run
                // are recorded in Avisos.
                analise.InitCallback();
                Assert.Equal(ExtratorServiceStatus.Executando, analise.Toggle());
                // The tables are read only once two notices have arrived, which marks the run's
                // change to Executando and its end.
                Assert.True(Dados.Esperar(() => analise.Avisos.Length == 2));
            }
            finally
            {
                AppDomain.Unload(dominio);
            }

            using (var dados = Dados.Sqlite("dados.db"))
            {
                // Job 1 copied ten rows for farm 1 into FMatrizes.
                Assert.Equal(10L, Dados.Select(dados, "SELECT COUNT(*) FROM FMatrizes WHERE uidFazenda = 1").Rows[0][0]);
                // One row per month of the period (this one and the last), each the herd's average.
                Assert.Equal(new[] { "1|10", "1|10" }, Dados.Select(dados, "SELECT uidFazenda || '|' || vacas FROM FRebanhoMes").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
            }
            using (var config = Dados.Sqlite("config.db"))
            {
                // Ordered by job, the log shows S for jobs 1 and 4 and E for job 5, whose message
                // keeps the name of the missing table.
                var logs = Dados.Select(config, "SELECT uidJob, statusExecucao, logExecucao FROM JobLog ORDER BY uidJob").Rows;
                Assert.Equal(new object[] { 1L, 4L, 5L }, logs.Cast<System.Data.DataRow>().Select(l => l[0]));
                Assert.Equal(new object[] { "S", "S", "E" }, logs.Cast<System.Data.DataRow>().Select(l => l[1]));
                // The success message names the extrator copy as the environment, not the original
                // file.
                Assert.StartsWith("Execução da tarefa 'Matrizes' para a fazenda 'Fazenda Boa Vista' a partir do ambiente '" + copia, (string)logs[0][2]);
                Assert.StartsWith("Erro na execução da tarefa 'Falha'", (string)logs[2][2]);
                Assert.Contains("TABELA_INEXISTENTE", (string)logs[2][2]);
            }

            // Done after the farm's last change: not run again; the failed job stays pending.
            Assert.Equal(new[] { 5 }, service.FindAllPendingJobs().Select(p => p.Job.UID));
            // A changed farm file is copied again with its date and makes every job pending.
            var novaAlteracao = DateTime.Today.AddDays(1);
            // A date one day ahead stands for a changed farm file: it makes all three jobs pending
            // again, and the copy picks up the new date.
            ambientes.SetUltimaDataAlteracao(fazenda, novaAlteracao);
            Assert.Equal(new[] { 1, 4, 5 }, service.FindAllPendingJobs().Select(p => p.Job.UID));
            Assert.Equal(novaAlteracao, ambientes.GetUltimaDataAlteracao(copia));
        }

        [Fact]
        public void ProgramaAppServeOGerenciadorPorNetTcpEPararNaoIniciaOutraExecucao()
        {
            // Only job 3 is disabled here, so this run covers the remaining shipped jobs.
            Dados.CriarFazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            using (var config = Dados.Sqlite("config.db"))
                Dados.Executar(config, "UPDATE Job SET ativo = 0 WHERE uidJob = 3");
            var analise = Analise.Criar(Dados.ConfigurarEndereco(), out var dominio);
            // Started as ExtratorManagerClient and the installer start it.
            var extrator = Process.Start(ApplicationEnvironment.Current.GetExtratorPath(), "app");
            try
            {
                // Here the Extrator is a separate process, reached only through the net.tcp
                // address that ConfigurarEndereco wrote into both configs.
                Assert.True(Dados.Esperar(() => analise.GetStatus() == ExtratorServiceStatus.Parado));
                analise.InitCallback();

                // The first Toggle starts a run and answers Executando; the second is issued while
                // that run is still going.
                Assert.Equal(ExtratorServiceStatus.Executando, analise.Toggle());
                // Parar: the run goes on (5 s between its two jobs) and its end leaves the manager
                // Parado, without another run; each change reaches the callback.
                Assert.Equal(ExtratorServiceStatus.Parado, analise.Toggle());

                // The three expected notices are Executando, Parado for the stop request, and
                // Parado again when the run actually ends.
                Assert.True(Dados.Esperar(() => analise.Avisos.Length == 3));
                // The extra two seconds would let a second run announce itself; the list must
                // still hold exactly those three notices.
                System.Threading.Thread.Sleep(2000);
                Assert.Equal(new[] { ExtratorServiceStatus.Executando, ExtratorServiceStatus.Parado, ExtratorServiceStatus.Parado }, analise.Avisos);
                Assert.Equal(ExtratorServiceStatus.Parado, analise.GetStatus());
                // Stopping ends only the run: the Extrator process keeps serving, so it is killed
                // in the finally block.
                Assert.False(extrator.HasExited);
            }
            finally
            {
                extrator.Kill();
                AppDomain.Unload(dominio);
            }
            // FMatrizes still holds its ten rows, so the run that was asked to stop finished its
            // jobs.
            using (var dados = Dados.Sqlite("dados.db"))
                Assert.Equal(10L, Dados.Select(dados, "SELECT COUNT(*) FROM FMatrizes").Rows[0][0]);
        }

        [Fact]
        public void EncerrarDuranteAReconexaoNaoEncerraOClienteQueVoltaAConectar()
        {
            // No Extrator is running yet, so the client starts out disconnected.
            var analise = Analise.Criar(Dados.ConfigurarEndereco(), out var dominio);
            try
            {
                // Iniciar while disconnected starts an Extrator and asks for it each second;
                // Encerrar during that wait ends the wait, and Iniciar again connects.
                Assert.Equal(ExtratorServiceStatus.Desconectado, analise.Toggle());
                // Half a second lets the wait for the newly started Extrator begin before
                // TryFinish ends it.
                System.Threading.Thread.Sleep(500);
                analise.TryFinish();
                // Under Mono TryFinish finds no Extrator by its name (README): it is ended here,
                // before it listens (a connection it closed would hold its port for a minute).
                Selsato.Tests.Processos.Encerrar(ApplicationEnvironment.Current.GetExtratorPath());
                // The second Toggle must connect again, and the manager has to reach Parado within
                // Esperar's minute.
                analise.Toggle();
                Assert.True(Dados.Esperar(() => analise.GetStatus() == ExtratorServiceStatus.Parado));
            }
            finally
            {
                // Ending any Extrator again here means no process started by this test outlives
                // it.
                Selsato.Tests.Processos.Encerrar(ApplicationEnvironment.Current.GetExtratorPath());
                AppDomain.Unload(dominio);
            }
        }

        [Fact]
        public void ResetaOLogPelaChaveOuPelaFazendaEJob()
        {
            using (var config = Dados.Sqlite("config.db"))
            {
                // Rows 2 and 3 share job 2 but have different values in the third column, the
                // farm. This shows that the reset by farm and job touches only farm 1's row.
                Dados.Executar(config, "INSERT INTO JobLog VALUES (1, 1, 1, '2024-01-01 10:00:00', '2024-01-01 10:05:00', 'S', 'ok'), " +
                    "(2, 2, 1, '2024-01-01 10:05:00', '2024-01-01 10:06:00', 'E', 'falhou'), (3, 2, 2, '2024-01-01 10:00:00', '2024-01-01 10:05:00', 'S', 'ok')");
                var command = ApplicationBroker.Current.CreateExecutorCommand();

                // The integer overload takes the log row's key; row 1 is affected.
                command.ResetJob(1);
                // Only the farm UID and the job UID are filled in, which is all this reset needs
                // to find row 2.
                command.ResetJob(new JobExecucao { Ambiente = new Ambiente { Fazenda = new Fazenda { UID = 1 } }, Job = new GenericJob { UID = 2 } });

                var logs = Dados.Select(config, "SELECT * FROM JobLog ORDER BY uidJobLog").Rows;
                // By key both times are cleared; by farm and job the reset time is the new start.
                Assert.Equal(DBNull.Value, logs[0]["dataInicioExecucao"]);
                Assert.InRange((DateTime)logs[1]["dataInicioExecucao"], DateTime.Now.AddMinutes(-1), DateTime.Now);
                foreach (var log in new[] { logs[0], logs[1] })
                {
                    Assert.Equal(DBNull.Value, log["dataExecucao"]);
                    // Pending for every reader of the log.
                    Assert.Equal("P", log["statusExecucao"]);
                    Assert.Equal("", log["logExecucao"]);
                }
                // Row 3, the same job on farm 2, keeps its S.
                Assert.Equal("S", logs[2]["statusExecucao"]);
            }
        }

        [Fact]
        public void ExecucaoInfoResumeEDetalhaAsExecucoesDaFazenda()
        {
            var service = ApplicationBroker.Current.CreateExecucaoInfoService();
            var arquivo = Path.Combine(Dados.Pasta, "extrator", "dados001.fdb");
            var ambiente = new Ambiente { Fazenda = new Fazenda { UID = 1 }, DataBasePath = arquivo };
            // A change date of 2024-01-02 splits farm 1's rows. Job 1 ended on 2024-01-03, after
            // the change, and job 3 ended on 2024-01-01, before it.
            ApplicationBroker.Current.CreateAmbienteService().SetUltimaDataAlteracao(arquivo, new DateTime(2024, 1, 2));

            // With no log rows yet, the summary's start is DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, service.GetExecucaoInfoResumida(ambiente).DataInicio);

            using (var config = Dados.Sqlite("config.db"))
            {
                // Farm 1: job 1 done after the farm's change, job 2 started, job 3 done before it; farm 2: an error.
                Dados.Executar(config, "INSERT INTO JobLog VALUES (1, 1, 1, '2024-01-03 10:00:00', '2024-01-03 10:05:00', 'S', ''), " +
                    "(2, 2, 1, '2024-01-03 10:05:00', NULL, 'R', ''), (3, 3, 1, '2024-01-01 09:00:00', '2024-01-01 09:10:00', 'S', ''), " +
                    "(4, 1, 2, '2024-01-03 10:00:00', '2024-01-03 10:01:00', 'E', '')");

                var resumo = service.GetExecucaoInfoResumida(ambiente);
                // Job 2, still at R, makes the summary Executando. The farm 2 error is not
                // counted, so NumeroErros stays 0.
                Assert.Equal(StatusExecucao.Executando, resumo.StatusExecucao);
                Assert.Equal(new DateTime(2024, 1, 1, 9, 10, 0), resumo.DataInicio);
                Assert.Equal(new DateTime(2024, 1, 3, 10, 5, 0), resumo.DataFim);
                Assert.Equal(0, resumo.NumeroErros);

                var detalhe = service.GetExecucaoInfoDetalhada(ambiente);
                Assert.Equal(StatusExecucao.Executando, detalhe.StatusExecucao);
                var execucoes = detalhe.Execucoes.Where(e => e.UidFazenda == 1).OrderBy(e => e.UidJobLog).ToArray();
                Assert.Equal(new[] { "Dashboard.Matriz", "Reproducao.Inseminacoes", "Producao.ControleLeiteiro" }, execucoes.Select(e => e.Job.Codigo));
                Assert.Equal(new[] { "S", "R", "S" }, execucoes.Select(e => e.LogUltimaExecucao.Status.ValueAsString()));
                // Job 1 succeeded after the change, so it is not pending. Job 3 succeeded before
                // the change, and job 2 is still running, so both are pending.
                Assert.Equal(new[] { false, true, true }, execucoes.Select(e => e.PendenteExecucao));
                Assert.Equal(1, service.GetExecucaoEmAndamento(ambiente, new Indicador { Codigo = "Dashboard.Matriz" }).UidJobLog);
                Assert.Null(service.GetExecucaoEmAndamento(ambiente, new Indicador { Codigo = "Reproducao.Inseminacoes" }));

                // With job 2 finished at 10:06, every row of farm 1 is S, so the summary becomes
                // ExecutadoComSucesso and its end moves to 10:06.
                Dados.Executar(config, "UPDATE JobLog SET statusExecucao = 'S', dataExecucao = '2024-01-03 10:06:00' WHERE uidJobLog = 2");
                resumo = service.GetExecucaoInfoResumida(ambiente);
                Assert.Equal(StatusExecucao.ExecutadoComSucesso, resumo.StatusExecucao);
                Assert.Equal(new DateTime(2024, 1, 3, 10, 6, 0), resumo.DataFim);

                // A single E row on farm 1 turns the summary into ErroExecucao and counts one
                // error.
                Dados.Executar(config, "UPDATE JobLog SET statusExecucao = 'E' WHERE uidJobLog = 3");
                resumo = service.GetExecucaoInfoResumida(ambiente);
                Assert.Equal(StatusExecucao.ErroExecucao, resumo.StatusExecucao);
                Assert.Equal(1, resumo.NumeroErros);
            }
        }

        [Fact]
        public void PeriodoVoltaAnosOuMeses()
        {
            var referencia = new DateTime(2024, 3, 31);
            // Going back two years from 2024-03-31 gives 2022-03-31. Going back one month lands on
            // 2024-02-29, since February 2024 has no 31st.
            Assert.Equal(new DateTime(2022, 3, 31), new Periodo { Tipo = TipoPeriodo.Anos, Intervalo = 2 }.GetDataInicio(referencia));
            Assert.Equal(new DateTime(2024, 2, 29), new Periodo { Tipo = TipoPeriodo.Meses, Intervalo = 1 }.GetDataInicio(referencia));
            // A type that is neither years nor months throws exactly Exception, which is the type
            // Assert.Throws checks.
            Assert.Throws<Exception>(() => new Periodo { Tipo = (TipoPeriodo)'D', Intervalo = 1 }.GetDataInicio(referencia));
        }

        [Fact]
        public void JobsSubstituemOsParametrosEAmostramQuatroDiasPorMes()
        {
            // Every shipped job is disabled, so the templates found below are only jobs 4 and 5.
            using (var config = Dados.Sqlite("config.db"))
                Dados.Executar(config, "UPDATE Job SET ativo = 0; " +
                    "INSERT INTO Job (uidJob, codigo, nome, jobFactory, selectOrigem, tabelaDestino, preComando, periodoExecucaoTipo, periodoExecuaoIntervalo, camposMedia, ativo, ordem) VALUES " +
                    "(4, 'Teste.Parametros', 'Parâmetros', 'jobfactory.generic', 'SELECT ''@jobCode'', ''@startDate'', ''@endDate'', ''@datRef'', @uidFazenda', 'Parametros', " +
                    "'DELETE FROM Parametros WHERE fazenda = @uidFazenda AND fim < ''@startDate''', 'M', 3, NULL, 1, 1), " +
                    "(5, 'Teste.Amostragem', 'Amostragem', 'jobfactory.amostragemMes', 'SELECT ''@datRef'' primeiro, CAST(strftime(''%d'', ''@datRef'') AS REAL) dia', 'Amostragem', NULL, 'M', 2, 'dia', 1, 2)");
            // Each job type is built by its jobFactory value: generic gives GenericJob and
            // amostragemMes gives JobAmostragemMes.
            var jobs = ApplicationBroker.Current.Create<IExtratorRepository>("extrator.repository").FindJobsTemplates().Select(t => t.CreateJob()).ToArray();
            Assert.IsType<GenericJob>(jobs[0]);
            Assert.IsType<JobAmostragemMes>(jobs[1]);

            // One in-memory SQLite connection serves as both source and destination, so each job
            // reads and writes the same tables.
            using (var conexao = new SQLiteConnection("Data Source=:memory:"))
            {
                conexao.Open();
                Dados.Executar(conexao, "CREATE TABLE Parametros (codigo TEXT, inicio TEXT, fim TEXT, referencia TEXT, fazenda INTEGER); CREATE TABLE Amostragem (primeiro TEXT, dia REAL); " +
                    "INSERT INTO Parametros VALUES ('antigo', NULL, '2023-01-01', NULL, 7), ('outra fazenda', NULL, '2023-01-01', NULL, 8)");

                foreach (var job in jobs)
                    job.Execute(new JobExecutionArgs(conexao, conexao, new Fazenda { UID = 7 }, new DateTime(2024, 3, 15)));

                // Job 4 runs with a period of M and 3 from 2024-03-15, giving a start of
                // 2023-12-15. Its preComando deleted farm 7's 'antigo' row, because 2023-01-01 is
                // earlier than 2023-12-15; farm 8's row stays. Job 5's period of two months back
                // covers January to March. January's sampled days average (1+11+21+31)/4 = 16.0.
                // February's average (1+10+19+29)/4 = 14.75.
                Assert.Equal(new[] { "outra fazenda||2023-01-01||8", "Teste.Parametros|2023-12-15|2024-03-15|2024-03-15|7" },
                    Dados.Select(conexao, "SELECT codigo || '|' || IFNULL(inicio, '') || '|' || fim || '|' || IFNULL(referencia, '') || '|' || fazenda FROM Parametros").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
                // Days 1, 11, 21, 31 of January and March; 1, 10, 19, 29 of February 2024.
                Assert.Equal(new[] { "2024-01-01|16.0", "2024-02-01|14.75", "2024-03-01|16.0" },
                    Dados.Select(conexao, "SELECT primeiro || '|' || dia FROM Amostragem").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
            }
        }
    }
}
