using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Selsato.Painel
{
    /// <summary>
    /// Builds a tile menu from a MainMenu. Each item becomes both a tile and an entry in the
    /// right-click menu, and both open the same target.
    /// </summary>
    public class MenuControl : UserControl
    {
        private MainMenu _mainMenu;
        private IContainer components = null;
        private TileControl tileControl;
        private ContextMenuStrip contextMenuStrip;

        public MenuControl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }


        /// <summary>
        /// Escape hides the form that holds this control instead of closing it. ParentForm is null
        /// when the control is not placed on a form.
        /// </summary>
        private void OnTileControlKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                ParentForm.Hide();
            }
        }

        /// <summary>
        /// A missing file gives null, so the tile or entry shows with no image. An empty dir looks
        /// in the image folder itself. Image.FromFile keeps the file locked while the image is in
        /// use.
        /// </summary>
        Image GetImagem(string fileName, string dir = "")
        {
            var path = Path.Combine(ApplicationEnvironment.GetImageDirectory(), dir, fileName);
            if (!File.Exists(path))
            {
                return null;
            }
            return Image.FromFile(path);
        }

        /// <summary>
        /// An item's own DownloadUrl takes precedence over the menu-wide one.
        /// </summary>
        string GetDownloadUrl(MenuItem menuItem)
        {
            if (!string.IsNullOrEmpty(menuItem.DownloadUrl))
            {
                return menuItem.DownloadUrl;
            }

            return _mainMenu.DownloadUrl;
        }

        /// <summary>
        /// An installed program is started. Otherwise a download is offered only when both a
        /// download URL and a product code are known; in every other case a warning is shown.
        /// </summary>
        void ShowTarget(MenuItem menuItem)
        {
            var targetPath = menuItem.GetTargetPath();

            if (!string.IsNullOrEmpty(targetPath))
            {
                Process.Start(targetPath);
                return;
            }

            var downloadUrl = GetDownloadUrl(menuItem);

            if (!string.IsNullOrEmpty(downloadUrl) && !string.IsNullOrEmpty(menuItem.ProductCode))
            {
                if (Feedback.Current.Confirm("O Programa não está instalado. Deseja fazer o download?"))
                {
                    Process.Start(downloadUrl);
                }
            }
            else
            {
                Feedback.Current.Warning("O Programa não está configurado.");
            }
        }

        void CreateItemMenuStrip(MenuItem menuItem)
        {
            var toolStripItem = contextMenuStrip.Items.Add(menuItem.Title);
            if (!string.IsNullOrEmpty(menuItem.ImagePath))
                toolStripItem.Image = GetImagem(menuItem.ImagePath, "Icon");
            // The lambda captures this item, so each entry opens its own target.
            toolStripItem.Click += (s, e) => ShowTarget(menuItem);
        }

        void CreateGroupItemMenuStrip()
        {
            contextMenuStrip.Items.Add(new ToolStripSeparator());
        }

        void CreateTileItem(TileGroup tileGroup, MenuItem menuItem)
        {
            var tileItem = new TileItem() { Text = menuItem.Title };
            tileGroup.Items.Add(tileItem);

            if (!string.IsNullOrEmpty(menuItem.BackgroundColor))
            {
                // FromHtml takes "#RRGGBB" or a colour name such as "Red".
                tileItem.AppearanceItem.Normal.BackColor = ColorTranslator.FromHtml(menuItem.BackgroundColor);
            }

            if (!string.IsNullOrEmpty(menuItem.ImagePath))
            {
                // Tile images sit in a folder named after the size, e.g. MenuItemSize.Wide looks
                // in "Wide". Context-menu icons come from "Icon".
                tileItem.Image = GetImagem(menuItem.ImagePath, menuItem.Size.ToString());
            }

            CreateTooltip(menuItem, tileItem);
            ConfigureTileItem(menuItem, tileItem);
            tileItem.ItemClick += (s, e) => ShowTarget(menuItem);
        }

        static void ConfigureTileItem(MenuItem menuItem, TileItem tileItem)
        {

            // Any other size keeps the tile's default size and alignment.
            switch (menuItem.Size)
            {
                case MenuItemSize.Medium:
                    tileItem.ItemSize = TileItemSize.Medium;
                    tileItem.ImageAlignment = TileItemContentAlignment.TopCenter;
                    tileItem.TextAlignment = TileItemContentAlignment.BottomCenter;
                    break;
                case MenuItemSize.Wide:
                    tileItem.ItemSize = TileItemSize.Wide;
                    tileItem.ImageAlignment = TileItemContentAlignment.MiddleLeft;
                    tileItem.ImageToTextAlignment = TileControlImageToTextAlignment.Top;
                    tileItem.ImageToTextIndent = 20;
                    break;
                case MenuItemSize.Small:
                    tileItem.ItemSize = TileItemSize.Small;
                    tileItem.TextShowMode = TileItemContentShowMode.Hover;
                    break;
                case MenuItemSize.Large:
                    tileItem.ItemSize = TileItemSize.Large;
                    tileItem.ImageAlignment = TileItemContentAlignment.MiddleCenter;
                    tileItem.TextAlignment = TileItemContentAlignment.BottomCenter;
                    break;
                default:
                    break;
            }
        }

        void CreateTileGroup(GroupMenu group)
        {
            var tileGroup = new TileGroup
            {
                Text = group.Title
            };

            tileControl.Groups.Add(tileGroup);
            LoadMenusItems(tileGroup, group.Items);
        }

        static void CreateTooltip(MenuItem menuItem, TileItem tileItem)
        {
            tileItem.SuperTip = new SuperToolTip();
            tileItem.SuperTip.Items.AddTitle(menuItem.Title);
            tileItem.SuperTip.Items.Add(menuItem.Tooltip);
        }

        /// <summary>
        /// A separator follows each group's entries, so the last group also ends with one.
        /// </summary>
        void LoadGroups(MainMenu mainMenu)
        {
            foreach (var group in mainMenu.Groups)
            {
                CreateTileGroup(group);
                CreateGroupItemMenuStrip();
            }
        }

        void LoadMenusItems(TileGroup tileGroup, IEnumerable<MenuItem> items)
        {
            foreach (var item in items)
            {
                CreateTileItem(tileGroup, item);
                CreateItemMenuStrip(item);
            }
        }

        /// <summary>
        /// Nothing is cleared first, so calling this again appends every group and entry a second
        /// time.
        /// </summary>
        internal void LoadMenu(MainMenu mainMenu)
        {
            _mainMenu = mainMenu;

            if (!string.IsNullOrEmpty(mainMenu.BackgroundColor))
            {
                tileControl.BackColor = ColorTranslator.FromHtml(mainMenu.BackgroundColor);
            }

            if (!string.IsNullOrEmpty(mainMenu.BackgroundImage))
            {
                tileControl.BackgroundImage = GetImagem(mainMenu.BackgroundImage);
            }

            tileControl.BackgroundImageLayout = ImageLayout.Stretch;
            tileControl.Text = mainMenu.Title;
            // Replaces the designer's three rows with the menu's own count.
            tileControl.RowCount = mainMenu.RowCount;

            LoadGroups(mainMenu);
        }

        internal ContextMenuStrip GetContextMenuStrip()
        {
            return contextMenuStrip;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tileControl = new DevExpress.XtraEditors.TileControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // tileControl
            // 
            this.tileControl.AllowSmoothScrolling = false;
            this.tileControl.AppearanceItem.Normal.BorderColor = System.Drawing.Color.Transparent;
            this.tileControl.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.tileControl.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileControl.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.tileControl.AppearanceItem.Normal.Options.UseFont = true;
            this.tileControl.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileControl.AppearanceText.Font = new System.Drawing.Font("Segoe UI Light", 35F);
            this.tileControl.AppearanceText.ForeColor = System.Drawing.Color.White;
            this.tileControl.AppearanceText.Options.UseFont = true;
            this.tileControl.AppearanceText.Options.UseForeColor = true;
            this.tileControl.BackColor = System.Drawing.Color.Black;
            this.tileControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tileControl.ColumnCount = 1;
            this.tileControl.ContextMenuStrip = this.contextMenuStrip;
            this.tileControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.tileControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tileControl.ItemBorderVisibility = DevExpress.XtraEditors.TileItemBorderVisibility.Always;
            this.tileControl.ItemPadding = new System.Windows.Forms.Padding(12);
            this.tileControl.Location = new System.Drawing.Point(2, 2);
            this.tileControl.MaxId = 80;
            this.tileControl.Name = "tileControl";
            this.tileControl.RowCount = 3;
            this.tileControl.ShowText = true;
            this.tileControl.Size = new System.Drawing.Size(1140, 801);
            this.tileControl.TabIndex = 0;
            this.tileControl.Text = "Painel SELSATO";
            this.tileControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnTileControlKeyUp);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // MenuControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.tileControl);
            this.Name = "MenuControl";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(1144, 805);
            this.ResumeLayout(false);
        }
    }
}
