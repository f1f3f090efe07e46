/*
 * Plain settable record of an integer cdUsuario, the email, token and refreshToken strings, and an
 * int valido.
 */
namespace Selsato.Coletor
{
    public class Usuario
    {
        public int cdUsuario { get; set; }

        public string email { get; set; }

        public string token { get; set; }

        public string refreshToken { get; set; }

        public int valido { get; set; }
    }
}
