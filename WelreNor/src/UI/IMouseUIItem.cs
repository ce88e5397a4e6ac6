/*
 * Internal contract for an item with settable bounds and mouse state.
 */
using System.Drawing;

namespace WelreNor.UI
{
    interface IMouseUIItem
    {
        Rectangle Bounds { get; set; }

        MouseUIItemState State { get; set; }

    }
}
