/*
 * Contract for a menu view that exposes a title color.
 */
using Galrovik.UI.MVC;
using System.Drawing;

namespace Galrovik.UI.MVC
{
    public interface IMenuView : IView
    {
        Color TitleColor { get; }
    }
}
