namespace Galrovik.UI.MVC
{
    /// <summary>
    /// The view in which a CRUD controller edits one record (its Model).
    /// </summary>
    public interface IDataEditorView : IView
    {
    }
}
