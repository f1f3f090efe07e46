/*
 * Maps weighing, farm and animal entities to their table and column names using Entity Framework 6
 * fluent configuration, declares typed repositories, and defines the context that ties them
 * together. The mapper constructors only record settings. These take effect when
 * DataContext.OnModelCreating adds the mappers to the model builder the first time the model is
 * built. The context turns off lazy loading, proxies, automatic change detection and save
 * validation, so callers must load related data explicitly. Edits to already-tracked entities
 * reach SaveChanges only if change detection is run or their state is set by hand.
 */
using Galrovik.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;

namespace Selsato.Coletor
{
	#region Mappers
	/// <summary>
	/// Every property gets an explicit column name because the table's columns are named
	/// differently, for example UID is stored in cdPesagem.
	/// </summary>
	public class PesagemMapper : EntityTypeConfiguration<Pesagem>
	{
        public PesagemMapper()
		{
			ToTable("PesagemAnimal");
			// UID is the primary key, and mapping it to cdPesagem on the next line renames the key
			// column itself.
			HasKey(x => x.UID);
			Property(x => x.UID).HasColumnName("cdPesagem");
			// UIDFazenda is mapped as a plain column; this mapper configures no relationship to
			// Fazenda.
			Property(x => x.UIDFazenda).HasColumnName("cdFazenda");
			Property(x => x.Numero).HasColumnName("numeroAnimal");
			Property(x => x.BrincoEletronico).HasColumnName("brincoEletronico");
			Property(x => x.Data).HasColumnName("dataPesagem");
			Property(x => x.Peso).HasColumnName("peso");
			Property(x => x.Observacao).HasColumnName("observacao");
			Property(x => x.ECC).HasColumnName("escore");
			Property(x => x.CEsc).HasColumnName("cEsc");
			Property(x => x.Est).HasColumnName("est");
			Property(x => x.Prec).HasColumnName("prec");
			Property(x => x.Musc).HasColumnName("musc");
			Property(x => x.Umb).HasColumnName("umb");
			Property(x => x.CRac).HasColumnName("cRac");
			Property(x => x.Apr).HasColumnName("apr");
			Property(x => x.Sex).HasColumnName("sex");
			Property(x => x.EnviadoWEB).HasColumnName("enviadoWEB");			
        }
    }
	#endregion

    #region Mappers
	public class FazendaMapper : EntityTypeConfiguration<Fazenda>
	{
        public FazendaMapper()
		{
			ToTable("Fazenda");
			HasKey(x => x.UID);			
			Property(x => x.UID).HasColumnName("cdFazenda");
			Property(x => x.Nome).HasColumnName("nomeFazenda");
			// The length limits here only shape the column definition. With ValidateOnSaveEnabled
			// off in DataContext, EF does not check them before SaveChanges.
			Property(x => x.AtividadePecuaria).HasColumnName("atividadePecuaria").HasMaxLength(3);
			Property(x => x.Backup).HasColumnName("cdBanco");
			Property(x => x.CodWeb).HasColumnName("cdWEB");
			Property(x => x.Chave).HasColumnName("chave").HasMaxLength(255);
        }
    }
	#endregion

	#region Mappers
	/// <summary>
	/// Mapped the same way as Pesagem: one key plus an explicit column name for each property
	/// listed.
	/// </summary>
	public class AnimalMapper : EntityTypeConfiguration<Animal>
	{
        
		public AnimalMapper()
		{
			ToTable("Animal");
			HasKey(x => x.UID);			
			Property(x => x.UID).HasColumnName("cdAnimal");
			Property(x => x.UIDFazenda).HasColumnName("cdFazenda");
			Property(x => x.Numero).HasColumnName("numAnimal");
			Property(x => x.Nome).HasColumnName("nomAnimal");
			Property(x => x.BrincoEletronico).HasColumnName("brincoEletronico");
			// Single-character columns, which follow the same rule: the length is not checked by
			// EF before saving, since save validation is off.
			Property(x => x.TipoAnimal).HasColumnName("tipoAnimal").HasMaxLength(1);
			Property(x => x.UIDCategoria).HasColumnName("cdCategoria");
			Property(x => x.Categoria).HasColumnName("categoria");
			Property(x => x.Setor).HasColumnName("setor");
			Property(x => x.Grupo).HasColumnName("grupo");
			Property(x => x.Raca).HasColumnName("raca");
			Property(x => x.Sexo).HasColumnName("sexo").HasMaxLength(1);
			Property(x => x.UltimoPeso).HasColumnName("ultimoPeso");
			Property(x => x.DataUltimaPesagem).HasColumnName("dataUltimoPeso");
			Property(x => x.UltimoGMD).HasColumnName("ultimoGMD");
			Property(x => x.UltimoPesoLeite).HasColumnName("ultimoLeite");
			Property(x => x.DataUltimaPesagemLeite).HasColumnName("dataUltimoLeite");
			Property(x => x.DataUltimoParto).HasColumnName("dataUltimoParto");
			Property(x => x.DataUltimaTentativa).HasColumnName("dataUltimaTentativa");
			Property(x => x.TipoUltimaTentativa).HasColumnName("tipoUltimaTentativa");
			Property(x => x.StatusReprodutivo).HasColumnName("statusReprodutivo");
			Property(x => x.ReprodutorUltimaTentativa).HasColumnName("reprodutorUltimaTentativa");			
			Property(x => x.UIDAnimalIW).HasColumnName("cdAnimalIW");
			// IsOptional marks these three columns as nullable in the model, so an Animal may be
			// stored with them empty.
			Property(x => x.UIDProdutivo).HasColumnName("cprodutivo").IsOptional();
			Property(x => x.UIDReprodutivo).HasColumnName("creprodutivo").IsOptional();
			Property(x => x.UIDAnimalIncluido).HasColumnName("incluido").IsOptional();
			Property(x => x.DataDesmama).HasColumnName("dataDesmama");
			Property(x => x.DataBaixa).HasColumnName("dataBaixa");
			Property(x => x.NumeroMae).HasColumnName("numeroMae");
			Property(x => x.NomeMae).HasColumnName("nomeMae");
			Property(x => x.NumeroPai).HasColumnName("numeroPai");
			Property(x => x.NomePai).HasColumnName("nomePai");
			Property(x => x.Ordemparto).HasColumnName("ordemparto");
			Property(x => x.RetencaoPlacentaUltimoParto).HasColumnName("retencaoplacentaultimoparto");
			Property(x => x.OrdemTentativa).HasColumnName("ordemtentativa");
			
		}

	}
	#endregion

