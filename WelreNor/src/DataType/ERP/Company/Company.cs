/*
 * Company profile that serializes through Data, including a nested list of bank accounts. In the
 * stream, the bank accounts are stored as a count followed by each account's own fields.
 * Warehouses comes last. Company_ForWeb is a separate plain record of public contact fields with
 * no serialization of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelreNor.Misc;

namespace WelreNor.DataType.ERP.Company
{
	public class Company : IDataIO
	{
		public long ID;
		public string Name;
		public string Addr;
		public string Phone;
		public string Fax;
		public string Note;
		public string Email;
		public string Website;
		public string GeneralManagerSpeech;
		public string ImageFilePaths;
		public List<BankAccount> BankAccounts = new List<BankAccount>();
		/// <summary>
		/// Built anew on each get, with ids in list order; an empty list gives an empty array.
		/// </summary>
		public long[] BankAccountsDBIDs
		{
			get
			{
				List<long> ret = new List<long>();
				foreach (BankAccount ba in BankAccounts)
				{
					ret.Add(ba.ID);
				}
				return ret.ToArray();
			}
		}
		public string Warehouses = "";

		/// <summary>
		/// Returns the first account with the given id, or null when none has it.
		/// </summary>
		public BankAccount GetBankAccount(long bankAccountId)
		{
			foreach (BankAccount ba in BankAccounts)
			{
				if (ba.ID == bankAccountId)
					return ba;
			}
			return null;
		}

		public Data DataIO(Data data, IOMode io)
		{
			data.IO(ref ID, io);
			data.IO(ref Name, io);
			data.IO(ref Addr, io);
			data.IO(ref Phone, io);
			data.IO(ref Fax, io);
			data.IO(ref Note, io);
			data.IO(ref Email, io);
			data.IO(ref Website, io);
			data.IO(ref GeneralManagerSpeech, io);
			data.IO(ref ImageFilePaths, io);
			// For any io value other than these two, neither branch runs, so no account data is
			// read or written.
			if (io == IOMode.WriteIntoData)
			{
				data.WriteInt(BankAccounts.Count);
				foreach (BankAccount ba in BankAccounts)
				{
					ba.DataIO(data, IOMode.WriteIntoData);
				}
			}
			else if (io == IOMode.ReadFromData)
			{
				int count = data.ReadInt();
				for (int i = 0; i < count; i++)
				{
					// Each read account is appended to the list the instance already holds.
					BankAccount ba = new BankAccount();
					ba.DataIO(data, IOMode.ReadFromData);
					BankAccounts.Add(ba);
				}
			}
			// Warehouses follows the accounts in the stream, so it must stay after them for reads
			// to line up.
			data.IO(ref Warehouses, io);
			return data;
		}
	}

    /// <summary>
    /// 公司[不涉及任何机密信息的精简版公司信息，显示在网上]
    /// </summary>
    public class Company_ForWeb
    {
        public long ID;
        public string CompanyLogo;
        public string CompanyWebUrl;
        public string CompanyName;
        public string ContactPerson;
        public string Phone;
        public string CompanyTel;
        public string complaintsTel;
        public string CompanyEmail;
        public string CompanyAddress;
        public string CompanyFax;
        public string Description;
        public string Warehouses;
    }
}
