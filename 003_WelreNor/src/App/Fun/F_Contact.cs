using System.Collections.Generic;
using WelreNor.DataType.ERP.User;
using WelreNor.Msgs;

namespace WelreNor.App.Fun
{
    public class F_Contact
    {
        public void SearchContact(Dictionary<string, string> searchKeys, int groupSize, int groupIndex)
        {
        }
        public void AddContact(List<long> contactAccountIDs)
        {
        }
        public void RemoveContact(List<long> contactAccountIDs)
        {
        }
    }
}
