using System.Collections.Generic;
using WelreNor.DataType;
using WelreNor.DataType.NetEdu;

namespace WelreNor.DataMgr
{
    /// <summary>
    /// In-memory classroom cache keyed by classroom ID, filled from the messages; nothing is persisted.
    /// </summary>
    public static class ClassroomMgr
    {
        private static Dictionary<long, Classroom> _classrooms = new Dictionary<long, Classroom>();

        private static List<long> _myClassrooms = new List<long>();

        public static Classroom Get(long classroomID)
        {
            if (_classrooms.ContainsKey(classroomID))
            {
                return _classrooms[classroomID];
            }
            return null;
        }

        public static void Set(Classroom classroom)
        {
            _classrooms[classroom.ClassroomId] = classroom;
        }

        public static void Set(List<Classroom> classrooms)
        {
            foreach (var classroom in classrooms)
            {
                if (classroom != null)
                {
                    Set(classroom);
                }
            }
        }

        /// <summary>
        /// 我所在机构的课堂
        /// </summary>
        public static void MyClassroom_Add(long classroomID)
        {
            if (!_myClassrooms.Contains(classroomID))
            {
                _myClassrooms.Add(classroomID);
            }
        }

        public static void DestroyClassroom(List<long> classroomIDs)
        {
            foreach (var id in classroomIDs)
            {
                _classrooms.Remove(id);
                _myClassrooms.Remove(id);
            }
        }

        /// <summary>
        /// The current members of the classroom other than me, each with its peer name; a member
        /// whose peer name is unknown is reached through the server, as Form_CoupleChat does.
        /// </summary>
        public static Dictionary<long, string> GetMemberPeerNameExceptMyself(long classroomID)
        {
            var peers = new Dictionary<long, string>();
            Classroom classroom = Get(classroomID);
            if (classroom != null && classroom.CurrentMembers != null)
            {
                foreach (var memberID in classroom.CurrentMembers)
                {
                    if (memberID != AccountMgr.MeId)
                    {
                        string peerName = AccountMgr.GetPeerNameFromAccountID(memberID);
                        peers[memberID] = peerName != PeerNames.Unknown ? peerName : PeerNames.Server;
                    }
                }
            }
            return peers;
        }
    }
}
