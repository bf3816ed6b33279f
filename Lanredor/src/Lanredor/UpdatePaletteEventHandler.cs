/*
 * Declares a void callback type that hands subscribers one boolean flag.
 */
namespace Lanredor
{
    /// <summary>
    /// Handlers receive only the redraw flag, with no sender or event arguments.
    /// </summary>
    public delegate void UpdatePaletteEventHandler(bool redraw);
}
