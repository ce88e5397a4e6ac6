// Stand-in for the Windows Media Player ActiveX host control (AxWMPLib.AxWindowsMediaPlayer), which
// cannot be had here. A plain control with the members VGIAV uses, so an audio/video item can be
// placed, moved and saved; it plays nothing.
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control
    {
        /// <summary>
        /// Path or URL of the media.
        /// </summary>
        public string URL { get; set; }

        public bool stretchToFit { get; set; }
    }
}
