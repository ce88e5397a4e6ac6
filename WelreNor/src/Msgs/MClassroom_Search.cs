using WelreNor.DataType;
using System.Collections.Generic;
using WelreNor.DataType.NetEdu;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Search request; Keywords holds the search terms.
    /// </summary>
    public class MClassroom_Search : Msg
    {
        public List<string> Keywords;

        public MClassroom_Search(List<string> keywords)
            : base((int)MsgNames.Classroom_Search,PeerNames.Server)
        {
            this.Keywords = keywords;
        }

        public MClassroom_Search(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref Keywords, io);
            return data;
        }
    }

    public class MClassroom_SearchResult : Msg
    {
        /// <summary>
        /// The keywords are sent back with the results so the client can match them to the search
        /// it sent.
        /// </summary>
        public List<string> Keywords;
        public List<Classroom> Classrooms;

        public MClassroom_SearchResult(List<string> keywords, List<Classroom> classrooms, string to)
            : base((int)MsgNames.Classroom_SearchResult, to)
        {
            this.Keywords = keywords;
            Classrooms = classrooms;
        }

        public MClassroom_SearchResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref Keywords, io);
            int count = Classrooms == null ? 0 : Classrooms.Count;
            data.IO(ref count, io);
            if (io == IOMode.ReadFromData)
            {
                Classrooms = new List<Classroom>();
            }
            for (int i = 0; i < count; i++)
            {
                if (io == IOMode.ReadFromData)
                {
                    Classrooms.Add(new Classroom());
                }
                Classrooms[i].DataIO(data, io);
            }
            return data;
        }
    }
}
