/*
 * Sixteen colors numbered 0 to 15 in declared order, so reordering changes each number.
 */
namespace WelreNor.UI.Controls
{
    public enum RtfColor
    {
        Black,
        Maroon,
        Green,
        Olive,
        Navy,
        Purple,
        Teal,
        Gray,
        Silver,
        Red,
        Lime,
        Yellow,
        Blue,
        Fuchsia,
        Aqua,
        White
    }
}
