using System.Collections.Generic;
using WelreNor.DataType;
using WelreNor.DataType.ERP.User;
using WelreNor.Misc;

namespace WelreNor.Msgs
{
    /// <summary>
    /// 按条件搜索联系人，结果分组返回
    /// </summary>
    public class MSearchContact : Msg
    {
        public Dictionary<string, string> SearchKeys;
        public int GroupSize;
        public int GroupIndex;

        public MSearchContact(Dictionary<string, string> searchKeys, int groupSize, int groupIndex)
            : base((int)MsgNames.Contact_SearchContact, PeerNames.Server)
        {
            SearchKeys = searchKeys;
            GroupSize = groupSize;
            GroupIndex = groupIndex;
        }

        public MSearchContact(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref SearchKeys, io);
            data.IO(ref GroupSize, io);
            data.IO(ref GroupIndex, io);
            return data;
        }
    }

    /// <summary>
    /// 搜索结果：RequireID是搜索请求的MsgID
    /// </summary>
    public class MSearchContactResult : Msg
    {
        public long RequireID;
        public User User;

        public MSearchContactResult(long requireID, User user, string error, string to)
            : base((int)MsgNames.Contact_SearchContactResult, to, error)
        {
            RequireID = requireID;
            User = user;
        }

        public MSearchContactResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref RequireID, io);
            if (io == IOMode.WriteIntoData)
            {
                data.WriteBytes(ConvertEx.Serialize(User));
            }
            else
            {
                User = ConvertEx.Deserialize<User>(data.ReadBytes());
            }
            return data;
        }
    }

    /// <summary>
    /// Common base for the messages that carry an account and a list of its contacts' account IDs; each
    /// subclass passes its own message name in.
    /// </summary>
    public abstract class MContact_IDsBase : Msg
    {
        public long AccountID;
        public List<long> ContactAccountIDs;

        protected MContact_IDsBase(long accountID, List<long> contactAccountIDs, int msgname, string to, string error)
            : base(msgname, to, error)
        {
            AccountID = accountID;
            ContactAccountIDs = contactAccountIDs;
        }

        protected MContact_IDsBase(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref AccountID, io);
            data.IO(ref ContactAccountIDs, io);
            return data;
        }
    }

    public class MAddContact : MContact_IDsBase
    {
        public MAddContact(long accountID, List<long> contactAccountIDs)
            : base(accountID, contactAccountIDs, (int)MsgNames.Contact_Add, PeerNames.Server, null)
        {
        }

        public MAddContact(Data data)
            : base(data)
        {
        }
    }

    public class MAddContactResult : MContact_IDsBase
    {
        public MAddContactResult(long accountID, List<long> contactAccountIDs, string error, string to)
            : base(accountID, contactAccountIDs, (int)MsgNames.Contact_AddResult, to, error)
        {
        }

        public MAddContactResult(Data data)
            : base(data)
        {
        }
    }

    public class MRemoveContact : MContact_IDsBase
    {
        public MRemoveContact(long accountID, List<long> contactAccountIDs)
            : base(accountID, contactAccountIDs, (int)MsgNames.Contact_Remove, PeerNames.Server, null)
        {
        }

        public MRemoveContact(Data data)
            : base(data)
        {
        }
    }

    public class MRemoveContactResult : MContact_IDsBase
    {
        public MRemoveContactResult(long accountID, List<long> contactAccountIDs, string error, string to)
            : base(accountID, contactAccountIDs, (int)MsgNames.Contact_RemoveResult, to, error)
        {
        }

        public MRemoveContactResult(Data data)
            : base(data)
        {
        }
    }
}
