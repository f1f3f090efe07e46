namespace Galrovik.Feedback
{
    public enum Kind
    {
        Error,
        Warning,
        Information,
        Success
    }
}
