/*
 * Sends miscellaneous requests, a path-based XML lookup and a catalog fetch, as one TCP message
 * each through Apps.Network.
 */
using System.Collections.Generic;
using WelreNor.Msgs;

namespace WelreNor.App.Fun
{
    /// <summary>
    /// 其他未分类的功能块，特殊功能模块
    /// </summary>
    public class F_Misc
    {
        public void GetInfoFromXmlDB(string path)
        {
            MGetInfoFromXmlDB msg = new MGetInfoFromXmlDB(path);

            Apps.Network.TcpSend(msg);
        }
        public void BuildP2PGroup(List<long> groupMembersAccountID)
        {
        }

        public void GetCatalog()
        {
            Msgs_GetCatalog msg = new Msgs_GetCatalog();

            Apps.Network.TcpSend(msg);
        }
    }
}
