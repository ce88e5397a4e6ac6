using System.Collections.Generic;
using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// 向某个用户请求其共享文件列表
    /// </summary>
    public class MFileShare_GetFileList : Msg
    {
        public MFileShare_GetFileList(string peerName)
            : base((int)MsgNames.FileShare_GetFileList, peerName)
        {
        }

        public MFileShare_GetFileList(Data data)
            : base(data)
        {
        }
    }

    /// <summary>
    /// 共享文件列表：文件名——完整路径
    /// </summary>
    public class MFileShare_GetFileListResult : Msg
    {
        public long AccountFrom;
        public Dictionary<string, string> FileList;

        public MFileShare_GetFileListResult(long accountFrom, Dictionary<string, string> fileList, string to)
            : base((int)MsgNames.FileShare_GetFileListResult, to)
        {
            AccountFrom = accountFrom;
            FileList = fileList;
        }

        public MFileShare_GetFileListResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref AccountFrom, io);
            data.IO(ref FileList, io);
            return data;
        }
    }

    public class MFileShare_DownloadFile : Msg
    {
        public List<string> FileNames;

        public MFileShare_DownloadFile(List<string> fileNames, string peerName)
            : base((int)MsgNames.FileShare_DownloadFile, peerName)
        {
            FileNames = fileNames;
        }

        public MFileShare_DownloadFile(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref FileNames, io);
            return data;
        }
    }

    public class MFileShare_DownloadFileResult : Msg
    {
        public long AccountFrom;
        public string FileName;
        public byte[] FilePartData;

        public MFileShare_DownloadFileResult(long accountFrom, string fileName, byte[] filePartData, string to)
            : base((int)MsgNames.FileShare_DownloadFileResult, to)
        {
            AccountFrom = accountFrom;
            FileName = fileName;
            FilePartData = filePartData;
        }

        public MFileShare_DownloadFileResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref AccountFrom, io);
            data.IO(ref FileName, io);
            data.IO(ref FilePartData, io);
            return data;
        }
    }
}
