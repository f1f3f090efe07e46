/*
 * Feedback kinds; Alert, Info, Notification and OK are aliases with the same values as Warning,
 * Information and Success.
 */
namespace Galrovik.Feedback
{
    public enum Kind
    {
        Error,
        Warning,
        Information,
        Success,
        Alert = Warning,
        Info = Information,
        Notification = Information,
        OK = Success
    }
}
