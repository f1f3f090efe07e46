/*
 * Defines the small application the DVX tests drive. It has a Registro entity mapped to the
 * Registro table, with an Entity Framework context, repository and CRUD controller around it, plus
 * an editor whose text box is bound to Nome. It also has a popup that accepts only with text, and
 * a principal window that always returns the same menu. DVXTests reaches these through the
 * framework's controllers and views.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Drawing;
using System.Windows.Forms;
using Galrovik.Data;

namespace Galrovik.UI.MVC.DVX.Tests
{
    // A small record and the caller's classes around it, as a program on the framework writes them.

    [Table("Registro")]
    public class Registro
    {
        /// <summary>
        /// The database fills UID through AUTOINCREMENT, so a record has 0 until it is saved.
        /// </summary>
        [Key]
        public int UID { get; set; }
        [Required]
        public string Nome { get; set; }
    }

    public class TesteContext : DbContext, IDataContext
    {
        /// <summary>
        /// The connection comes from the configuration entry named Teste.
        /// </summary>
        public TesteContext() : base("name=Teste") { }
        public DbSet<Registro> Registros { get; set; }
    }

    public class RegistroRepository : Repository<TesteContext, int, Registro>
    {
    }

    public class RegistroController : CRUDController<int, Registro>
    {
        /// <summary>
        /// Gives the CRUD controller each record's key.
        /// </summary>
        protected override int DoGetUIDValue(Registro model) => model.UID;
    }

    public class RegistroEditView : DataEditorView
    {
        /// <summary>
        /// Public so that tests can type into the box directly.
        /// </summary>
        public readonly TextBox Nome = new TextBox { Dock = DockStyle.Top };

        public RegistroEditView()
        {
            Controls.Add(Nome);
            Nome.BringToFront();
            // OnPropertyChanged pushes every change of Text into the bound record, so setting Text
            // updates Nome before any save.
            Nome.DataBindings.Add("Text", bdsMain, "Nome", true, DataSourceUpdateMode.OnPropertyChanged);
        }
    }

    /// <summary>Accepts only with a text typed, which becomes its Model.</summary>
    public class TestePopup : OkCancelPopupView
    {
        public readonly TextBox Texto = new TextBox { Dock = DockStyle.Top };

        public TestePopup()
        {
            // Title becomes the host window's text, as the test reads it from ParentForm.
            Title = "Teste";
            Controls.Add(Texto);
        }

        protected override bool DoAccept()
        {
            // With no text it warns and returns false, which keeps the popup open with NoAction.
            if (Texto.Text.Length == 0)
            {
                Controller.Warning("Informe o texto.");
                return false;
            }
            Model = Texto.Text;
            return true;
        }
    }

    public class MenuTeste : View, IMenuView
    {
        public Color TitleColor => Color.Black;
    }

    public class PrincipalTeste : PrincipalViewSDI
    {
        /// <summary>
        /// A single menu instance, returned on every call.
        /// </summary>
        readonly MenuTeste _menu = new MenuTeste();

        protected override IMenuView DoGetMenuView() => _menu;
    }
}
