// Stand-in for the maker's account/classroom server (a host). It reads the client library's frames
// (WelreNor.Net.Network.ReadFrame/WriteFrame, which build messages with MsgFactory), keeps accounts,
// contacts, classrooms, courses and the catalog in memory, answers each request with its result and
// relays chat, classroom, file-share and broadcast messages to the peer they name. A peer's name is
// the IP:port of its connection as this server sees it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using WelreNor.DataType;
using WelreNor.DataType.ERP.User;
using WelreNor.DataType.NetEdu;
using WelreNor.Misc;
using WelreNor.Msgs;
using WelreNor.Net;

namespace AccountServer
{
    public class AccountServer
    {
        private class Peer
        {
            public TcpClient Client;
            public string Name;
            public long Account;
        }

        private readonly object _lock = new object();
        private readonly Dictionary<string, Peer> _peers = new Dictionary<string, Peer>();
        private readonly Dictionary<long, User> _accounts = new Dictionary<long, User>();
        private readonly Dictionary<long, List<long>> _contacts = new Dictionary<long, List<long>>();
        private readonly Dictionary<long, Classroom> _classrooms = new Dictionary<long, Classroom>();
        private readonly Dictionary<long, Course> _courses = new Dictionary<long, Course>();
        private readonly Catalog _catalog = new Catalog(0, "");
        private readonly string _version;
        private readonly string _updateFolder;
        private readonly string _urlHeader;
        private long _nextAccount = 10000;
        private long _nextID = 1;
        private TcpListener _listener;

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        /// <param name="catalog">"id=name,id=name": the catalog's entries under one root</param>
        public AccountServer(string version, string updateFolder, string urlHeader, string catalog)
        {
            _version = version;
            _updateFolder = updateFolder;
            _urlHeader = urlHeader;
            foreach (string item in (catalog ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = item.Split('=');
                _catalog.Children[long.Parse(kv[0])] = new Catalog(long.Parse(kv[0]), kv[1]);
            }
        }

        public void Start(IPAddress ip, int port)
        {
            _listener = new TcpListener(ip, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            lock (_lock)
            {
                foreach (Peer p in _peers.Values)
                {
                    p.Client.Close();
                }
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    Peer p = new Peer { Client = client, Name = client.Client.RemoteEndPoint.ToString() };
                    lock (_lock)
                    {
                        _peers[p.Name] = p;
                    }
                    new Thread(Serve) { IsBackground = true }.Start(p);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
            }
        }

        private void Serve(object state)
        {
            Peer p = (Peer)state;
            try
            {
                while (true)
                {
                    string peerTo;
                    Msg m = Network.ReadFrame(p.Client.GetStream(), out peerTo);
                    if (m == null)
                    {
                        continue;
                    }
                    lock (_lock)
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(peerTo) && peerTo != PeerNames.Server)
                            {
                                Peer to;
                                _peers.TryGetValue(peerTo, out to);
                                Send(to, p.Name, m);
                            }
                            else
                            {
                                Handle(p, m);
                            }
                        }
                        catch (Exception ex) when (!(ex is IOException))
                        {
                            Console.WriteLine((MsgNames)m.MsgName + ": " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
            }
            lock (_lock)
            {
                _peers.Remove(p.Name);
                User u;
                if (_accounts.TryGetValue(p.Account, out u))
                {
                    u.OnlineStatus = (int)OnlineStatus.Logout;
                }
            }
            p.Client.Close();
        }

        private void Send(Peer to, string from, Msg m)
        {
            if (to == null)
            {
                return;
            }
            lock (to.Client)
            {
                Network.WriteFrame(to.Client.GetStream(), from, m);
            }
        }

        private void Reply(Peer p, Msg m)
        {
            Send(p, PeerNames.Server, m);
        }

        private User GetAccount(long id)
        {
            User u;
            _accounts.TryGetValue(id, out u);
            return u;
        }

        private Peer FindPeer(long account)
        {
            return _peers.Values.FirstOrDefault(x => x.Account == account);
        }

        private List<long> Contacts(long account)
        {
            if (!_contacts.ContainsKey(account))
            {
                _contacts[account] = new List<long>();
            }
            return _contacts[account];
        }

        private Classroom GetClassroom(long id, out string error)
        {
            Classroom c;
            _classrooms.TryGetValue(id, out c);
            error = c == null ? "课堂不存在" : null;
            return c;
        }

        private void Handle(Peer p, Msg m)
        {
            switch ((MsgNames)m.MsgName)
            {
                case MsgNames.User_Register:
                    {
                        User u = ((MRegister)m).RegInfo;
                        u.ID = _nextAccount++;
                        u.PeerName = "";
                        _accounts[u.ID] = u;
                        Reply(p, new MRegisterResult(u.ID, null, p.Name));
                        break;
                    }
                case MsgNames.User_Login:
                    {
                        MLogin login = (MLogin)m;
                        User u = GetAccount(login.Account.ToLong()) ?? _accounts.Values.FirstOrDefault(x =>
                            (!string.IsNullOrEmpty(x.Email) && x.Email == login.Account) || (!string.IsNullOrEmpty(x.QQ) && "Q" + x.QQ == login.Account));
                        string error = u == null ? "帐号不存在" : u.Pwd != login.PSW ? "密码错误" : null;
                        if (error == null)
                        {
                            u.OnlineStatus = login.OnlineStatus;
                            u.PeerName = p.Name;
                            p.Account = u.ID;
                        }
                        Reply(p, new MLoginResult(error == null ? u : new User(), error, p.Name));
                        break;
                    }
                case MsgNames.User_Logout:
                    {
                        User u = GetAccount(((MLogout)m).Account);
                        if (u != null)
                        {
                            u.OnlineStatus = (int)OnlineStatus.Logout;
                        }
                        Reply(p, new MLogoutResult(true, "", p.Name, null));
                        break;
                    }
                case MsgNames.User_GetAccountInfo:
                    {
                        User u = GetAccount(((MGetAccountInfo)m).AccountToGet);
                        MGetAccountInfoResult r = new MGetAccountInfoResult(u ?? new User(), p.Name);
                        r.Error = u == null ? "帐号不存在" : null;
                        Reply(p, r);
                        break;
                    }
                case MsgNames.User_ModifyAccountInfo:
                    {
                        User info = ((MModifyAccountInfo)m).Info as User;
                        User u = info == null ? null : GetAccount(info.ID);
                        if (u != null)
                        {
                            info.Pwd = string.IsNullOrEmpty(info.Pwd) ? u.Pwd : info.Pwd;
                            info.OnlineStatus = u.OnlineStatus;
                            info.PeerName = u.PeerName;
                            _accounts[u.ID] = info;
                        }
                        Reply(p, new MModifyAccountInfoResult(u == null ? new User() : info, p.Name, u == null ? "帐号不存在" : null));
                        break;
                    }
                case MsgNames.User_FetchPassword:
                    {
                        MFetchPassword f = (MFetchPassword)m;
                        User u = GetAccount(f.Account);
                        Reply(p, new MFetchPasswordResult(u != null && u.Email == f.SafeEmail ? null : "帐号与邮箱不符", p.Name));
                        break;
                    }
                case MsgNames.User_GetFriendsInfo:
                    {
                        List<long> known = ((MGetFriendsInfo)m).FriendsInfoAlreadyKnown ?? new List<long>();
                        UserOnlineInfoList online = new UserOnlineInfoList();
                        UserList detail = new UserList();
                        foreach (User u in Contacts(p.Account).Select(GetAccount).Where(x => x != null))
                        {
                            if (known.Contains(u.ID))
                            {
                                online.Add(new UserOnlineInfo { UserID = u.ID, PeerName = u.PeerName, OnlineStatus = u.OnlineStatus });
                            }
                            else
                            {
                                detail.Items.Add(u);
                            }
                        }
                        Reply(p, new MGetFriendsInfoResult(online, detail, p.Name));
                        break;
                    }
                case MsgNames.Contact_SearchContact:
                    {
                        MSearchContact s = (MSearchContact)m;
                        User found = _accounts.Values.FirstOrDefault(u => s.SearchKeys.Values.Any(k => u.ID.ToString() == k || new[] { u.Name, u.Sex, u.Email, u.QQ, u.Mobile, u.Addr, u.Note }.Any(f => f != null && f.Contains(k))));
                        Reply(p, new MSearchContactResult(s.MsgID, found ?? new User(), found == null ? "没有找到联系人" : null, p.Name));
                        break;
                    }
                case MsgNames.Contact_Add:
                    {
                        MAddContact a = (MAddContact)m;
                        Contacts(a.AccountID).AddRange(a.ContactAccountIDs.Where(id => !Contacts(a.AccountID).Contains(id)).ToList());
                        Reply(p, new MAddContactResult(a.AccountID, a.ContactAccountIDs, null, p.Name));
                        break;
                    }
                case MsgNames.Contact_Remove:
                    {
                        MRemoveContact r = (MRemoveContact)m;
                        Contacts(r.AccountID).RemoveAll(r.ContactAccountIDs.Contains);
                        Reply(p, new MRemoveContactResult(r.AccountID, r.ContactAccountIDs, null, p.Name));
                        break;
                    }
                case MsgNames.Common_GetCatalog:
                    Reply(p, new Msgs_GetCatalogResult(_catalog, p.Name));
                    break;
                case MsgNames.AutoUpdate_GetNewVersionInfo:
                    {
                        Dictionary<string, DateTime> files = new Dictionary<string, DateTime>();
                        string root = Path.GetFullPath(_updateFolder ?? ".").TrimEnd('/', '\\');
                        if (Directory.Exists(root))
                        {
                            foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                            {
                                files[_urlHeader + f.Substring(root.Length).Replace('\\', '/')] = File.GetLastWriteTime(f);
                            }
                        }
                        MAutoUpdate_NewVersionNotification r = new MAutoUpdate_NewVersionNotification(_version, files, false, p.Name);
                        r.Error = Directory.Exists(root) ? null : "没有更新目录";
                        Reply(p, r);
                        break;
                    }
                case MsgNames.Classroom_Create:
                    {
                        Classroom c = ((MClassroom_Create)m).Classroom;
                        c.ClassroomId = _nextID++;
                        _classrooms[c.ClassroomId] = c;
                        Reply(p, new MClassroom_CreateResult(c, p.Name, null));
                        break;
                    }
                case MsgNames.Classroom_Modify:
                    {
                        Classroom c = ((MClassroom_Modify)m).Classroom;
                        string error;
                        if (GetClassroom(c.ClassroomId, out error) != null)
                        {
                            _classrooms[c.ClassroomId] = c;
                        }
                        Reply(p, new MClassroom_ModifyResult(c, error, p.Name));
                        break;
                    }
                case MsgNames.Classroom_Destroy:
                    {
                        List<long> ids = ((MClassroom_Destroy)m).ClassroomIDs;
                        ids.ForEach(id => _classrooms.Remove(id));
                        Reply(p, new MClassroom_DestroyResult(ids, p.Name));
                        break;
                    }
                case MsgNames.Classroom_GetClassroomListOfMyInstitude:
                    Reply(p, new MClassroom_GetClassroomListOfMyInstitudeResult(new Dictionary<long, Classroom>(_classrooms), p.Name));
                    break;
                case MsgNames.Classroom_GetClassroom:
                    Reply(p, new MClassroom_GetClassroomResult(((MClassroom_GetClassroom)m).ClassroomIDs.Where(_classrooms.ContainsKey).Select(id => _classrooms[id]).ToList(), p.Name));
                    break;
                case MsgNames.Classroom_Search:
                    {
                        List<string> keywords = ((MClassroom_Search)m).Keywords;
                        Reply(p, new MClassroom_SearchResult(keywords, _classrooms.Values.Where(c => c.MatchKeyword(keywords.ToArray())).ToList(), p.Name));
                        break;
                    }
                case MsgNames.Classroom_EnterClassroom:
                    {
                        MClassroom_EnterClassroom e = (MClassroom_EnterClassroom)m;
                        string error;
                        Classroom c = GetClassroom(e.ClassroomID, out error);
                        if (c != null && !c.CurrentMembers.Contains(e.Account))
                        {
                            c.CurrentMembers.Add(e.Account);
                        }
                        Reply(p, new MClassroom_EnterClassroomResult(c ?? new Classroom(), error, p.Name));
                        break;
                    }
                case MsgNames.Classroom_QuitClassroom:
                    {
                        MClassroom_QuitClassroom q = (MClassroom_QuitClassroom)m;
                        string error;
                        Classroom c = GetClassroom(q.ClassroomID, out error);
                        c?.CurrentMembers.Remove(q.Account);
                        Reply(p, new MClassroom_QuitClassroomResult(q.ClassroomID, error, p.Name));
                        break;
                    }
                case MsgNames.Class_JoinOrQuit:
                    {
                        MClass_JoinOrQuit j = (MClass_JoinOrQuit)m;
                        string error;
                        Classroom c = GetClassroom(j.ClassroomID, out error);
                        c?.CurrentMembers.Remove(j.UserID);
                        if (c != null && j.JoinOrQuit)
                        {
                            c.CurrentMembers.Add(j.UserID);
                        }
                        Reply(p, new MClass_JoinOrQuit(j.UserID, j.ClassroomID, j.JoinOrQuit, error, p.Name));
                        break;
                    }
                case MsgNames.Course_CreateOrModify:
                    {
                        Course c = ((MCourse_CreateOrModify)m).Course;
                        c.ID = c.ID == 0 ? _nextID++ : c.ID;
                        _courses[c.ID] = c;
                        Reply(p, new MCourse_CreateOrModifyResult(c, null, p.Name));
                        break;
                    }
                case MsgNames.Course_RemoveCourse:
                    {
                        List<long> ids = ((MCourse_RemoveCourse)m).CourseIDs;
                        ids.ForEach(id => _courses.Remove(id));
                        Reply(p, new MCourse_RemoveCourseResult(ids, null, p.Name));
                        break;
                    }
                case MsgNames.Course_GetCourseTable:
                    {
                        long classroomID = ((MCourse_GetCourseTable)m).ClassroomID;
                        CourseTable table = new CourseTable();
                        table.Items.AddRange(_courses.Values.Where(c => c.ClassroomId == classroomID));
                        Reply(p, new MCourse_GetCourseTableResult(classroomID, table, null, p.Name));
                        break;
                    }
                case MsgNames.Common_Chat:
                    Send(FindPeer(((MChat)m).AccountTo), p.Name, m);
                    break;
                case MsgNames.Common_SystemBroadcast:
                    {
                        long[] to = ((MSystemBroadcast)m).To;
                        foreach (Peer peer in _peers.Values.Where(x => x.Account != 0 && (to == null || to.Length == 0 || to.Contains(x.Account))).ToList())
                        {
                            Send(peer, p.Name, m);
                        }
                        break;
                    }
                default:
                    Console.WriteLine("not handled: " + (MsgNames)m.MsgName);
                    break;
            }
        }
    }
}
