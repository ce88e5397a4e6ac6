/*
 * Keeps one settings object per account in memory and stores it as an encrypted, binary-serialized
 * file. Load reads the account's file and decrypts it through Data. It then deserializes it with a
 * binder that admits only listed types, applies the stored colour seed to Colors, and subscribes
 * so later colour changes are written back into the settings. Save serializes the current object,
 * encrypts it and writes it to the same path. It then drops the in-memory object, so Items is null
 * until Load runs again. The nested Config holds shared-file paths, friend IDs, a password hash
 * field and the colour seed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using WelreNor.DataType;
using WelreNor.DataType.ERP.User;
using WelreNor.Misc;
using WelreNor.UI;

namespace WelreNor.DataMgr
{
    public static class ConfigMgr
    {
        /// <summary>
        /// Marked serializable because BinaryFormatter writes the whole object graph, private
        /// fields included, into the settings file.
        /// </summary>
        [Serializable]
        public class Config
        {
            /// <summary>
            /// Null after construction because it has no initializer; the getter creates it on
            /// first access.
            /// </summary>
            private Dictionary<string, string> _mySharedFiles;

            private List<long> _myFriendsIDs;

            public string HashedPassword;

            public Dictionary<string, string> MySharedFiles
            {
                get
                {
                    if (_mySharedFiles == null)
                    {
                        _mySharedFiles = new Dictionary<string, string>();
                    }

                    // Iterates over a copy because removing keys from a dictionary while
                    // enumerating it throws. Every read drops the entries whose key no longer
                    // names an existing file. The live dictionary is returned, so changes callers
                    // make to it are kept and saved.
                    var dic = new Dictionary<string, string>(_mySharedFiles);

                    foreach (var key in dic.Keys)
                    {
                        if (!File.Exists(key))
                        {
                            _mySharedFiles.Remove(key);
                        }
                    }

                    return _mySharedFiles;
                }
                set { _mySharedFiles = value; }
            }

            /// <summary>
            /// 好友列表
            /// </summary>
            public List<long> MyFriendsIDs
            {
                get
                {
                    if (_myFriendsIDs == null)
                    {
                        _myFriendsIDs = new List<long>();
                    }
                    return _myFriendsIDs;
                }
            }

            /// <summary>
            /// 我的好友
            /// </summary>
            public List<Person> MyFriends
            {
                get
                {
                    List<Person> friends = new List<Person>();
                    return friends;
                }
            }

            /// <summary>
            /// 添加好友
            /// </summary>
            /// <param name="friendId"></param>
            public void AddFriend(long friendId)
            {
                // Duplicate IDs are ignored, so the list holds each ID once, in the order it was
                // added.
                if (!MyFriendsIDs.Contains(friendId))
                {
                    MyFriendsIDs.Add(friendId);
                }
            }

            /// <summary>
            /// 添加好友
            /// </summary>
            /// <param name="friendsIDs"></param>
            public void AddFriend(List<long> friendsIDs)
            {
                foreach (var id in friendsIDs)
                {
                    AddFriend(id);
                }
            }

            /// <summary>
            /// 添加好友
            /// </summary>
            /// <param name="friends"></param>
            public void AddFriend(UserList friends)
            {
                // Each friend is passed to AccountMgr.Set before its ID is recorded.
                foreach (var friend in friends.Items)
                {
                    AccountMgr.Set(friend);
                    AddFriend(friend.ID);
                }
            }

            /// <summary>
            /// 删除好友
            /// </summary>
            /// <param name="friend"></param>
            public void RemoveFriend(long friend)
            {
                // Removes the first matching ID; an ID that is not in the list is ignored.
                MyFriendsIDs.Remove(friend);
            }

            public void RemoveFriend(List<long> friends)
            {
                foreach (var id in friends)
                {
                    RemoveFriend(id);
                }
            }

            /// <summary>
            /// Three-argument FromArgb sets alpha to 255. Load applies the seed to Colors only when
            /// alpha is non-zero, so a transparent seed leaves the current colours untouched.
            /// </summary>
            public System.Drawing.Color ColorSeed = System.Drawing.Color.FromArgb(250, 254, 174);
        }

        /// <summary>
        /// Restricts what deserialization may create. Config is matched by its full name whatever
        /// assembly is named. Any other type must resolve through Type.GetType and pass IsAllowed,
        /// otherwise a SerializationException naming the type aborts the read.
        /// </summary>
        private sealed class ConfigBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Config).FullName)
                    return typeof(Config);
                var type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException(typeName);
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, and generics by their definition plus
                // each type argument, recursively. For example Dictionary<string,string> passes
                // because Dictionary<,> is listed and string is allowed, while List<object> fails
                // on object. The comparer a Dictionary serializes is admitted by its full name.
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsGenericType)
                {
                    var definition = type.GetGenericTypeDefinition();
                    if (definition != typeof(Dictionary<,>) && definition != typeof(List<>) && definition != typeof(KeyValuePair<,>)
                        && definition.FullName != "System.Collections.Generic.GenericEqualityComparer`1")
                        return false;
                    foreach (var argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument))
                            return false;
                    }
                    return true;
                }
                return type.IsPrimitive || type == typeof(string) || type == typeof(System.Drawing.Color) || type == typeof(Config);
            }
        }

        /// <summary>
        /// 访问配置
        /// </summary>
        public static Config Items
        {
            get
            {
                return _items;
            }
        }
        /// <summary>
        /// Starts as an empty Config, so Items is usable before the first Load.
        /// </summary>
        private static Config _items = new Config();

        /// <summary>
        /// 读取账户信息
        /// </summary>
        /// <param name="accountID"></param>
        public static void Load(long accountID)
        {
            var path = PathConst.GetUserDataFilePath_ConfigFile(accountID);
            // A missing file skips deserialization and leaves _items as it was. After Save it is
            // null, so the check below supplies a fresh Config.
            if (File.Exists(path))
            {
                try
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new ConfigBinder();
                    using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        var rawBytes = new byte[fileStream.Length];
                        fileStream.Read(rawBytes, 0, rawBytes.Length);
                        var data = new Data(rawBytes);
                        data.Decrypt();
                        // The as cast yields null when the payload is not a Config. A failed read
                        // is only logged, so _items keeps whatever it held before.
                        _items = bf.Deserialize(new MemoryStream(data.Stream)) as Config;
                    }
                }
                catch
                {
                    Logger.WriteLine("读取账户信息失败");
                }
            }

            if (_items == null)
            {
                _items = new Config();
            }
            else
            {
                if (Items.ColorSeed.A != 0)
                {
                    Colors.AffectColorsBySeed(Items.ColorSeed);
                }
            }

            // From here on, seed changes raised by Colors are copied into whichever Config Items
            // holds when the event fires.
            Colors.OnColorSettingChanged += Colors_OnColorSettingChanged;
        }

        static void Colors_OnColorSettingChanged(System.Drawing.Color seed)
        {
            Items.ColorSeed = seed;
        }

        public static void Save(long accountID)
        {
            try
            {
                var path = PathConst.GetUserDataFilePath_ConfigFile(accountID);
                // No binder is set here; only the read path restricts types.
                BinaryFormatter bf = new BinaryFormatter();
                using (var ms = new MemoryStream())
                {
                    bf.Serialize(ms, _items);
                    var data = new Data(ms.ToArray());
                    data.Encrypt();
                    File.WriteAllBytes(path, data.Stream);
                }
                // The settings object is released after a successful write, so callers must Load
                // again before using Items. A failure earlier in the try is only logged and keeps
                // the object.
                _items = null;
            }
            catch (Exception ex)
            {
                Logger.Write(ex);
            }
        }
    }
}
