/*
 * Callback shape that receives one block of audio as raw bytes.
 */
using System.Windows.Forms;

namespace WelreNor.Misc {
    public delegate void AudioEventHandler(byte[] audioData);
}
