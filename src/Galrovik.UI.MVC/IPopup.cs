/*
 * Result codes for popup views, including aliases that share their values with OK, None and
 * Cancel.
 */
namespace Galrovik.UI.MVC
{
    public enum PopupResult
    {
        None,
        OK,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No,
        /// <summary>
        /// Aliases compare equal to their targets, so Accept == OK holds.
        /// </summary>
        Accept = OK,
        NoAction = None,
        CloseButton = Cancel
    }

    public interface IPopupView : IView
    {
        PopupResult PopupResult { get; set; }
    }

}
