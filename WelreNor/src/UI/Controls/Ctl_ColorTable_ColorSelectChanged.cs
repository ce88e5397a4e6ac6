/*
 * Callback receiving a color's name, its Color value and whether it is selected.
 */
using System;
using System.Drawing;

namespace WelreNor.UI.Controls {
    public delegate void Ctl_ColorTable_ColorSelectChanged(String colorName, Color colorValue, Boolean selected);
}