	#region Repository
	/// <summary>
	/// Adds no members to Repository; it only fixes the context to DataContext and the key type to
	/// int. The three repositories below work the same way.
	/// </summary>
	public class PesaLeiteRepository : Repository<DataContext, int, PesaLeite>
	{
	
	
	}
	#endregion

    #region Repository
	public class PesagemRepository : Repository<DataContext, int, Pesagem>
	{
	
	}
	#endregion
    
    #region Repository
	public class FazendaRepository : Repository<DataContext, int, Fazenda>
	{	
	}
	#endregion

	#region Repository
	public class AnimalRepository : Repository<DataContext, int, Animal>
	{	
	}
	#endregion

	#region DataContext
   	/// <summary>
   	/// Unit of work for the collector database, exposing one DbSet per entity and building its
   	/// model from the mapper classes.
   	/// </summary>
   	public class DataContext : DbContext, IDataContext
	{        
		/// <summary>
		/// "Coletor" is passed as the name or connection string that EF uses to locate the
		/// database.
		/// </summary>
		public DataContext() : base("Coletor")
		{
			// Navigation properties stay unloaded on access; related data must be requested with
			// Include or loaded explicitly.
			base.Configuration.LazyLoadingEnabled = false;
			// Entities are materialized as plain class instances, with no change-tracking or
			// lazy-loading proxies.
			base.Configuration.ProxyCreationEnabled = false;
			// SaveChanges no longer scans tracked entities for edits on its own. A changed entity
			// must have DetectChanges run or its state set to Modified before saving, or the
			// change is not saved.
			base.Configuration.AutoDetectChangesEnabled = false;
			// Entity validation, including the configured max lengths, is skipped on save, so bad
			// values surface only as database errors.
			base.Configuration.ValidateOnSaveEnabled = false;
		}

		/// <summary>
		/// Each set's table and columns come from the matching mapper registered in
		/// OnModelCreating.
		/// </summary>
		public DbSet<Animal> Animais { get; set; }
		public DbSet<Aplicacao> Aplicacoes { get; set; }
		public DbSet<Desmama> Desmama { get; set; }
		public DbSet<Diagnostico> Diagnosticos { get; set; }
		public DbSet<Dispositivo> Dispositivos { get; set; }
		public DbSet<Fazenda> Fazendas { get; set; }
		public DbSet<Inseminacao> Inseminacao { get; set; }
		public DbSet<LoteProduto> LoteProduto { get; set; }
		public DbSet<Muco> Muco { get; set; }
		public DbSet<Parametro> Parametros { get; set; }
		public DbSet<ParametroOrigem> ParametrosOrigem { get; set; }
		public DbSet<Parto> Parto { get; set; }
		public DbSet<PesaLeite> PesaLeites { get; set; }
		public DbSet<Pesagem> Pesagens { get; set; }
		public DbSet<Pessoa> Pessoa { get; set; }
		public DbSet<Produto> Produtos { get; set; }
		public DbSet<Protocolo> Protocolo { get; set; }
		public DbSet<Raca> Raca { get; set; }
		public DbSet<Reprodutor> Reprodutor { get; set; }
		public DbSet<Secagem> Secagem { get; set; }
		public DbSet<Usuario> Usuario { get; set; }

		/// <summary>
		/// EF calls this once per context type when the model is first built and then caches the
		/// model, so later context instances reuse it.
		/// </summary>
		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{
			modelBuilder.Configurations.Add(new AnimalMapper());
			modelBuilder.Configurations.Add(new AplicacaoMapper());
			modelBuilder.Configurations.Add(new DesmamaMapper());
			modelBuilder.Configurations.Add(new DiagnosticoMapper());
			modelBuilder.Configurations.Add(new DispositivoMapper());
			modelBuilder.Configurations.Add(new FazendaMapper());
			modelBuilder.Configurations.Add(new InseminacaoMapper());
			modelBuilder.Configurations.Add(new LoteProdutoMapper());
			modelBuilder.Configurations.Add(new MucoMapper());
			modelBuilder.Configurations.Add(new ParametroMapper());
			modelBuilder.Configurations.Add(new ParametroOrigemMapper());
			modelBuilder.Configurations.Add(new PartoMapper());
			modelBuilder.Configurations.Add(new PesaLeiteMapper());
			modelBuilder.Configurations.Add(new PesagemMapper());
			modelBuilder.Configurations.Add(new PessoaMapper());
			modelBuilder.Configurations.Add(new ProdutoMapper());
			modelBuilder.Configurations.Add(new ProtocoloMapper());
			modelBuilder.Configurations.Add(new RacaMapper());
			modelBuilder.Configurations.Add(new ReprodutorMapper());
			modelBuilder.Configurations.Add(new SecagemMapper());
			modelBuilder.Configurations.Add(new UsuarioMapper());
			// The base call runs after the mappers are registered, completing model building with
			// EF's default handling.
			base.OnModelCreating(modelBuilder);
		}
	}
	#endregion
}
