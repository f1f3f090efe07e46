using System.Collections.Generic;
using Galrovik.Data;
using Galrovik.Service;
using System.Linq.Expressions;
using System.Linq;

namespace Selsato.Coletor
{
    /// <summary>
    /// Serviço interativo com pessoas no banco de dados local
    /// </summary>
    public class PessoaService : DataService<int, Pessoa>, IPessoaService
    {

        // Cria a lista de Pessoa
        public IList<Pessoa> FindAllByFazenda(int idFaz)
        {
            var filtro = new Filter<Pessoa>(p => p.cdFazenda == idFaz);
            return Find(filtro).ToList();
        }

        //Pesquisa a pessoa da fazenda
        public Pessoa GetById(int UId)
        {
            var filtro = new Filter<Pessoa>(p => p.cdPessoa == UId);
            return Find(filtro).ToList().FirstOrDefault();
        }

        /// <summary>
        /// New people created from the combo are always flagged as inseminators and belong to the
        /// current farm. The list that is returned is the combo's own list with the new person
        /// added.
        /// </summary>
        public IList<object> InserePessoaByCombo(ComboAux aux)
        {
            var fazendaAtual = ColetorEnvironment.Current.FazendaCorrente;
            var pessoa = new Pessoa()
            {
                Nome = aux.valorRef,
                Inseminador = 1,
                cdFazenda = fazendaAtual.UID,
            };
            Save(pessoa, DataOperation.Create);

            var inseminadores = aux.lista;
            inseminadores.Add(pessoa);
            return inseminadores;
        }

        // Exclui as pessoas de uma fazenda da tabela
        public void DeletaPessoasByFazenda(int idFazenda)
        {
            // Deleta Filtrando a fazenda
            var filtro = new Filter<Pessoa>(
                a => a.cdFazenda == idFazenda
                );
            Delete(filtro);
        }
    }
}
