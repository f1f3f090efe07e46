using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Galrovik.Data;
using Galrovik.Example;
using Galrovik.Service;
using Selsato.Tests;
using Xunit;

namespace Galrovik.Tests
{
    public class FilterAndDataTests
    {
        static FilterAndDataTests()
        {
            // Each run gets a new, empty folder as DataDirectory. It is set before the tables are
            // created so they are made there. A static constructor runs once for the class.
            AppDomain.CurrentDomain.SetData("DataDirectory", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName);
            ExemploDataContext.CriarTabelas();
        }

        static readonly Produto[] Produtos =
        {
            new Produto { Id = 1, Nome = "Queijo", Preco = 30 },
            new Produto { Id = 2, Nome = "Leite", Preco = 5 },
            new Produto { Id = 3, Nome = "Manteiga", Preco = 20 },
            new Produto { Id = 4, Nome = "Iogurte", Preco = 12 },
        };

        static string Nomes(System.Collections.Generic.IEnumerable<Produto> produtos)
        {
            return string.Join(",", produtos.Select(p => p.Nome));
        }

        [Fact]
        public void Filter_WhereOrderAndPagingInMemoryAndOnQueries()
        {
            // String clauses name the item p. Preco > 10 keeps Queijo 30, Manteiga 20 and Iogurte
            // 12; Nome != "Queijo" leaves Manteiga and Iogurte; Id < 4 drops Iogurte (Id 4).
            var filtro = Filter<Produto>.Create("Preco > 10", "p.Nome != \"Queijo\"").AddWhereClause(p => p.Id < 4).AddOrderBy("Nome", OrderByDirection.Desc);
            Assert.Equal("Manteiga", Nomes(filtro.Apply(Produtos)));

            var ordenado = Filter<Produto>.Create(p => p.Preco > 1).AddOrderBy(p => p.Preco);
            // By price, ascending: Leite 5, Iogurte 12, Manteiga 20, Queijo 30. A list and a
            // queryable must give the same order.
            Assert.Equal("Leite,Iogurte,Manteiga,Queijo", Nomes(ordenado.Apply(Produtos)));
            Assert.Equal("Leite,Iogurte,Manteiga,Queijo", Nomes(ordenado.Apply(Produtos.AsQueryable())));

            // A page is taken from the ordered rows.
            var pagina = Filter<Produto>.Create().AddOrderBy(p => p.Preco, OrderByDirection.Desc).AddRange(1, 2);
            // Descending gives Queijo, Manteiga, Iogurte, Leite; AddRange(1, 2) skips 1 and takes
            // 2.
            Assert.Equal("Manteiga,Iogurte", Nomes(pagina.Apply(Produtos)));
            Assert.Equal("Manteiga,Iogurte", Nomes(pagina.Apply(Produtos.AsQueryable())));

            var vazio = new Filter<Produto>();
            Assert.True(vazio.IsEmpty);
            // A filter with no clauses returns all 4 rows.
            Assert.Equal(4, vazio.Apply(Produtos.AsQueryable()).Count());
            filtro.Clear();
            Assert.True(filtro.IsEmpty);
            // An unknown property fails already when the filter is created, not when it is
            // applied.
            Assert.ThrowsAny<Exception>(() => Filter<Produto>.Create("Peso > 1"));
        }

