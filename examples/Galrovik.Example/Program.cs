/*
 * Creates the tables, gets two data services from the broker and saves a category and its
 * products, then queries them with a Filter, round-trips a string through CryptoHelper and prints
 * the user message text ExceptionManager.Publish makes from exceptions. The category is saved
 * first because each product takes its Id.
 */
using System;
using System.Linq;
using Galrovik.Crypto;
using Galrovik.Data;
using Galrovik.Service;

namespace Galrovik.Example
{
    /// <summary>
    /// Uses the framework as a caller would: services made by the broker from App.config's Spring
    /// objects, a data service on SQLite with a Filter, the crypto helper and ExceptionManager.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            ExemploDataContext.CriarTabelas();

            var categorias = ApplicationBroker.Current.Create<IDataService<int, Categoria>>("categoria.service");
            var produtos = ApplicationBroker.Current.Create<IDataService<int, Produto>>("produto.service");

            var laticinios = new Categoria { Nome = "Laticínios" };
            categorias.Save(laticinios, DataOperation.Insert);
            // Prices come from the name length times 2.5: Queijo 15, Leite 12.5, Manteiga 20, so
            // all three pass the filter below.
            foreach (var nome in new[] { "Queijo", "Leite", "Manteiga" })
                produtos.Save(new Produto { Nome = nome, Preco = nome.Length * 2.5m, CategoriaId = laticinios.Id }, DataOperation.Insert);

            // The Include loads Categoria, which the loop reads, and the results come in name
            // order: Leite, Manteiga, Queijo.
            var filtro = Filter<Produto>.Create("Preco > 12").AddOrderBy(p => p.Nome).AddInclude(p => p.Categoria);
            // An empty filter counts every product.
            Console.WriteLine($"{produtos.Count(new Filter<Produto>())} produtos; com preço acima de 12:");
            foreach (var produto in produtos.Find(filtro))
                Console.WriteLine($"  {produto.Nome} ({produto.Categoria.Nome}): {produto.Preco}");

            string cifrado = CryptoHelper.Encrypt("segredo");
            Console.WriteLine($"Cifrado: {cifrado}; decifrado: {CryptoHelper.Decrypt(cifrado)}");

            try
            {
                // If saving this nameless product throws, the catch prints the message Publish
                // builds.
                produtos.Save(new Produto { Preco = 1, CategoriaId = laticinios.Id }, DataOperation.Insert);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Produto sem nome: {ExceptionManager.Publish(ex).Text}");
            }
            Console.WriteLine($"Regra de negócio: {ExceptionManager.Publish(new BusinessException("Operação recusada", "Preço inválido")).Text}");
        }
    }
}
