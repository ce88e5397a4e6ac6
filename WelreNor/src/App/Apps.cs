/*
 * Holds the process-wide singletons: one shared Network, created when the class is first touched,
 * plus event objects that register server-message handlers on it and function objects that send
 * requests through it. Init must run before anything reads the E_ and F_ fields, which stay null
 * until then. Init builds the event objects first, so their handlers are registered with the
 * Network before any function object can send a request. Destroy sends a logout through F_Account
 * and then disposes the Network, so it relies on Init having run.
 */
using WelreNor.App.Event;
using WelreNor.App.Fun;
using WelreNor.Net;

namespace WelreNor.App
{
    public static class Apps
    {
        /// <summary>
        /// Guards Init so that a second call creates no second set of objects, which would run the
        /// handler registration in every event constructor again.
        /// </summary>
        private static bool _hasInitialed = false;

        /// <summary>
        /// 一般只有主界面要用到，其他界面不要用，会造成混乱
        /// </summary>
        public static bool HasInitialed
        {
            get { return _hasInitialed; }
        }
        public static void Init()
        {
            if (_hasInitialed == false)
            {
                _hasInitialed = true;

                E_Account = new E_Account();
                E_Contact = new E_Contact();
                E_Course = new E_Course();
                E_FileShare = new E_FileShare();
                E_Misc = new E_Misc();
                E_AutoUpdate = new E_AutoUpdate();
                E_Network = new E_Network();

                F_Account = new F_Account();
                F_Contact = new F_Contact();
                F_Course = new F_Course();
                F_FileShare = new F_FileShare();
                F_Misc = new F_Misc();
                F_AutoUpdate = new F_AutoUpdate();
            }
        }
        /// <summary>
        /// The order matters: F_Account.LogoutAccount sends through Apps.Network, so the logout
        /// goes out before the Network is disposed.
        /// </summary>
        public static void Destroy()
        {
            F_Account.LogoutAccount();
            Network.Dispose();
        }

        public static Event.E_Account E_Account;
        public static Event.E_Contact E_Contact;
        public static Event.E_Course E_Course;
        public static Event.E_FileShare E_FileShare;
        public static Event.E_Misc E_Misc;
        public static Event.E_AutoUpdate E_AutoUpdate;
        public static Event.E_Network E_Network;

        public static Fun.F_Account F_Account;
        public static Fun.F_Contact F_Contact;
        public static Fun.F_Course F_Course;
        public static Fun.F_FileShare F_FileShare;
        public static Fun.F_Misc F_Misc;
        public static Fun.F_AutoUpdate F_AutoUpdate;

        /// <summary>
        /// Created at type initialization, before Init, because the event constructors register
        /// their handlers on it.
        /// </summary>
        public static Network Network = new Network();
    }
}
