/*
 * Three connection states; Unknown is zero and so the default value.
 */
using System.Web;

namespace WelreNor.Net {
    public enum NetStatus {
        Unknown,
        Disconnected,
        Connected
    }
}
