/*
 * Plain record of codes, a nullable cdPessoaWeb, Nome and Inseminador; ToString returns Nome,
 * which may be null.
 */
namespace Selsato.Coletor
{
    public class Pessoa
    {
        public int cdPessoa { get; set; }

        public int? cdPessoaWeb { get; set; }

        public int cdFazenda { get; set; }

        public string Nome { get; set; }

        public int Inseminador { get; set; }

        public override string ToString()
        {
            return Nome;
        }
    }
}
