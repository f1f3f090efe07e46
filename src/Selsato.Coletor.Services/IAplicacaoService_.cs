using Galrovik;
using Galrovik.Data;
using Galrovik.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Coletor
{
    /// <summary>
    /// User-facing texts for the collector. Entries holding {0} or {1} are format strings and need
    /// their arguments filled in before display. MSG0006 serves as the caption of every warning box
    /// in these services.
    /// </summary>
    public class Mensagens
    {
        public const string MSG0001 = "E-mail é um campo obrigatório!";
        public const string MSG0002 = "Senha é um campo obrigatório!";
        public const string MSG0003 = "{0} é um campo obrigatório.";
        public const string MSG0004 = "Dados recebidos com sucesso!";
        public const string MSG0005 = "Dados enviados com sucesso!";
        public const string MSG0006 = "Coletor SELSATO";
        public const string MSG0007 = "Marque pelo menos uma opção da lista!";
        public const string MSG0008 = "Selecione um ítem da listagem, para edição";
        public const string MSG0009 = "Tem certeza que deseja apagar esse registro?";
        public const string MSG0010 = "Informe pelo menos uma ordenha, para gravar o registro!";
        public const string MSG0011 = "Número é um campo obrigatório!";
        public const string MSG0012 = "Informe pelo menos uma ordenha!";
        public const string MSG0013 = "peso é um campo obrigatório!";
        /// <summary>
        /// A file-dialog filter string made of description|pattern pairs separated by "|". The
        /// pairs must stay in matched order or the dialog will reject the filter.
        /// </summary>
        public const string MSG0014 = "Excel (2003)(.xls)|*.xls|Excel (2010) (.xlsx)|*.xlsx |Arquivo CSV (.csv)|*.csv |RichText (Word) (.rtf)|*.rtf |Arquivo PDF (.pdf)|*.pdf |Arquivo Html (.html)|*.html";
        public const string MSG0015 = "O arquivo nao pode ser aberto.";
        public const string MSG0016 = "O arquivo nao pode ser gravado.";
        public const string MSG0017 = "Erro!";
        public const string MSG0018 = "Confirmar";
        public const string MSG0019 = "Cancelar";
        public const string MSG0020 = "Nome";
        public const string MSG0021 = "O peso informado é superior ao limite máximo cadastrado nos parâmetros da pesagem!";
        public const string MSG0022 = "Escolha um produto para a aplicação";
        public const string MSG0023 = "Informe a dose para a aplicação";
        public const string MSG0024 = "O total informado é superior ao limite máximo cadastrado nos parâmetros do controle leiteiro. Deseja continuar?";
        public const string MSG0025 = "Limite máximo de peso é um campo obrigatório!";
        public const string MSG0026 = "Escala inicial(Vermelho) é um campo obrigatório e não deve ser superior a 30 kg!";
        public const string MSG0027 = "Escala intermediária(Amarelo) é um campo obrigatório e não deve ser superior a 30 kg!";
        public const string MSG0028 = "Produção máxima de leite/dia(kg) é um campo obrigatório!";
        public const string MSG0029 = "Já existe um diagnóstico para esse animal, na data informada!";
        public const string MSG0030 = "Escolha um resultado para o diagnóstico";
        public const string MSG0031 = "Já existe uma pesagem para esse animal, na data informada!";
        public const string MSG0032 = "Já existe uma aplicação para esse animal, na data informada!";
        public const string MSG0033 = "Já existe uma ordenha 1 para esse animal, na data informada!";
        public const string MSG0034 = "O coletor utilizará os dados da fazenda: ";
        public const string MSG0035 = "Já existe uma ordenha 2 para esse animal, na data informada!";
        public const string MSG0036 = "Já existe uma ordenha 3 para esse animal, na data informada!";
        public const string MSG0037 = "Preencha o número do brinco eletrônico, para que possa preencher o campo número";
        public const string MSG0038 = "Voz";
        public const string MSG0039 = "Não existem coletas do tipo {0} para envio à plataforma WEB.";
        public const string MSG0040 = "Os campos 'E-mail' e 'Senha' devem estar preenchidos.";
        public const string MSG0041 = "Já existe uma inseminação/cobrição para esse animal, na data informada!";
        public const string MSG0042 = "O número informado é de um reprodutor! Tente novamente, informando o número da Matriz/Novilha";
        public const string MSG0043 = "Informe apenas reprodutor ou apenas raça do touro que realizou a cobrição desse animal!";
        public const string MSG0044 = "Informe o reprodutor ou a raca do touro";
        public const string MSG0045 = "O item informado não foi encontrado na listagem. Deseja cadastrá-lo?";
        public const string MSG0046 = "Já existe um lançamento de desmama para esse animal, na data informada!";
        public const string MSG0047 = "Animal identificado na categoria 'Mamando'. Deseja lançar a desmama para esse animal?";
        public const string MSG0048 = "Animal Mamando";
        public const string MSG0049 = "A versão do banco de dados é superior à versão da aplicação.\nEntre em contato com a equipe de suporte.";
        public const string MSG0050 = "A data atual é superior à data de vencimento da aplicação.\nEntre em contato com a equipe de suporte.";
        public const string MSG0051 = "Data futura não permitida!";
        public const string MSG0052 = "Qual a característica do animal que será adicionado?";
        public const string MSG0053 = "Incluir Animal";
        public const string MSG0054 = "O Id desta máquina não corresponde ao da chave.";
        public const string MSG0055 = "O nome da fazenda não corresponde ao da chave.";
        public const string MSG0056 = "A chave está vencida e não pode ser utilizada.";
        public const string MSG0057 = "Favor entrar em contato com o suporte.";
        public const string MSG0058 = "A chave gerada não é do tipo 'Coletor desktop'. \nPor favor, faça contato com a equipe de suporte.";
        public const string MSG0059 = "Não existe chave de habilitação válida para esta fazenda. Por favor, faça contato com a equipe de suporte.";
        public const string MSG0060 = "Não foi encontrado o banco de dados para a execução da aplicação. \nPor favor, entre em contato com a equipe de suporte.";
        public const string MSG0061 = "Não foi possível buscar a chave de habilitação de nosso servidor WEB.";
        public const string MSG0062 = "O brinco eletrônico está associado a um animal que não se encontra disponível na listagem desta tela.";
        public const string MSG0063 = "O campo {0} não pode ser superior a {1} caracteres.";
        public const string MSG0064 = "O valor informado é inválido.";
        public const string MSG0065 = "Tipo de parto é um campo obrigatório!";
        public const string MSG0066 = "Como o Peso da cria foi informado então os campos de Número e Sexo da cria são obrigatórios!";
        public const string MSG0067 = "Como o Número da cria foi informado então o campo de Sexo da cria é obrigatório!";
        public const string MSG0068 = "Erro na abertura de porta COM para integração com dispositivos.";
        public const string MSG0069 = "Motivo de secagem é um campo obrigatório!";
        public const string MSG0070 = "Os campos da configuração do bastão eletrônico são obrigatórios, caso selecione pelo menos uma opção!";
        public const string MSG0071 = "A porta de conexão não pode ser a mesma de outro dispositivo";
        public const string MSG0072 = "Exite(em) dispositivo(s) que não estão ligados ou conectados na porta correspondente.";
        public const string MSG0073 = "O valor do ECC não pode ser menor do que 1 e maior que 10";
    }

    /// <summary>
    /// Inseminations for a farm. The lookups here only consider records whose EnviadoWEB is 0, so
    /// records already sent to the web platform are never returned or counted as duplicates.
    /// </summary>
    public class InseminacaoService : DataService<int, Inseminacao>, IInseminacaoService
    {
        private IParametroService parametroService => ApplicationBroker.Current.CreateParametroService();

        public IList<Inseminacao> FindAllByFazenda(int idFaz)
        {
            var filter = new Filter<Inseminacao>(p => p.UIDFazenda == idFaz && p.EnviadoWEB == 0);
            return Find(filter).ToList();
        }

        public IList<Inseminacao> FindAllByFazendaAndData(int idFaz, DateTime dataInseminacao)
        {
            // Matches on day, month and year separately so the time of day is ignored. A record at
            // 08:30 and a date at 17:00 on the same day both match.
            var filter = new Filter<Inseminacao>(p => p.UIDFazenda == idFaz && p.Data.Day == dataInseminacao.Day && p.Data.Month == dataInseminacao.Month && p.Data.Year == dataInseminacao.Year && p.EnviadoWEB == 0);
            return Find(filter).ToList();
        }

        public Inseminacao GetByFazendaAndBrincoAndData(int idfaz, string numero, DateTime dataPesaLeite)
        {
            var filter = new Filter<Inseminacao>(l => l.UIDFazenda == idfaz && l.Numero == numero && l.Data.Day == dataPesaLeite.Day && l.Data.Month == dataPesaLeite.Month && l.Data.Year == dataPesaLeite.Year && l.EnviadoWEB == 0);
            return Find(filter).ToList().FirstOrDefault();
        }

        /// <summary>
        /// Finds a same-day record for the same animal number other than the one with UID
        /// idInseminacao. This lets an edited record be checked without matching itself.
        /// </summary>
        public Inseminacao GetByFazendaAndBrincoAndDataComIDDiferente(int idFaz, string numero, DateTime dataInseminacao, int idInseminacao)
        {
            var filter = new Filter<Inseminacao>(a => a.UIDFazenda == idFaz && a.Numero == numero && a.Data.Day == dataInseminacao.Day && a.Data.Month == dataInseminacao.Month && a.Data.Year == dataInseminacao.Year && a.UID != idInseminacao && a.EnviadoWEB == 0);
            return Find(filter).ToList().FirstOrDefault();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure. The user sees exactly one
        /// warning per call, and false means nothing should be saved.
        /// </summary>
        public bool validaDadosInseminacao(int idFaz, string numero, string reprodutor, DateTime dataInseminacao, int idInseminacao, decimal? ecc)
        {
            if (string.IsNullOrWhiteSpace(numero))
            {
                MessageBox.Show(Mensagens.MSG0011, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (string.IsNullOrWhiteSpace(reprodutor))
            {
                MessageBox.Show(Mensagens.MSG0044, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // ECC is optional. A null value skips this check, and a present value must lie in the
            // inclusive range 1 to 10, so 1 and 10 pass while 0.5 and 10.5 fail.
            if (ecc != null && (ecc < 1 || ecc > 10))
            {
                MessageBox.Show(Mensagens.MSG0073, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (reprodutor == "" || reprodutor == null)
            {
                MessageBox.Show(Mensagens.MSG0043, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The duplicate check comes after the field checks, so the database is only queried
            // when the inputs are filled in.
            if (GetByFazendaAndBrincoAndDataComIDDiferente(idFaz, numero, dataInseminacao, idInseminacao) != null)
            {
                MessageBox.Show(Mensagens.MSG0041, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // DateTime.Today carries no time part, so the date alone is compared: a time later
            // today passes and any later day fails this check.
            if (dataInseminacao.Date > DateTime.Today)
            {
                MessageBox.Show(Mensagens.MSG0051, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }

    public class ParametroOrigemService : DataService<int, ParametroOrigem>, IParametroOrigemService
    {
    }

    /// <summary>
    /// Products for a farm. Unlike the other lookups here, these are not filtered by EnviadoWEB.
    /// </summary>
    public class ProdutoService : DataService<int, Produto>, IProdutoService
    {
        public IList<Produto> FindAllByFazenda(int idFaz)
        {
            var filter = new Filter<Produto>(p => p.UIDFazenda == idFaz);
            return Find(filter).ToList();
        }

        public Produto GetById(long UId)
        {
            var filter = new Filter<Produto>(p => p.UID == UId);
            return Find(filter).ToList().FirstOrDefault();
        }

        /// <summary>
        /// Removes every product of the farm in one filtered delete.
        /// </summary>
        public void DeletaProdutosByFazenda(int idFazenda)
        {
            var filter = new Filter<Produto>(a => a.UIDFazenda == idFazenda);
            Delete(filter);
        }

        public Produto FindByUId(long Uid)
        {
            var filter = new Filter<Produto>(a => a.UID == Uid);
            Produto objeto = null;
            // The lookup runs only when the filter holds a condition. Otherwise null is returned.
            if (!filter.IsEmpty)
            {
                objeto = Find(filter).FirstOrDefault();
            }
            return objeto;
        }

    }

    /// <summary>
    /// Product applications for a farm. Lists are ordered by Data ascending and, like the duplicate
    /// checks, only include records not yet sent (EnviadoWEB == 0).
    /// </summary>
    public class AplicacaoService : DataService<int, Aplicacao>, IAplicacaoService
    {
        public IList<Aplicacao> FindAllByFazenda(int idFaz)
        {
            Filter<Aplicacao> filter = new Filter<Aplicacao>(p => p.UIDFazenda == idFaz && p.EnviadoWEB == 0);
            filter.AddOrderBy("Data", OrderByDirection.Ascending);
            return Find(filter).ToList();
        }

        public IList<Aplicacao> FindAllByFazendaAndData(int idFaz, DateTime dataAplic)
        {
            var filter = new Filter<Aplicacao>(p => p.UIDFazenda == idFaz && p.Data.Day == dataAplic.Day && p.Data.Month == dataAplic.Month && p.Data.Year == dataAplic.Year && p.EnviadoWEB == 0);
            filter.AddOrderBy("Data", OrderByDirection.Ascending);
            return Find(filter).ToList();
        }

        /// <summary>
        /// Inserts only after validation passes. Passing -1 as the id means only a record with UID
        /// -1 would be left out of the duplicate check. The return value tells the caller whether
        /// anything was saved.
        /// </summary>
        public bool insereAplicacao(int idFaz, Produto produto, decimal? doseAplicacao, string numero, string brincoEletr, DateTime dataAplicacao)
        {
            if (!validaDadosAplicacao(idFaz, produto, doseAplicacao, numero, dataAplicacao, -1))
            {
                return false;
            }

            var aplicacao = new Aplicacao
            {
                UIDFazenda = idFaz,
                UIDProduto = produto.UID,
                Dose = Convert.ToDecimal(doseAplicacao),
                Numero = numero,
                BrincoEletronico = brincoEletr,
                Data = dataAplicacao
            };
            Save(aplicacao, DataOperation.Insert);

            return true;
        }

        /// <summary>
        /// The product is reloaded by its UID for validation. If no product has that UID,
        /// validation sees null and shows the "choose a product" warning.
        /// </summary>
        public bool editaAplicacao(Aplicacao aplicacao)
        {
            if (!validaDadosAplicacao(aplicacao.UIDFazenda, ApplicationBroker.Current.CreateProdutoService().FindByUId(aplicacao.UIDProduto), aplicacao.Dose, aplicacao.Numero, aplicacao.Data, aplicacao.UID))
            {
                return false;
            }
            Save(aplicacao, DataOperation.Update);

            return true;
        }

        /// <summary>
        /// The product check must come before the duplicate query, because that query reads
        /// produto.UID.
        /// </summary>
        public bool validaDadosAplicacao(int idFaz, Produto produto, decimal? doseAplicacao, string numero, DateTime dataAplicacao, int idAplicacao)
        {
            if (string.IsNullOrWhiteSpace(numero))
            {
                MessageBox.Show(Mensagens.MSG0011, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (produto == null)
            {
                MessageBox.Show(Mensagens.MSG0022, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // An edited record holds no null dose, so 0 also counts as missing.
            if (doseAplicacao == null || doseAplicacao == 0)
            {
                MessageBox.Show(Mensagens.MSG0023, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Duplicates are per product. The same animal may get several applications on one day
            // only if each uses a different product.
            if (GetByFazendaAndBrincoAndDataAndProdutoComIDDiferente(idFaz, numero, dataAplicacao, produto.UID, idAplicacao) != null)
            {
                MessageBox.Show(Mensagens.MSG0032, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (dataAplicacao.Date > DateTime.Today)
            {
                MessageBox.Show(Mensagens.MSG0051, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The same day-only date match as in the other services, restricted to one product and
        /// excluding the record with UID idAplicacao.
        /// </summary>
        public Aplicacao GetByFazendaAndBrincoAndDataAndProdutoComIDDiferente(int idFaz, string numero, DateTime dataAplicacao, long idProduto, int idAplicacao)
        {
            var filter = new Filter<Aplicacao>(a => a.UIDFazenda == idFaz && a.Numero == numero && a.Data.Day == dataAplicacao.Day && a.Data.Month == dataAplicacao.Month && a.Data.Year == dataAplicacao.Year && a.UIDProduto == idProduto && a.UID != idAplicacao && a.EnviadoWEB == 0);
            return Find(filter).ToList().FirstOrDefault();
        }

        /// <summary>
        /// Returns any unsent application for the animal on that day, whatever the product.
        /// </summary>
        public Aplicacao GetAplicaByBrincoAndFazenda(int idFaz, string numero, DateTime dataAplicacao)
        {
            var filter = new Filter<Aplicacao>(a => a.UIDFazenda == idFaz && a.Numero == numero && a.Data.Day == dataAplicacao.Day && a.Data.Month == dataAplicacao.Month && a.Data.Year == dataAplicacao.Year && a.EnviadoWEB == 0);
            return Find(filter).FirstOrDefault();
        }
    }

    /// <summary>
    /// Key/value settings, optionally scoped to a farm through a nullable farm id.
    /// </summary>
    public class ParametroService: DataService<int, Parametro>, IParametroService
    {
        /// <summary>
        /// Returns the Valor of the first setting matching the key and farm, or null when none does.
        /// </summary>
        public string getParametroValueByChaveAndFazendaID(string chave, int? idFaz)
        {
            var filter = new Filter<Parametro>(a => a.Chave == chave && a.UIDFazenda == idFaz);
            return Find(filter).FirstOrDefault()?.Valor;
        }

        public string getParametroValueByChave(string chave)
        {
            var filter = new Filter<Parametro>(a => a.Chave == chave);
            return Find(filter).FirstOrDefault()?.Valor;
        }

        public Parametro getParametroByChaveAndFazendaID(string chave, int? idFaz)
        {
            var filter = new Filter<Parametro>(a => a.Chave == chave && a.UIDFazenda == idFaz);
            return Find(filter).FirstOrDefault();
        }

        public IList<Parametro> findParametroByFazenda(int? idFaz)
        {
            var filter = new Filter<Parametro>(p => p.UIDFazenda == idFaz);
            return Find(filter).ToList();
        }

        /// <summary>
        /// Searches an in-memory list with a case-sensitive key comparison. It returns the first
        /// match, or null when none matches or the list is empty.
        /// </summary>
        public Parametro getParametroByKeyForList(IList<Parametro> lista, string key)
        {
            foreach (var item in lista)
            {
                if (item.Chave == key)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Saves each item as an update, one call per setting. Items are never inserted here.
        /// </summary>
        public void UpdateBDParametroList(IList<Parametro> lista)
        {
            foreach (var item in lista)
            {
                Save(item, DataOperation.Update);
            }
        }

        /// <summary>
        /// IndexOf uses the item's equality. An equal item already in the list is replaced at its
        /// position, so the list never gains a second copy, and any other item is appended.
        /// </summary>
        public void AdicionaParametroLista(IList<Parametro> lista, Parametro parametro)
        {
            if (lista.IndexOf(parametro) >= 0)
            {
                lista[lista.IndexOf(parametro)] = parametro;
            }
            else
            {
                lista.Add(parametro);
            }
        }

        public Parametro getParametroByFazendaAndValor(int idFaz, string valor)
        {
            var filter = new Filter<Parametro>(a => a.UIDFazenda == idFaz && a.Valor == valor);
            return Find(filter).FirstOrDefault();
        }

        /// <summary>
        /// The limit arrives as text and is parsed with the current culture, so a value such as
        /// "25,5" parses differently under pt-BR than under en-US. A null peso makes the comparison
        /// false, so it passes.
        /// </summary>
        public bool validaParametroPeso(int idfazenda, decimal? peso, string valor)
        {
            // Only strictly greater weights are refused. With a limit of "500", 500 passes and
            // 500.1 shows the warning.
            if (peso > Convert.ToDecimal(valor))
            {
                MessageBox.Show(Mensagens.MSG0021, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
