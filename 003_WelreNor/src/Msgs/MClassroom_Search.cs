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

        public virtual Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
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

        public virtual Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            return data;
        }
    }
}
