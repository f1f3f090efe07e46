/*
 * Declares the service contract for Aplicacao records keyed by int. It joins the generic data,
 * pull and push services with farm-scoped finders, an insert and a validation, and both of those
 * return bool.
 */
using System;
using System.Collections.Generic;
using Galrovik.Service;
namespace Selsato.Coletor
{
    public interface IAplicacaoService : IDataService<int, Aplicacao>, IServicePull<int, Aplicacao>, IServicePush<int, Aplicacao>
    {
        IList<Aplicacao> FindAllByFazenda(int idFaz);
        IList<Aplicacao> FindAllByFazendaAndData(int idFaz, DateTime dataAplic);
        bool insereAplicacao(int idFaz, Produto produto, decimal? doseAplicacao, string numero, string brincoEletr, DateTime dataAplicacao);
        /// <summary>
        /// Takes the product as an Int64 id, while insereAplicacao and validaDadosAplicacao take
        /// the whole Produto object.
        /// </summary>
        Aplicacao GetByFazendaAndBrincoAndDataAndProdutoComIDDiferente(int idFaz, string numero, DateTime dataAplicacao, Int64 idProduto, int idAplicacao);
        Aplicacao GetAplicaByBrincoAndFazenda(int idFaz, string numero, DateTime dataAplicacao);
        bool validaDadosAplicacao(int idFaz, Produto produto, decimal? doseAplicacao, string numero, DateTime dataAplicacao, int idAplicacao);
    }
}
