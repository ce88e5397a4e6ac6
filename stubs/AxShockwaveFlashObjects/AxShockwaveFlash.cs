// Stand-in for the Shockwave Flash ActiveX host control (AxShockwaveFlashObjects.AxShockwaveFlash),
// which cannot be had here. A plain control with the members VGIFlash uses, so a Flash item can be
// placed, moved and saved; it plays nothing.
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class AxShockwaveFlash : Control
    {
        /// <summary>
        /// Path or URL of the movie.
        /// </summary>
        public string Movie { get; set; }

        public void Play()
        {
        }
    }
}
