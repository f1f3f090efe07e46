/*
 * Builds the home menu as a tile control with one group of wide tiles. Each tile wraps an action
 * that opens its module, and any exception from that action is published and shown as a message,
 * so it never leaves the click handler.
 */
using Galrovik;
using Galrovik.UI.MVC;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selsato.Analise.Views
{
    /// <summary>
    /// Home menu of the main window: one tile per module this version holds a screen for, each
    /// opening its module through the controller the broker creates for it.
    /// </summary>
    public class MenuView : Galrovik.UI.MVC.DVX.View, IMenuView
    {
        private TileControl tileMenu;

        public MenuView()
        {
            InitializeComponent();
        }

        public Color TitleColor
        {
            get { return Color.SteelBlue; }
        }

        private void AddItem(TileGroup group, string text, Action abrir)
        {
            var item = new TileItem();
            item.Text = text;
            item.ItemSize = TileItemSize.Wide;
            // The action runs only when the tile is clicked, so an error in creating or showing a
            // controller shows up here and not while the menu is built.
            item.ItemClick += (s, e) =>
            {
                try
                {
                    abrir();
                }
                catch (Exception ex)
                {
                    PrincipalController.Current.ShowMessage(ExceptionManager.Publish(ex));
                }
            };
            group.Items.Add(item);
        }

        private void InitializeComponent()
        {
            this.tileMenu = new TileControl();
            var grpAnalises = new TileGroup();
            grpAnalises.Text = "Análises";
            AddItem(grpAnalises, "Índices zootécnicos", () => ApplicationBroker.Current.CreateIndiceZootecnicoController().Show());
            AddItem(grpAnalises, "Painel dinâmico de matrizes", () => ApplicationBroker.Current.CreatePainelDinamicoMatrizesController().Show());
            AddItem(grpAnalises, "Indicadores", () => ApplicationBroker.Current.CreateIndicadorController().List(ViewStyle.Normal));
            this.SuspendLayout();
            // 
            // tileMenu
            // 
            this.tileMenu.Dock = DockStyle.Fill;
            this.tileMenu.Groups.Add(grpAnalises);
            this.tileMenu.Name = "tileMenu";
            this.tileMenu.RowCount = 3;
            this.tileMenu.ShowText = true;
            this.tileMenu.Text = "Menu";
            // 
            // MenuView
            // 
            this.Controls.Add(this.tileMenu);
            this.Name = "MenuView";
            this.Title = "Menu";
            this.ResumeLayout(false);
        }
    }
}
