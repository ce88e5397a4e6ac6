using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// 课堂里的音频数据
    /// </summary>
    public class MClassroom_Audio : MClassroom_SessionBase
    {
        public long AccountFrom;
        public byte[] AudioData;

        public MClassroom_Audio(long classroomID, long accountFrom, byte[] audioData, string sendTo)
            : base(classroomID, (int)MsgNames.Classroom_Audio, sendTo)
        {
            AccountFrom = accountFrom;
            AudioData = audioData;
        }

        public MClassroom_Audio(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref AccountFrom, io);
            data.IO(ref AudioData, io);
            return data;
        }
    }

    /// <summary>
    /// 课堂里的视频数据
    /// </summary>
    public class MClassroom_Video : MClassroom_SessionBase
    {
        public long AccountFrom;
        public byte[] VideoData;

        public MClassroom_Video(long classroomID, long accountFrom, byte[] videoData, string sendTo)
            : base(classroomID, (int)MsgNames.Classroom_Video, sendTo)
        {
            AccountFrom = accountFrom;
            VideoData = videoData;
        }

        public MClassroom_Video(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref AccountFrom, io);
            data.IO(ref VideoData, io);
            return data;
        }
    }

    /// <summary>
    /// 课堂里的文档翻到某页
    /// </summary>
    public class MClassroom_Doc_GoToPage : MClassroom_SessionBase
    {
        public int GotoPage;

        public MClassroom_Doc_GoToPage(long classroomID, int gotoPage, string sendTo)
            : base(classroomID, (int)MsgNames.Classroom_Doc_GoToPage, sendTo)
        {
            GotoPage = gotoPage;
        }

        public MClassroom_Doc_GoToPage(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref GotoPage, io);
            return data;
        }
    }
}
