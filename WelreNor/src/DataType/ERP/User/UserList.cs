/*
 * Wraps a list of User objects and streams it as a count followed by one serialized byte block per
 * user, rather than through each user's own DataIO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelreNor.Misc;

namespace WelreNor.DataType.ERP.User
{
    [Serializable]
    public class UserList : IDataIO
	{
        private List<User> _data = new List<User>();
        public List<User> Items
        {
            get{ return _data; }
            set{ _data = value; }
        }
        /// <summary>
        /// Builds a new list on every get, in Items order.
        /// </summary>
        public List<long> UsersIDs
        {
            get
            {
                List<long> ids = new List<long>();
                foreach (User u in _data)
                {
                    ids.Add(u.ID);
                }

                return ids;
            }
        }

        public UserList()
        {

        }
        public UserList(List<User> users)
        {
            _data.AddRange(users);
        }

        /// <summary>
        /// On read, n is replaced by the stored count. Entries are overwritten by position and
        /// extras are appended, while existing entries past n remain. Example: three users in
        /// memory and a stored count of two replace the first two and keep the third.
        /// </summary>
        public virtual Data DataIO(Data data, IOMode io)
        {
            int n = _data.Count;
            data.IO(ref n, io);
            for (int i = 0; i < n; ++i)
            {
                if (io == IOMode.WriteIntoData)
                {
                    data.WriteBytes(this._data[i].Serialize());
                }
                else
                {
                    User u = data.ReadBytes().Deserialize<User>();
                    if (i < this._data.Count)
                    {
                        this._data[i] = u;
                    }
                    else
                    {
                        this._data.Add(u);
                    }
                }
            }

            return data;
        }
	}
}
