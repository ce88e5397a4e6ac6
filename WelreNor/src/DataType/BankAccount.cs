/*
 * Describes a bank account and carries it two ways: through Data, field by field in a fixed order,
 * and as text of four parts separated by " | ".
 */
using WelreNor.Misc;
using System;

namespace WelreNor.DataType
{
    public class BankAccount : IDataIO
    {
        public Int64 ID;
        public string BankName;
        public string AccountName;
        public string AccountNumber;
        /// <summary>
        /// The order ID, BankName, AccountName, AccountNumber must be the same for reading and
        /// writing.
        /// </summary>
        public Data DataIO(Data data, IOMode io)
        {
            data.IO(ref ID, io);
            data.IO(ref BankName, io);
            data.IO(ref AccountName, io);
            data.IO(ref AccountNumber, io);
            return data;
        }

        public override string ToString()
        {
            return string.Format("{0} | {1} | {2} | {3}", ID, BankName, AccountName, AccountNumber);
        }

        public static BankAccount FromString(string str)
        {
            // Empty parts are dropped, so a blank bank name leaves three parts and the result is
            // null; any count other than four gives null.
            string[] parts = str.Split(new string[] { " | " }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 4)
            {
                BankAccount bankAccount = new BankAccount();
                bankAccount.ID = ConvertEx.ToLong(parts[0]);
                bankAccount.BankName = parts[1];
                bankAccount.AccountName = parts[2];
                bankAccount.AccountNumber = parts[3];
                return bankAccount;
            }
            return null;
        }
    }
}
