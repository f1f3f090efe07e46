namespace Galrovik
{
    /// <summary>
    /// The detail of an unexpected exception that GenericExceptionHandler hands on as the user
    /// message's Data.
    /// </summary>
    public class ExceptionDetail<TDetail>
    {
        public ExceptionDetail(TDetail detail)
        {
            Detail = detail;
        }

        public TDetail Detail { get; private set; }
    }
}
