/*
 * Keyed button list: Add takes a key, text and tag, and that key then drives Contains, Find,
 * Remove and BringItemToFront.
 */
using System.Windows.Forms;

namespace WelreNor.UI.Controls {
    public interface ICtl_ImageTextButtonList {
        void Add(string key, string text, object tag);

        bool Contains(string key);

        Ctl_ImageTextButton Find(string key);

        void BringItemToFront(string key);

        void BringItemToFront(Control item);

        void Clear();

        void Remove(string key);
    }
}
