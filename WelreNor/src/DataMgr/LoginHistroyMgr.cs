/*
 * Keeps the accounts that logged in successfully as a list, most recent first. The static
 * constructor loads it from an encrypted file in the application data folder, and it is written
 * back only when Save is called. Add moves an account to the front after removing every earlier
 * copy of it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WelreNor.DataType;
using WelreNor.Misc;

namespace WelreNor.DataMgr
{
    public static class LoginHistroyMgr
    {
        private static readonly string _filePath;

        private static List<string> _loginSuccessAccountHistroy;

        /// <summary>
        /// 登陆成功时登陆的账户
        /// </summary>
        public static string[] LoginSuccessAccountHistroy
        {
            // Returns a copy, so callers cannot change the history through it.
            get { return _loginSuccessAccountHistroy.ToArray(); }
        }

        /// <summary>
        /// 添加注册历史记录
        /// </summary>
        /// <param name="account"></param>
        public static void Add(string account)
        {
            // Removing first keeps each account once; for example, adding B to [A, B, C] gives [B,
            // A, C].
            Remove(account);
            _loginSuccessAccountHistroy.Insert(0, account);
        }

        /// <summary>
        /// 删除注册历史记录
        /// </summary>
        /// <param name="account"></param>
        public static void Remove(string account)
        {
            // Loops because List.Remove drops only the first match, so every copy of the account
            // goes.
            while (_loginSuccessAccountHistroy.Contains(account))
            {
                _loginSuccessAccountHistroy.Remove(account);
            }
        }

        public static void Clear()
        {
            _loginSuccessAccountHistroy.Clear();
        }

        static LoginHistroyMgr()
        {
            _filePath = PathHelper.AppDataFolder() + "\\LoginHistroy";
            _loginSuccessAccountHistroy = new List<string>();
            // A read or decryption failure is only logged, so the type still initializes and the
            // history may be empty.
            if (File.Exists(_filePath))
            {
                try
                {
                    var data = new Data(File.ReadAllBytes(_filePath));
                    data.Decrypt();
                    data.Read(out _loginSuccessAccountHistroy);
                }
                catch (Exception ex)
                {
                    Logger.Write(ex);
                }
            }
            else
            {
                _loginSuccessAccountHistroy = new List<string>();
            }
        }

        public static void Save()
        {
            try
            {
                // The whole list is rewritten each time, replacing the previous file.
                var data = new Data();
                data.Write(_loginSuccessAccountHistroy);
                data.Encrypt();
                File.WriteAllBytes(_filePath, data.Stream);
            }
            catch (Exception ex)
            {
                Logger.Write(ex);
            }
        }
    }
}
