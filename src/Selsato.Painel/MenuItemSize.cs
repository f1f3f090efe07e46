/*
 * Tile sizes; Medium, being 0, applies when the JSON omits Size.
 */
namespace Selsato.Painel
{
    public enum MenuItemSize
    {
        Medium = 0,
        Wide,
        Small,
        Large
    }
}
