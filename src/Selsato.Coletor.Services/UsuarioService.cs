/*
 * Stores users with their access tokens in the local database, using the e-mail as the key for
 * upserts. The string overload of SalvarUsuario builds a Usuario and hands it to the single-object
 * overload. That overload updates the tokens of an existing user with the same e-mail or creates a
 * new one, setting valido to 1 either way. The three-argument overload validates, saves with the
 * caller's operation and appends to a list, without the e-mail lookup.
 */
using Galrovik.Data;
using System.Linq;
using Galrovik.Service;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Selsato.Coletor
{
    /// <summary>
    /// Serviço interativo com usuários no banco de dados local
    /// </summary>
    public class UsuarioService : DataService<int, Usuario>, IUsuarioService
    {
        public void SalvarUsuario(string email, string token, string refreshToken)
        {
            var usuarioForm = new Usuario
            {
                email = email,
                token = token,
                refreshToken = refreshToken,
                valido = 1
            };
            SalvarUsuario(usuarioForm);
        }

        public void SalvarUsuario(Usuario usuario)
        {
            // When the e-mail exists, only token, refreshToken and valido are copied to the stored
            // row; other fields of the passed object are not saved.
            var usuarioExiste = FindByEmail(usuario.email);
            if (usuarioExiste != null)
            {
                usuarioExiste.token = usuario.token;
                usuarioExiste.refreshToken = usuario.refreshToken;
                usuarioExiste.valido = 1;
                Save(usuarioExiste, DataOperation.Update);
            }
            else
            {
                usuario.valido = 1;
                Save(usuario, DataOperation.Create);
            }
        }

        public Usuario FindByUId(int Uid)
        {

            var filtro = new Filter<Usuario>(
                a => a.cdUsuario == Uid
                );

            Usuario retorno = null;

            // Null is returned unless the filter reports it is not empty.
            if (filtro.IsEmpty == false)
            {
                retorno = Find(filtro).FirstOrDefault();
            }

            return retorno;

        }


        public void SalvarUsuario(Usuario usuario, DataOperation operacao, IList<object> lista)
        {

            if (!ValidaUsuario(usuario))
                return;

            Save(usuario, operacao);
            lista.Add(usuario);
        }

        // Faz a validação dos Dados do Usuário
        public bool ValidaUsuario(Usuario usuario)
        {
            string retorno = "";
            // A null or empty e-mail fails, but a whitespace-only one passes this check.
            if (string.IsNullOrEmpty(usuario.email))
            {
                retorno = "E-mail é um campo obrigatório!";
            }
            if (retorno != "")
            {
                MessageBox.Show(retorno);
                return false;
            }
            return true;

        }

        // Faz a pesquisa por email
        public Usuario FindByEmail(string email)
        {
            var filtro = new Filter<Usuario>(a => a.email == email);
            return Find(filtro).FirstOrDefault();
        }
    }
}
