/*
 * Extends Person with account fields and presentation helpers. These are a header image found on
 * disk under the application's startup folder, and several display strings built from the name,
 * nickname and ID.
 */
using System;
using System.Linq;
using System.Drawing;
using WelreNor.Misc;
using WelreNor.ResMgr;
using System.IO;
using System.Windows.Forms;
using System.Security.Policy;

namespace WelreNor.DataType.ERP.User
{
    [Serializable]
    public class User : Person
    {
        public string Pwd;
        public string NickName;
        public int OnlineStatus;
        public string PeerName;
        public int Coins;

        public string HeaderImageName = "22.jpg";
        public bool Locked;
        public DateTime ExpireDate = DateTime.Today;

        /// <summary>
        /// Tries Resources\Header\HeaderImageName first, then the first .jpg in that folder,
        /// otherwise null. Any exception, such as a missing folder, is logged and yields null.
        /// </summary>
        public Image HeaderImage
        {
            get
            {
                try
                {
                    string fullName = Application.StartupPath + @"\Resources\Header\" + HeaderImageName;
                    if (File.Exists(fullName))
                    {
                        return Res.GetImageFromFullPath(fullName);
                    }

                    string[] fns = Directory.GetFiles(Application.StartupPath + @"\Resources\Header", "*.jpg", SearchOption.TopDirectoryOnly);
                    if (fns.Length > 0)
                    {
                        return Res.GetImageFromFullPath(fns[0]);
                    }

                    return null;
                }
                catch (Exception ex)
                {
                    Logger.Write(ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// Calls TrimAllFields, so producing the string changes the object. Runs of spaces left by
        /// empty fields are collapsed: an empty Sex yields ") " + "" + " ", whose two spaces become
        /// one.
        /// </summary>
        public override string ToString()
        {
            this.TrimAllFields();

            string str = this.ToString_AccountName()
                + "(" + this.ID.ToString() + ") "
                + this.Sex + " "
                + this.Email + " "
                + this.QQ + " "
                + this.Mobile + " "
                + this.Addr + " "
                + this.Note;
            while (str.Contains("  "))
            {
                str = str.Replace("  ", " ");
            }

            return str;
        }
        public string ToString_AccountName_Note()
        {
            return this.ToString_AccountName() + "  " + this.Note;
        }
        /// <summary>
        /// Prefers Name, then NickName, then the bare ID. Example: Name null, NickName "ab" and ID
        /// 5 give "ab(5)".
        /// </summary>
        public string ToString_AccountName()
        {
            if (!string.IsNullOrEmpty(this.Name))
            {
                return this.Name + "(" + this.ID.ToString() + ")";
            }
            else if (!string.IsNullOrEmpty(this.NickName))
            {
                return this.NickName + "(" + this.ID.ToString() + ")";
            }
            else
            {
                return this.ID.ToString();
            }
        }
        /// <summary>
        /// PeerName must be non-null, since ToString is called on it.
        /// </summary>
        public string ToString_AccountName_IpPort()
        {
            return this.ToString_AccountName() + "  " + PeerName.ToString();
        }
    }
}
