/*
 * Holds a contact's identity and contact details, shared by User and Supplier. It offers a copy
 * constructor, whitespace trimming, keyword search and two loaders: LoadData from a DataRow and
 * DataIO through a positional buffer. DataIO carries Birthday and LoadData does not, while neither
 * carries Guardian.
 */
using System;
using System.Linq;
using System.Data;
using WelreNor.DBService;
using System.Data.SqlClient;
using System.Transactions;
using WelreNor.Misc;

namespace WelreNor.DataType.ERP.User
{
    [Serializable]
	public class Person : IDataIO, IMatchKeyword
	{
		public long ID;
		public string Name;
        public string Sex;
        public string IDCardNo;
		/// <summary>
		/// Date fields start at DateTimeHelper.MinValue_SqlServer rather than DateTime.MinValue.
		/// </summary>
		public DateTime Birthday = DateTimeHelper.MinValue_SqlServer;
        public string Email;
        public string QQ;
        public string MSN;
        public string Skype;
        public long Guardian;
		public string Mobile;
        public string Phone;
        public string Fax;
        public string Website;
        public string Country;
        public string Addr;
		public string Note;
        public DateTime DateCreating = DateTimeHelper.MinValue_SqlServer;
        public string CompanyName;

        public Person()
        {

        }
        /// <summary>
        /// Copies every field. Strings are shared with the source but cannot be changed in place.
        /// </summary>
        public Person(Person person)
        {
            ID = person.ID;
            Name = person.Name;
            Sex = person.Sex;
            IDCardNo = person.IDCardNo;
            Birthday = person.Birthday;

            this.Email = person.Email;
            this.QQ = person.QQ;
            this.MSN = person.MSN;
            this.Skype = person.Skype;

            this.Guardian = person.Guardian;
            this.Mobile = person.Mobile;
            this.Phone = person.Phone;
            this.Fax = person.Fax;
            this.Website = person.Website;
            this.Country = person.Country;
            this.Addr = person.Addr;
            this.Note = person.Note;

            this.DateCreating = person.DateCreating;
            this.CompanyName = person.CompanyName;
        }
		/// <summary>
		/// Only these seven fields are trimmed, and nulls stay null. The rest, such as Phone or
		/// IDCardNo, keep any surrounding spaces.
		/// </summary>
		public void TrimAllFields()
		{
			Name = Name == null ? null : Name.Trim();
            Sex = Sex == null ? null : Sex.Trim();
            Email = Email == null ? null : Email.Trim();
			QQ = QQ == null ? null : QQ.Trim();
			Mobile = Mobile == null ? null : Mobile.Trim();
			Addr = Addr == null ? null : Addr.Trim();
			Note = Note == null ? null : Note.Trim();
		}

        /// <summary>
        /// String.Contains is ordinal and case-sensitive: an empty keyword matches everything and a
        /// null keyword throws. Only ID, Name, Sex, Email, QQ, Mobile, Addr and Note are searched,
        /// and null fields count as empty.
        /// </summary>
        public bool MatchKeyword(string keyword)
        {
            return 
                this.ID.ToString().Contains(keyword)
                || (this.Name ?? "").Contains(keyword)
                || (this.Sex ?? "").Contains(keyword)
                || (this.Email ?? "").Contains(keyword)
                || (this.QQ ?? "").Contains(keyword)
                || (this.Mobile ?? "").Contains(keyword)
                || (this.Addr ?? "").Contains(keyword)
                || (this.Note ?? "").Contains(keyword);
        }

        /// <summary>
        /// Every keyword must match, each possibly in a different field. Example: keywords "River"
        /// and "138" match a person whose Addr contains River and whose Mobile contains 138. An
        /// empty array returns true.
        /// </summary>
        public bool MatchKeyword(string[] keywords)
        {
            foreach (var kw in keywords)
            {
                if (this.MatchKeyword(kw) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The sequence is positional and differs from the field declaration order: Birthday comes
        /// last and Guardian is not transferred.
        /// </summary>
        public virtual Data DataIO(Data data, IOMode io)
        {
            data.IO(ref this.ID, io);
            data.IO(ref this.Name, io);
            data.IO(ref this.Sex, io);
            data.IO(ref this.IDCardNo, io);
            data.IO(ref this.Mobile, io);
            data.IO(ref this.Phone, io);
            data.IO(ref this.Fax, io);
            data.IO(ref this.Website, io);
            data.IO(ref this.Email, io);
            data.IO(ref this.QQ, io);
            data.IO(ref this.MSN, io);
            data.IO(ref this.Skype, io);
            data.IO(ref this.Country, io);
            data.IO(ref this.Addr, io);
            data.IO(ref this.Note, io);
            data.IO(ref this.DateCreating, io);
            data.IO(ref this.CompanyName, io);
            data.IO(ref this.Birthday, io);

            return data;
        }

        /// <summary>
        /// row[...].ToString() turns DBNull into an empty string, so missing values load as ""
        /// rather than null. Birthday and Guardian are not read and keep their previous values.
        /// </summary>
        public virtual void LoadData(DataRow row)
        {
            this.ID = row["ID"].ToLong();
            this.Name = row["Name"].ToString();
            this.Sex = row["Sex"].ToString();
            this.IDCardNo = row["IDCardNo"].ToString();
            this.Mobile = row["Mobile"].ToString();
            this.Phone = row["Phone"].ToString();
            this.Fax = row["Fax"].ToString();
            this.Website = row["Website"].ToString();
            this.Country = row["Country"].ToString();
            this.Addr = row["Addr"].ToString();
            this.Email = row["Email"].ToString();
            this.QQ = row["QQ"].ToString();
            this.MSN = row["MSN"].ToString();
            this.Skype = row["Skype"].ToString();
            this.Note = row["Note"].ToString();
            this.DateCreating = row["DateCreating"].ToDateTime();
            this.CompanyName = row["CompanyName"].ToString();
        }

        public static Person New()
        {
            Person p = new Person();
            return p;
        }
	}
}
