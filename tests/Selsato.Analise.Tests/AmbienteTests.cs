/*
 * Tests the farm environment service over the data folder that Dados resets before every test. By
 * default, GetAmbientes reads each farm file and moves unreadable ones to a corrompidos subfolder,
 * logging each move. With both reading options false, it keeps those files in place and returns
 * them as AmbienteInvalido next to the valid farms. Importing and reprocessing an environment both
 * delete the extrator's copy of the farm file and stamp the file's change date with the current
 * time.
 */
using System;
using System.IO;
using System.Linq;
using Galrovik;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selsato.Analise.Tests
{
    public class AmbienteTests
    {
        readonly IAmbienteService _service;

        public AmbienteTests()
        {
            Dados.Reset();
            _service = ApplicationBroker.Current.CreateAmbienteService();
        }

        [Fact]
        public void GetAmbientesLeAsFazendasEAfastaArquivosDanificados()
        {
            var valido = Dados.CriarFazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            // The name follows the farm-file pattern, but the content is plain text.
            File.WriteAllText(Path.Combine(Dados.Pasta, "dados002.fdb"), "não é um banco Firebird");

            // Only the valid farm comes back, because the damaged file was moved out of the data
            // folder during the read.
            var ambiente = Assert.Single(_service.GetAmbientes());

            Assert.True(ambiente.IsValid);
            Assert.Equal(valido, ambiente.DataBasePath);
            Assert.Equal("Fazenda Boa Vista", ambiente.Nome);
            Assert.Equal(1, ambiente.Fazenda.UID);
            Assert.Equal(new[] { "Lote 1", "Lote 2" }, ambiente.Fazenda.Setores.Select(s => s.Nome).OrderBy(n => n));
            // Every sector of the farm starts out selected.
            Assert.Equal(ambiente.Fazenda.Setores, ambiente.SetoresSelecionados);
            var corrompidos = Path.Combine(Dados.Pasta, "corrompidos");
            Assert.False(File.Exists(Path.Combine(Dados.Pasta, "dados002.fdb")));
            Assert.Equal("não é um banco Firebird", File.ReadAllText(Path.Combine(corrompidos, "dados002.fdb")));
            var log = File.ReadAllText(Path.Combine(corrompidos, "log.log"));
            Assert.Contains("dados002.fdb", log);
            Assert.Contains("Banco de dados indisponível", log);

            // Asked to keep and list them: a damaged file and a farm file without a farm.
            File.WriteAllText(Path.Combine(Dados.Pasta, "dados003.fdb"), "danificado");
            Dados.CriarFazenda(Path.Combine(Dados.Pasta, "dados004.fdb"), "CREATE TABLE FAZENDA (CDFAZENDA INTEGER, NOME VARCHAR(60)); CREATE TABLE SETOR (CDSETOR INTEGER, NOME VARCHAR(60));");

            var ambientes = _service.GetAmbientes(Dados.Pasta, new OpcaoLeituraAmbiente(false, false));

            // Three environments: the valid farm plus the two invalid files, which stay where they
            // are this time.
            Assert.Equal(3, ambientes.Length);
            var invalidos = ambientes.OfType<AmbienteInvalido>().OrderBy(a => a.Nome).ToArray();
            Assert.Equal(new[] { "dados003.fdb", "dados004.fdb" }, invalidos.Select(a => a.Nome));
            Assert.All(invalidos, a => Assert.IsType<BancoDadosCorrompidoException>(a.Error));
            Assert.All(invalidos, a => Assert.True(File.Exists(a.DataBasePath)));
            // corrompidos still holds only dados002.fdb and log.log from the first read.
            Assert.Equal(2, Directory.GetFiles(corrompidos).Length);
        }

        [Fact]
        public void ImportarEReprocessarAmbienteMarcamADataDeAlteracao()
        {
            // The source file lives outside the data folder, so importing it has to copy it in.
            var origem = Dados.CriarFazenda(Path.Combine(Directory.CreateDirectory(Path.Combine(Dados.Pasta, "origem")).FullName, "dados007.fdb"));
            var copiaExtrator = Path.Combine(Dados.Pasta, "extrator", "dados007.fdb");
            File.WriteAllText(copiaExtrator, "cópia do extrator");
            Assert.Equal(DateTime.MinValue, _service.GetUltimaDataAlteracao(origem));
            // This is the lower bound for the change dates that import and reprocess stamp below.
            var inicio = DateTime.Now.AddSeconds(-1);

            // Import copies the file into the data folder under the same name, leaves the source
            // in place and deletes the extrator's copy.
            var importado = Assert.Single(_service.ImportarAmbientes(new[] { new Ambiente { DataBasePath = origem } }));

            Assert.Equal(Path.Combine(Dados.Pasta, "dados007.fdb"), importado.DataBasePath);
            Assert.Equal("Fazenda Boa Vista", importado.Nome);
            Assert.True(File.Exists(origem));
            Assert.False(File.Exists(copiaExtrator));
            Assert.InRange(importado.GetDataUltimaAlteracao(), inicio, DateTime.Now);

            var antiga = new DateTime(2020, 5, 1, 8, 30, 15);
            // An old date set through the service is read back through the environment. The
            // extrator copy is then recreated so that reprocessing has something to remove.
            _service.SetUltimaDataAlteracao(importado.DataBasePath, antiga);
            Assert.Equal(antiga, importado.GetDataUltimaAlteracao());
            File.WriteAllText(copiaExtrator, "cópia do extrator");

            var reprocessado = Assert.Single(_service.ReprocessarAmbiente(importado));

            Assert.Equal(importado.DataBasePath, reprocessado.DataBasePath);
            // Reprocessing reads the farm again, so both sectors are selected once more.
            Assert.Equal(2, reprocessado.SetoresSelecionados.Count);
            Assert.False(File.Exists(copiaExtrator));
            Assert.InRange(reprocessado.GetDataUltimaAlteracao(), inicio, DateTime.Now);
        }
    }
}
