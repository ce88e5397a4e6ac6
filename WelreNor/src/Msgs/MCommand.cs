using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// 通用命令：命令名和以'|'分隔的参数
    /// </summary>
    public class MCommand : Msg
    {
        public string CommandName;
        public string CommandArgs;

        public MCommand(string commandName, string commandArgs, string to)
            : base((int)MsgNames.Common_Command, to)
        {
            CommandName = commandName;
            CommandArgs = commandArgs;
        }

        public MCommand(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref CommandName, io);
            data.IO(ref CommandArgs, io);
            return data;
        }
    }
}
