/*
 * Sends the current version string to the server to ask for newer-version information, without
 * waiting for a reply.
 */
using WelreNor.Msgs;
using System.Windows.Forms;

namespace WelreNor.App.Fun
{
    public class F_AutoUpdate
    {
        public void GetNewVersionInfo(string currVersionNum)
        {
            Apps.Network.TcpSend(new MAutoUpdate_GetNewVersionInfo(currVersionNum));
        }
    }
}
