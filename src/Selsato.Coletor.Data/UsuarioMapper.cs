/*
 * Maps Usuario to the Usuario table for Entity Framework 6, keyed by cdUsuario. Each row stores an
 * email, a token, a refreshToken and a valido flag.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class UsuarioMapper : EntityTypeConfiguration<Usuario>
    {
        public UsuarioMapper()
        {
            this.ToTable("Usuario");
            this.HasKey(x => x.cdUsuario);
            this.Property(x => x.cdUsuario).HasColumnName("cdUsuario");
            this.Property(x => x.email).HasColumnName("email");
            // The token and refreshToken values are stored as plain columns on the user row.
            this.Property(x => x.token).HasColumnName("token");
            this.Property(x => x.refreshToken).HasColumnName("refreshToken");
            this.Property(x => x.valido).HasColumnName("valido");
        }
    }
}
