/*
 * Declares the service contract for Usuario records keyed by int, with three save overloads,
 * lookups by uid and email, and a bool validation.
 */
using System.Collections.Generic;
using Galrovik.Data;
using Galrovik.Service;

namespace Selsato.Coletor
{
    public interface IUsuarioService : IDataService<int, Usuario>, IServicePull<int, Usuario>, IServicePush<int, Usuario>
    {
        /// <summary>
        /// This overload takes an email with a token and refresh token instead of a Usuario object.
        /// </summary>
        void SalvarUsuario(string email, string token, string refreshToken);

        void SalvarUsuario(Usuario usuario);

        Usuario FindByUId(int Uid);

        Usuario FindByEmail(string email);

        void SalvarUsuario(Usuario usuario, DataOperation operacao, IList<object> lista);

        bool ValidaUsuario(Usuario usuario);
        
    }
}
