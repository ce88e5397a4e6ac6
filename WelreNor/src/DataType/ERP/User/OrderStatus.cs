/*
 * Describes one order status with an ID, a sort position, a display name and an auto-lock flag. It
 * can be turned into a two-column DataTable or transferred by position through DataIO.
 */
using System.Collections.Generic;
using WelreNor.Misc;
using System.Data;

namespace WelreNor.DataType.ERP.User
{
    public class OrderStatus : IDataIO
    {
        public long ID;
        public int SortID;
        public string Name;
        public bool AutoLock;

        public OrderStatus()
        {

        }
        public OrderStatus(long id, int sortID, string name, bool autoLock)
        {
            this.ID = id;
            this.SortID = sortID;
            this.Name = name;
            this.AutoLock = autoLock;
        }

        /// <summary>
        /// Only ID and Name go into the table; SortID and AutoLock are dropped. Rows follow the
        /// collection's enumeration order.
        /// </summary>
        public static DataTable CreateDataTable(IEnumerable<OrderStatus> statusCollection)
        {
            DataTable t = new DataTable();
            t.Columns.Add("ID", typeof(long));
            t.Columns.Add("Name", typeof(string));
            foreach (OrderStatus os in statusCollection)
            {
                t.Rows.Add(os.ID, os.Name);
            }

            return t;
        }
        public static DataTable CreateDataTable(OrderStatus status)
        {
            DataTable t = new DataTable();
            t.Columns.Add("ID", typeof(long));
            t.Columns.Add("Name", typeof(string));
            t.Rows.Add(status.ID, status.Name);

            return t;
        }

        /// <summary>
        /// The field order ID, SortID, Name, AutoLock must match between writer and reader, since
        /// nothing else marks the fields.
        /// </summary>
        public Data DataIO(Data data, IOMode io)
        {
            data.IO(ref this.ID, io);
            data.IO(ref this.SortID, io);
            data.IO(ref this.Name, io);
            data.IO(ref this.AutoLock, io);

            return data;
        }
    }
}