        [Fact]
        public void DataService_CrudFindCountExistsAndDeleteByFilter()
        {
            var categorias = ApplicationBroker.Current.Create<IDataService<int, Categoria>>("categoria.service");
            // A new service (and context) for each operation, as CRUDController makes them.
            Func<IDataService<int, Produto>> produtos = () => ApplicationBroker.Current.Create<IDataService<int, Produto>>("produto.service");

            var categoria = new Categoria { Nome = "Frios" };
            categorias.Save(categoria, DataOperation.Insert);
            Assert.True(categoria.Id > 0);
            foreach (var p in Produtos)
                produtos().Save(new Produto { Nome = p.Nome, Preco = p.Preco, CategoriaId = categoria.Id }, DataOperation.Insert);

            var daCategoria = Filter<Produto>.Create(p => p.CategoriaId == categoria.Id);
            var queijo = produtos().Find(Filter<Produto>.Create(p => p.CategoriaId == categoria.Id, p => p.Nome == "Queijo")).Single();
            // Find does not load Categoria; FindByUId loads it only when given the include
            // expression.
            Assert.Null(queijo.Categoria);
            Assert.Equal("Frios", produtos().FindByUId(queijo.Id, p => p.Categoria).Categoria.Nome);

            queijo.Preco = 35;
            produtos().Save(queijo, DataOperation.Update);
            Assert.Equal(35, produtos().FindByUId(queijo.Id).Preco);
            using (var contexto = new ExemploDataContext())
                Assert.Equal("Queijo,Manteiga,Leite,Iogurte", Nomes(contexto.Produtos.Where(p => p.CategoriaId == categoria.Id).Sort("Nome", false)));

            Assert.Equal(4, produtos().Count(daCategoria));
            // Preco >= 20 keeps Queijo (now 35) and Manteiga 20, with the higher price first.
            Assert.Equal("Queijo,Manteiga", Nomes(produtos().Find(Filter<Produto>.Create(p => p.CategoriaId == categoria.Id).AddWhereClause("Preco >= 20").AddOrderBy("Preco", OrderByDirection.Desc))));
            // By name: Iogurte, Leite, Manteiga, Queijo; skipping 1 and taking 1 gives Leite.
            Assert.Equal("Leite", Nomes(produtos().Find(Filter<Produto>.Create(p => p.CategoriaId == categoria.Id).AddOrderBy(p => p.Nome).AddRange(1, 1))));
            // A page with no ordering given is taken in key order.
            Assert.Equal("Leite", Nomes(produtos().Find(Filter<Produto>.Create(p => p.CategoriaId == categoria.Id).AddRange(1, 1))));

            produtos().Save(queijo, DataOperation.Delete);
            Assert.False(produtos().Exists(Filter<Produto>.Create(p => p.Id == queijo.Id)));
            // A missing key throws InvalidOperationException rather than giving null.
            Assert.Throws<InvalidOperationException>(() => produtos().FindByUId(queijo.Id));

            // Queijo is already deleted; Preco < 15 removes Leite 5 and Iogurte 12, so only
            // Manteiga is left.
            produtos().Delete(Filter<Produto>.Create(p => p.CategoriaId == categoria.Id, p => p.Preco < 15));
            Assert.Equal("Manteiga", Nomes(produtos().Find(daCategoria)));
        }

        [Fact]
        public void DataService_UsesTheContextHandedIn()
        {
            var produtos = ApplicationBroker.Current.Create<IDataService<int, Produto>>("produto.service");
            var categoria = new Categoria { Nome = "Bebidas" };
            ApplicationBroker.Current.Create<IDataService<int, Categoria>>("categoria.service").Save(categoria, DataOperation.Insert);

            using (var contexto = new ExemploDataContext())
            {
                ((DataServiceBase)produtos).DataContext = contexto;
                var suco = new Produto { Nome = "Suco", Preco = 8, CategoriaId = categoria.Id };
                produtos.Save(suco, DataOperation.Insert);
                Assert.Contains(suco, contexto.Produtos.Local);
                Assert.Same(suco, contexto.Produtos.Find(suco.Id));
            }
        }

        [Fact]
        public void ExecuteAsync_RunsTheWorkOffTheUiThreadAndTheFollowUpOnIt()
        {
            using (var ui = new UiThread())
            {
                // The control gets its handle on the UI thread, which is needed to run the
                // follow-up there.
                var control = ui.Invoke(() => { var c = new Control(); c.CreateControl(); return c; });
                int uiThread = ui.Invoke(() => Thread.CurrentThread.ManagedThreadId);
                int workThread = 0, followUpThread = 0;

                control.ExecuteAsync(() => workThread = Thread.CurrentThread.ManagedThreadId, () => followUpThread = Thread.CurrentThread.ManagedThreadId).Wait(10000);
                Assert.NotEqual(uiThread, workThread);
                Assert.Equal(uiThread, followUpThread);

                var falha = control.ExecuteAsync(() => throw new InvalidOperationException("falhou"));
                // An exception thrown by the work reaches the caller through the task, as the
                // inner exception of an AggregateException.
                Assert.Equal("falhou", Assert.Throws<AggregateException>(() => falha.Wait(10000)).InnerException.Message);
            }
        }
    }
}
