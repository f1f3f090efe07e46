/*
 * Exception whose message names the product and the product code that were not found, and asks the
 * user to check that the product was installed.
 */
using System;

namespace Selsato.Painel
{
    public class ProdutoNaoInstaladoException : ApplicationException
    {
        public ProdutoNaoInstaladoException(string nomeProduto, string productCode) : base(FormataMensagem(nomeProduto, productCode))
        {

        }

        private static string FormataMensagem(string nomeProduto, string productCode)
        {
            return $"Não foi encontrado o produto {nomeProduto} para o productCode: {productCode}. Verifique se a instalação do mesmo foi realizada";
        }
    }
}
