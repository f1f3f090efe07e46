/*
 * Declares the remote operations: login and login check, updates for farms, references and
 * animals, one send method per record type, and two overloads that return a key string for a farm.
 * Every operation except the key methods returns bool and reports a message through an out string.
 * The farm id is a nullable int throughout.
 */
using System;
using System.Net.NetworkInformation;

namespace Selsato.Coletor
{
    public interface IRemoteService
    {
        bool Login(string usuario, string senha, out string errorMessage);

        bool ChecarLogin(string usuario, string senha, out string errorMessage);

        bool AtualizaFazendas(int? uidfazendas, out string errorMessage);

        bool BuscarReferencias(int? uidfazenda, out string errorMessage);

        bool AtualizarAnimais(int? uidfazenda, out string errorMessage);

        bool EnviaDadosPesagem(int? uidfazenda, out string errorMessage);

        bool EnviaDadosControleLeiteiro(int? uidfazenda, out string errorMessage);

        bool EnviaDadosAplicacao(int? uidfazenda, out string errorMessage);

        bool EnviaDadosParto(int? uidfazenda, out string errorMessage);

        bool EnviaDadosSecagem(int? uidfazenda, out string errorMessage);

        bool EnviaDadosDiagnostico(int? uidfazenda, out string errorMessage);

        bool EnviaDadosInseminacao(int? uidfazenda, out string errorMessage);

        String RetornaChaveSelsatoWEB(Fazenda fazenda);

        /// <summary>
        /// chave defaults to an empty string, so callers may pass only the farm code.
        /// </summary>
        String RetornaChaveSelsatoWEB(string codfazenda, string chave = "");
    }
}
