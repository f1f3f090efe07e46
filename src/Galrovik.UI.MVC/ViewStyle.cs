/*
 * Display styles for views, where Dialog is an alias of Popup.
 */
namespace Galrovik.UI.MVC
{
    public enum ViewStyle
    {
        Popup,
        Normal,
        FullSize,
        Dialog = Popup
    }
}
