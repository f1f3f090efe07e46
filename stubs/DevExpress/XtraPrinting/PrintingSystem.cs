// Stand-in for DevExpress.XtraPrinting's printing system and links (DevExpress is not served). A
// composite link's preview shows its component links' controls one under the other, each with its
// page header's text, scaled to the page width when the document fits pages to width, in the
// links' orientation. Margins and export options are plain properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public enum ActionAfterExport { None, AskUser, Open }
    public enum BrickAlignment { None, Near, Center, Far }

    public class PrintPreviewExportOptions
    {
        public ActionAfterExport ActionAfterExport { get; set; }
    }

    public class ExportOptions
    {
        public PrintPreviewExportOptions PrintPreview { get; } = new PrintPreviewExportOptions();
    }

    public class Document
    {
        public int AutoFitToPagesWidth { get; set; }
    }

    public class LinkCollection : List<object>
    {
    }

    public class PrintingSystem : Component, ISupportInitialize
    {
        public PrintingSystem() { }
        public PrintingSystem(IContainer container) { container.Add(this); }

        public Document Document { get; } = new Document();
        public ExportOptions ExportOptions { get; } = new ExportOptions();
        public LinkCollection Links { get; } = new LinkCollection();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PageHeaderArea
    {
        /// <summary>
        /// The line alignment is ignored here, so a header always starts at the left margin.
        /// DevExpress aligns the header line by it.
        /// </summary>
        public PageHeaderArea(string[] content, Font font, BrickAlignment lineAlignment) { Content = content; Font = font; }
        public string[] Content { get; }
        public Font Font { get; }
    }

    public class PageFooterArea
    {
    }

    public class PageHeaderFooter
    {
        public PageHeaderFooter(PageHeaderArea header, PageFooterArea footer) { Header = header; }
        public PageHeaderArea Header { get; }
    }

    public class LinkBase : Component
    {
        public bool Landscape { get; set; }
        public Margins Margins { get; set; }
        public Margins MinMargins { get; set; }
        public PrintingSystem PrintingSystemBase { get; set; }
    }

    public class PrintableComponentLink : LinkBase
    {
        public PrintableComponentLink(IContainer container) { container.Add(this); }

        public object Component { get; set; }
        public PageHeaderFooter PageHeaderFooter { get; set; }
    }
}

namespace DevExpress.XtraPrintingLinks
{
    using DevExpress.XtraPrinting;

    public class CompositeLink : LinkBase
    {
        public CompositeLink(IContainer container) { container.Add(this); }

        public LinkCollection Links { get; } = new LinkCollection();
        public string RtfReportHeader { get; set; }

        public void ShowPreviewDialog()
        {
            var parts = Links.OfType<PrintableComponentLink>().Where(l => l.Component is Control).ToList();
            using (var document = new PrintDocument())
            using (var dialog = new PrintPreviewDialog { Document = document })
            {
                document.DefaultPageSettings.Landscape = Landscape;
                document.PrintPage += (s, e) =>
                {
                    // HasMorePages is never set, so everything goes on one page and whatever runs
                    // past its bottom is cut off. DevExpress carries it onto further pages.
                    float y = e.MarginBounds.Top;
                    foreach (var link in parts)
                    {
                        var header = string.Join(" ", link.PageHeaderFooter?.Header.Content ?? new string[0]).Trim();
                        if (header.Length > 0)
                        {
                            e.Graphics.DrawString(header, link.PageHeaderFooter.Header.Font ?? SystemFonts.DefaultFont, Brushes.Black, e.MarginBounds.Left, y);
                            y += 20;
                        }
                        var control = (Control)link.Component;
                        using (var image = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height)))
                        {
                            control.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
                            var scale = PrintingSystemBase?.Document.AutoFitToPagesWidth > 0 ? (float)e.MarginBounds.Width / image.Width : 1f;
                            e.Graphics.DrawImage(image, e.MarginBounds.Left, y, image.Width * scale, image.Height * scale);
                            y += image.Height * scale + 10;
                        }
                    }
                };
                dialog.ShowDialog();
            }
        }
    }
}
