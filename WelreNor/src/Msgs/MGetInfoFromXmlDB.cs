using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// 向服务器查询XML数据库中某个路径下的条目
    /// </summary>
    public class MGetInfoFromXmlDB : Msg
    {
        public string InfoPath;

        public MGetInfoFromXmlDB(string infoPath)
            : base((int)MsgNames.Common_GetInfoFromXmlDB, PeerNames.Server)
        {
            InfoPath = infoPath;
        }

        public MGetInfoFromXmlDB(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref InfoPath, io);
            return data;
        }
    }

    public class MGetInfoFromXmlDBResult : Msg
    {
        public string InfoPath;
        public string[] Items;

        public MGetInfoFromXmlDBResult(string infoPath, string[] items, string error, string to)
            : base((int)MsgNames.Common_GetInfoFromXmlDBResult, to, error)
        {
            InfoPath = infoPath;
            Items = items;
        }

        public MGetInfoFromXmlDBResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref InfoPath, io);
            data.IO(ref Items, io);
            return data;
        }
    }
}
