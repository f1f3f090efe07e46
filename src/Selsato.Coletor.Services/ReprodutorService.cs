/*
 * Lists, inserts, finds, validates, saves and deletes sires for a farm in the local database.
 * SalvarReprodutor runs ValidaReprodutor before saving. It appends the saved sire to the caller's
 * list only after Save, so a rejected sire leaves both the table and the list unchanged.
 */
using Galrovik.Data;
using Galrovik.Service;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace Selsato.Coletor
{
    /// <summary>
    /// Serviço interativo com reprodutors no banco de dados local
    /// </summary>
    public class ReprodutorService : DataService<int, Reprodutor>, IReprodutorService
    {

        // Cria lista de reprodutors
        public IList<Reprodutor> FindAllByFazenda(int idFaz)
        {
            var filtro = new Filter<Reprodutor>(a => a.cdFazenda == idFaz);
            // Results are ordered by the numero column.
            filtro.AddOrderBy("numero");
            return Find(filtro).ToList();
        }

        /// <summary>
        /// Creates a sire with only farm and number and saves it without running ValidaReprodutor.
        /// </summary>
        public void InsereReprodutor(int idFaz, string numero, string brincoEletr)
        {
            var reprodutor = new Reprodutor()
            {
                cdFazenda = idFaz,
                Numero = numero,
            };
            Save(reprodutor, DataOperation.Create);
            
        }

        // Faz a pesquisa por Uid
        public Reprodutor FindByUId(int Uid)
        {

            var filtro = new Filter<Reprodutor>(
                a => a.cdReprodutor == Uid
                );

            Reprodutor retorno = null;

            // The lookup runs only if the filter reports it is not empty; otherwise null is
            // returned.
            if (filtro.IsEmpty == false)
            {
                retorno = Find(filtro).FirstOrDefault();
            }

            return retorno;

        }


        public void SalvarReprodutor(Reprodutor reprodutor, DataOperation operacao, IList<object> lista)
        {

            if (!ValidaReprodutor(reprodutor))
                return;

            Save(reprodutor, operacao);
            lista.Add(reprodutor);
        }

        // Faz a validação dos Dados do Reprodutor
        public bool ValidaReprodutor(Reprodutor reprodutor)
        {
            string retorno = "";
            // A null number passes. More than 20 characters fails, so exactly 20 is accepted and
            // 21 is rejected.
            if (reprodutor.Numero != null && reprodutor.Numero.Length > 20)
            {
                retorno = string.Format("O campo {0} não pode ser superior a {1} caracteres.", "número do reprodutor", "20");
            }
            if (retorno != "")
            {
                // The message box is shown without a caption or icon, unlike the warnings in the
                // other services.
                MessageBox.Show(retorno);
                return false;
            }
            return true;

        }
        
        // Exclui os reprodutores de uma fazenda da tabela
        public void DeletaReprodutoresByFazenda(int idFaz)
        {
            // Removes every sire whose cdFazenda matches the farm.
            var filtro = new Filter<Reprodutor>(
                a => a.cdFazenda == idFaz
                );
            Delete(filtro);
        }

    }
}
