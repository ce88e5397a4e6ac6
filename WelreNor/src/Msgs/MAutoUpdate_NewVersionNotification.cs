using System;
using System.Collections.Generic;
using WelreNor.DataType;

namespace WelreNor.Msgs
{
    public class MAutoUpdate_NewVersionNotification : Msg
    {
        public string VersionNum;
        //相对路径——最后修改时间
        public Dictionary<string, DateTime> NewVersionFileInfo;
        public bool ForceUpdate;
        /// <summary>
        /// newFileURLs fills NewVersionFileInfo, which is keyed by relative path with each file's
        /// last-modified time as the value.
        /// </summary>
        public MAutoUpdate_NewVersionNotification(string versionNum, Dictionary<string,DateTime> newFileURLs, bool forceUpdate, string sendTo)
            : base((int)MsgNames.AutoUpdate_NewVersionNotification, sendTo)
        {
            VersionNum = versionNum;
            this.NewVersionFileInfo = newFileURLs;
            this.ForceUpdate = forceUpdate;
        }

        public MAutoUpdate_NewVersionNotification(Data data)
            : base(data)
        {
        }

        /// <summary>
        /// Wire order is version, file map, then the force flag; the reader must follow the same
        /// order.
        /// </summary>
        public override WelreNor.DataType.Data DataIO(WelreNor.DataType.Data data, WelreNor.DataType.IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref VersionNum, io);
            data.IO(ref this.NewVersionFileInfo, io);
            data.IO(ref this.ForceUpdate, io);
            return data;
        }
    }
}
