/*
 * Alignment choices for displayed values; NoSet marks an AppearanceAttribute alignment as unchosen
 * so type defaults apply.
 */
namespace Galrovik.DataAnnotations
{
    public enum TextAlign
    {
        Center,
        Left,
        Right,
        NoSet
    }
}
