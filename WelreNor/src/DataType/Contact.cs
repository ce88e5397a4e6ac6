/*
 * Represents a customer contact as a flat set of string fields with defaults, plus a lazily
 * assigned id that decides equality and hashing. Contacts round-trip through BinaryFormatter
 * bytes, and reading goes through a binder that resolves only this type and turns any failure into
 * null. Helpers trim whitespace, build a space-joined text for searching, and produce a row for a
 * grid. MatchKeywords tests keywords against a field chosen by one of the labels in FieldNames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace WelreNor.DataType
{
    [Serializable]
    public class Contact
    {
        public string KeywordSearchBy = "";
        public string Name = "";
        public string Job = "";
        public string Mobile = "";
        public string Email = "";
        public string QQ = "";
        public string Sex = "";
        public string Web = "";
        public string WebSrc = "";
        public string Phone = "";
        public string Fax = "";
        public string Company = "";
        public string Addr = "";
        public string Note = "";
        public string RegisterDate = "";
        public string Score = "";
        public string Category = "普通客户";
        public string Status = "尚未联系";
        public string CustomerType = "";
        public string CustomerFrom = "";
        public string IndustryType = "";
        public string Area = "";
        public string DevelopMonth = "";
        public string TrackHistory = "";
        public string LatestContactDate = "";
        public string NextContactDate = "";

        /// <summary>
        /// _id is an ordinary field, so clones and serialised bytes carry it only if an id was
        /// already assigned.
        /// </summary>
        private string _id;
        public string Id
        {
            get
            {
                // The id is created the first time it is read and does not change after that,
                // unless it is set.
                if (_id == null)
                {
                    _id = NextIdTicks().ToString();
                }
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        private static long _lastIdTicks;
        private static readonly object _idLock = new object();

        /// <summary>
        /// Ticks come from the clock but are forced to rise strictly. If a call sees the same tick
        /// as the last one, or an earlier one, it gets the last value plus one; for example, 1000
        /// followed by 1000 gives 1000 and then 1001. The lock keeps this true across threads in
        /// one process.
        /// </summary>
        private static long NextIdTicks()
        {
            lock (_idLock)
            {
                long ticks = DateTime.Now.Ticks;
                if (ticks <= _lastIdTicks)
                {
                    ticks = _lastIdTicks + 1;
                }
                _lastIdTicks = ticks;
                return ticks;
            }
        }

        private sealed class ContactBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the exact full name of Contact is accepted; any other type name in the
                // stream throws, and FromBytes catches that.
                if (typeName == typeof(Contact).FullName)
                {
                    return typeof(Contact);
                }
                throw new SerializationException();
            }
        }

        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(ms, this);
            return ms.GetBuffer();
        }

        public static Contact FromBytes(byte[] buff)
        {
            try
            {
                MemoryStream ms = new MemoryStream(buff);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new ContactBinder();
                return formatter.Deserialize(ms) as Contact;
            }
            catch
            {
                // Any failure, whether a rejected type or malformed bytes, gives null instead of
                // an exception.
                return null;
            }
        }

        public void Trim()
        {
            // Only these eight fields are trimmed, and only of spaces, tabs and newlines, so
            // carriage returns remain; a null field throws here.
            Addr = Addr.Trim(new char[] { ' ', '\t', '\n' });
            Area = Area.Trim(new char[] { ' ', '\t', '\n' });
            Company = Company.Trim(new char[] { ' ', '\t', '\n' });
            Email = Email.Trim(new char[] { ' ', '\t', '\n' });
            Fax = Fax.Trim(new char[] { ' ', '\t', '\n' });
            Mobile = Mobile.Trim(new char[] { ' ', '\t', '\n' });
            Name = Name.Trim(new char[] { ' ', '\t', '\n' });
            Phone = Phone.Trim(new char[] { ' ', '\t', '\n' });
        }

        public override string ToString()
        {
            // Fields are joined with single spaces, so a keyword can match across two neighbouring
            // fields; QQ, Status and the date fields are not included.
            string s = " ";
            return KeywordSearchBy + s + Category + s + Name + s + Job + s + Mobile + s + Email + s + Sex + s + Web + s + WebSrc + s + Phone + s + Fax + s + Company + s + Addr + s + Note;
        }

        public Contact Clone()
        {
            // MemberwiseClone copies the field values, so the clone has the same id and is Equal
            // to the original.
            Contact c = MemberwiseClone() as Contact;
            return c;
        }

        public object[] ToObjectArrayForDataGridView()
        {
            List<object> obj = new List<object>();
            // The leading false fills the grid's first column and the rest follow in this fixed
            // order; Sex appears in brackets after Name only when it is not empty.
            obj.Add(false);
            obj.Add(KeywordSearchBy);
            obj.Add(Category);
            obj.Add(string.IsNullOrEmpty(Sex) ? Name : Name + "(" + Sex + ")");
            obj.Add(Job);
            obj.Add(Mobile);
            obj.Add(Email);
            obj.Add(Web);
            obj.Add(WebSrc);
            obj.Add(Phone);
            obj.Add(Fax);
            obj.Add(Company);
            obj.Add(Addr);
            return obj.ToArray();
        }

        public override bool Equals(object data)
        {
            Contact c = data as Contact;
            // Reading Id here assigns an id to either contact that has none yet.
            return c != null && c.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        static List<string> _fieldNames = null;
        public static List<string> FieldNames
        {
            get
            {
                // The list is built once and the same instance is returned every time, so a caller
                // that changes it changes it for all callers.
                if (_fieldNames == null)
                {
                    _fieldNames = new List<string>();
                    _fieldNames.Add("所有字段");
                    _fieldNames.Add("公司名称");
                    _fieldNames.Add("职位");
                    _fieldNames.Add("姓名");
                    _fieldNames.Add("手机号");
                    _fieldNames.Add("邮箱");
                    _fieldNames.Add("QQ");
                    _fieldNames.Add("性别");
                    _fieldNames.Add("座机");
                    _fieldNames.Add("传真");
                    _fieldNames.Add("地址");
                    _fieldNames.Add("备忘录");
                }
                return _fieldNames;
            }
        }

        public bool MatchKeywords(string keywords, string matchingFieldName)
        {
            string conditionalEntry;
            // The label must exactly match one of the FieldNames entries; the first entry searches
            // the whole ToString text.
            if (matchingFieldName == "所有字段")
            {
                conditionalEntry = ToString();
            }
            else if (matchingFieldName == "公司名称")
            {
                conditionalEntry = Company;
            }
            else if (matchingFieldName == "职位")
            {
                conditionalEntry = Job;
            }
            else if (matchingFieldName == "姓名")
            {
                conditionalEntry = Name;
            }
            else if (matchingFieldName == "手机号")
            {
                conditionalEntry = Mobile;
            }
            else if (matchingFieldName == "邮箱")
            {
                conditionalEntry = Email;
            }
            else if (matchingFieldName == "QQ")
            {
                conditionalEntry = QQ;
            }
            else if (matchingFieldName == "性别")
            {
                conditionalEntry = Sex;
            }
            else if (matchingFieldName == "座机")
            {
                conditionalEntry = Phone;
            }
            else if (matchingFieldName == "传真")
            {
                conditionalEntry = Fax;
            }
            else if (matchingFieldName == "地址")
            {
                conditionalEntry = Addr;
            }
            else if (matchingFieldName == "备忘录")
            {
                conditionalEntry = Note;
            }
            else
            {
                conditionalEntry = null;
            }
            // An unrecognised label leaves the entry null, and the contact then matches any
            // keywords.
            if (conditionalEntry == null)
            {
                return true;
            }

            // Keywords are split on single spaces and every piece must appear, case-sensitively;
            // two spaces in a row produce an empty piece, which always matches. Example: "foo bar"
            // matches only when both words occur.
            string[] keywordArray = keywords.Split(' ');
            foreach (string keyword in keywordArray)
            {
                if (!conditionalEntry.Contains(keyword))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
