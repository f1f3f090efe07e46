/*
 * Holds the collector's user-facing Portuguese texts as compile-time string constants, numbered
 * from MSG0001. The shown services pass them to MessageBox.Show, with MSG0006 as the caption of
 * every warning and another constant as the body. Some constants carry composite-format
 * placeholders such as {0} and {1}, so they must go through string.Format with a matching number
 * of arguments. Others hold line breaks or a file-dialog filter. Because they are const, their
 * values are copied into calling assemblies at compile time, so changing a text needs those
 * callers rebuilt.
 */
namespace Selsato.Coletor
{
    /// <summary>
    /// Members are reached through the type name, as in Mensagens.MSG0021; the class has no
    /// instance state.
    /// </summary>
    public class Mensagens
    {
        public const string MSG0001 = "E-mail é um campo obrigatório!";
        public const string MSG0002 = "Senha é um campo obrigatório!";
        /// <summary>
        /// Format string with one placeholder, so string.Format(MSG0003, "Peso") gives "Peso é um
        /// campo obrigatório.".
        /// </summary>
        public const string MSG0003 = "{0} é um campo obrigatório.";
        public const string MSG0004 = "Dados recebidos com sucesso!";
        /// <summary>
        /// Shown by PesaLeiteService.validaDadosControle when ord1, ord2 and ord3 are all null.
        /// </summary>
        public const string MSG0005 = "Dados enviados com sucesso!";
        /// <summary>
        /// Used as the caption of every warning box in ParametroService and PesaLeiteService.
        /// </summary>
        public const string MSG0006 = "Coletor SELSATO";
        public const string MSG0007 = "Marque pelo menos uma opção da lista!";
        public const string MSG0008 = "Selecione um ítem da listagem, para edição";
        public const string MSG0009 = "Tem certeza que deseja apagar esse registro?";
        public const string MSG0010 = "Informe pelo menos uma ordenha, para gravar o registro!";
        /// <summary>
        /// Shown by validaDadosControle when the animal number is null, empty or whitespace.
        /// </summary>
        public const string MSG0011 = "Número é um campo obrigatório!";
        public const string MSG0012 = "Informe pelo menos uma ordenha!";
        public const string MSG0013 = "peso é um campo obrigatório!";
        /// <summary>
        /// A file-dialog filter made of description and pattern pairs joined by '|'. Its six pairs
        /// need eleven separators, and a FilterIndex of 1 selects the first pair (.xls).
        /// </summary>
        public const string MSG0014 = "Excel (2003)(.xls)|*.xls|Excel (2010) (.xlsx)|*.xlsx |Arquivo CSV (.csv)|*.csv |RichText (Word) (.rtf)|*.rtf |Arquivo PDF (.pdf)|*.pdf |Arquivo Html (.html)|*.html";
        public const string MSG0015 = "O arquivo nao pode ser aberto.";
        public const string MSG0016 = "O arquivo nao pode ser gravado.";
        public const string MSG0017 = "Erro!";
        public const string MSG0018 = "Confirmar";
        public const string MSG0019 = "Cancelar";
        public const string MSG0020 = "Nome";
        /// <summary>
        /// Shown by ParametroService.validaParametroPeso when the weight is greater than the stored
        /// limit.
        /// </summary>
        public const string MSG0021 = "O peso informado é superior ao limite máximo cadastrado nos parâmetros da pesagem!";
        public const string MSG0022 = "Escolha um produto para a aplicação";
        public const string MSG0023 = "Informe a dose para a aplicação";
        /// <summary>
        /// Phrased as a yes/no question, so it suits a box with Yes and No buttons rather than a
        /// plain OK warning.
        /// </summary>
        public const string MSG0024 = "O total informado é superior ao limite máximo cadastrado nos parâmetros do controle leiteiro. Deseja continuar?";
        public const string MSG0025 = "Limite máximo de peso é um campo obrigatório!";
        public const string MSG0026 = "Escala inicial(Vermelho) é um campo obrigatório e não deve ser superior a 30 kg!";
        public const string MSG0027 = "Escala intermediária(Amarelo) é um campo obrigatório e não deve ser superior a 30 kg!";
        public const string MSG0028 = "Produção máxima de leite/dia(kg) é um campo obrigatório!";
        public const string MSG0029 = "Já existe um diagnóstico para esse animal, na data informada!";
        public const string MSG0030 = "Escolha um resultado para o diagnóstico";
        public const string MSG0031 = "Já existe uma pesagem para esse animal, na data informada!";
        public const string MSG0032 = "Já existe uma aplicação para esse animal, na data informada!";
        /// <summary>
        /// MSG0033, MSG0035 and MSG0036 are the duplicate-milking warnings for milkings 1, 2 and 3
        /// raised by validaDadosControle.
        /// </summary>
        public const string MSG0033 = "Já existe uma ordenha 1 para esse animal, na data informada!";
        /// <summary>
        /// Ends with ": " so a farm name can be appended to it by concatenation.
        /// </summary>
        public const string MSG0034 = "O coletor utilizará os dados da fazenda: ";
        public const string MSG0035 = "Já existe uma ordenha 2 para esse animal, na data informada!";
        public const string MSG0036 = "Já existe uma ordenha 3 para esse animal, na data informada!";
        public const string MSG0037 = "Preencha o número do brinco eletrônico, para que possa preencher o campo número";
        public const string MSG0038 = "Voz";
        /// <summary>
        /// Takes one placeholder for the collection type, so string.Format(MSG0039, "Pesagem")
        /// names that type in the sentence.
        /// </summary>
        public const string MSG0039 = "Não existem coletas do tipo {0} para envio à plataforma WEB.";
        public const string MSG0040 = "Os campos 'E-mail' e 'Senha' devem estar preenchidos.";
        public const string MSG0041 = "Já existe uma inseminação/cobrição para esse animal, na data informada!";
        public const string MSG0042 = "O número informado é de um reprodutor! Tente novamente, informando o número da Matriz/Novilha";
        public const string MSG0043 = "Informe apenas reprodutor ou apenas raça do touro que realizou a cobrição desse animal!";
        /// <summary>
        /// Contains "\n", which MessageBox renders as a line break between the two sentences;
        /// MSG0050 and others do the same.
        /// </summary>
        public const string MSG0044 = "Informe o reprodutor ou a raca do touro";
        public const string MSG0045 = "O item informado não foi encontrado na listagem. Deseja cadastrá-lo?";
        public const string MSG0046 = "Já existe um lançamento de desmama para esse animal, na data informada!";
        public const string MSG0047 = "Animal identificado na categoria 'Mamando'. Deseja lançar a desmama para esse animal?";
        public const string MSG0048 = "Animal Mamando";
        public const string MSG0049 = "A versão do banco de dados é superior à versão da aplicação.\nEntre em contato com a equipe de suporte.";
        public const string MSG0050 = "A data atual é superior à data de vencimento da aplicação.\nEntre em contato com a equipe de suporte.";
        /// <summary>
        /// Shown by validaDadosControle when the control date falls after today.
        /// </summary>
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
        /// <summary>
        /// Takes two placeholders, field name then maximum length: string.Format(MSG0063,
        /// "Observacao", 200) gives "O campo Observacao não pode ser superior a 200 caracteres.".
        /// </summary>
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
        /// <summary>
        /// Matches the check ecc &lt; 1 || ecc &gt; 10 in validaDadosControle, which accepts both 1
        /// and 10.
        /// </summary>
        public const string MSG0073 = "O valor do ECC não pode ser menor do que 1 e maior que 10";
    }
}
