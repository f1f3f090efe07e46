/*
 * Maps two SQLite tables with Entity Framework: Categoria and Produto entity classes, a context
 * opened from the connection string named Exemplo, and one repository class per entity keyed by
 * int. CriarTabelas must run before either repository is used, because the context's initializer
 * is turned off and never creates the schema.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Galrovik.Data;

namespace Galrovik.Example
{
    [Table("Categoria")]
    public class Categoria
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }

    [Table("Produto")]
    public class Produto
    {
        public int Id { get; set; }
        [Required]
        public string Nome { get; set; }
        public decimal Preco { get; set; }
        public int CategoriaId { get; set; }
        public Categoria Categoria { get; set; }
    }

    /// <summary>The example's SQLite database (connection string "Exemplo").</summary>
    public class ExemploDataContext : DbContext, IDataContext
    {
        static ExemploDataContext()
        {
            // A null initializer makes EF skip creating or checking the database for this context,
            // so the tables exist only once CriarTabelas has run.
            Database.SetInitializer<ExemploDataContext>(null);
        }

        public ExemploDataContext() : base("Exemplo")
        {
        }

        public DbSet<Categoria> Categorias { get; set; }
        public DbSet<Produto> Produtos { get; set; }

        public static void CriarTabelas()
        {
            using (var context = new ExemploDataContext())
            {
                context.Database.Connection.Open();
                // IF NOT EXISTS makes repeated calls harmless. Nome, Preco and CategoriaId are NOT
                // NULL to match [Required] and the non-nullable decimal and int properties.
                context.Database.Connection.ExecuteNonQuery(
                    "CREATE TABLE IF NOT EXISTS Categoria (Id INTEGER PRIMARY KEY AUTOINCREMENT, Nome TEXT);" +
                    "CREATE TABLE IF NOT EXISTS Produto (Id INTEGER PRIMARY KEY AUTOINCREMENT, Nome TEXT NOT NULL, Preco NUMERIC NOT NULL, CategoriaId INTEGER NOT NULL REFERENCES Categoria(Id));");
            }
        }
    }

    public class CategoriaRepository : Repository<ExemploDataContext, int, Categoria>
    {
    }

    public class ProdutoRepository : Repository<ExemploDataContext, int, Produto>
    {
    }
}
