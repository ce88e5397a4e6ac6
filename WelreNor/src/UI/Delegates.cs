/*
 * Static one-line wrappers that set a label's text or click a button or toolstrip button, so each
 * action can be passed as a method group.
 */
using System.Windows.Forms;

namespace WelreNor.UI
{
    public class Delegates
    {
        public static void SetLabelText(Label label, string text)
        {
            label.Text = text;
        }

        public static void PerformClick(ToolStripButton tsb)
        {
            tsb.PerformClick();
        }

        public static void PerformClick(Button button)
        {
            button.PerformClick();
        }
    }
}
