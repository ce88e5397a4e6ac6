/*
 * Models the status workflow for one order type. AllStatus lists the statuses, and Items lists the
 * permitted moves between them as pairs of status IDs. The lookups resolve an ID, a name or a
 * sorted position against AllStatus, and GetNewStatus combines Items with them to list the next
 * statuses. DataIO handles the type name, then the statuses, then the moves, with each list
 * preceded by its count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelreNor.Misc;
using System.Data;

namespace WelreNor.DataType.ERP.User
{
    public class Authorities_ChangeOrderStatus : IDataIO
    {
        public string OrderType = "";
        public List<OrderStatus> AllStatus = new List<OrderStatus>();
        public List<Authority_ChangeOrderStatus> Items = new List<Authority_ChangeOrderStatus>();
        public bool ExistStatus(long statusId)
        {
            return GetStatus(statusId) != null;
        }
        /// <summary>
        /// Linear search that returns the first status with this ID, or null. If IDs are
        /// duplicated, later entries are never found.
        /// </summary>
        public OrderStatus GetStatus(long statusId)
        {
            foreach (OrderStatus os in AllStatus)
            {
                if (os.ID == statusId)
                {
                    return os;
                }
            }

            return null;
        }
        /// <summary>
        /// Exact, case-sensitive comparison with ==, and the first match wins.
        /// </summary>
        public OrderStatus GetStatus(string statusName)
        {
            foreach (OrderStatus os in AllStatus)
            {
                if (os.Name == statusName)
                {
                    return os;
                }
            }
            return null;
        }
        /// <summary>
        /// The index is a position in SortID order, not in list order. Example: statuses with
        /// SortID 3, 1, 2 and index 1 sort to 1, 2, 3; the loop calls MoveNext twice and returns
        /// the status with SortID 2.
        /// </summary>
        public OrderStatus GetStatus(int index)
        {
            if (index >= AllStatus.Count)
            {
                return null;
            }

            List<OrderStatus> d = new List<OrderStatus>();
            foreach (OrderStatus os in AllStatus.OrderBy(s => s.SortID))
            {
                d.Add(os);
            }

            List<OrderStatus>.Enumerator e = d.GetEnumerator();
            for (int i = 0; i <= index; i++)
            {
                if (e.MoveNext() == false)
                {
                    return null;
                }
            }

            return e.Current;
        }
        /// <summary>
        /// Results follow Items order and skip moves whose target is missing from AllStatus, and
        /// UserIds is not consulted. Example: moves 1→2, 1→3 and 2→3 with oldStatusId 1 give
        /// statuses 2 and 3.
        /// </summary>
        public OrderStatus[] GetNewStatus(long oldStatusId)
        {
            List<OrderStatus> a = new List<OrderStatus>();
            foreach (Authority_ChangeOrderStatus ch in this.Items)
            {
                if (ch.OldOrderStatusId == oldStatusId)
                {
                    OrderStatus os = GetStatus(ch.NewOrderStatusId);
                    if (os != null)
                    {
                        a.Add(os);
                    }
                }
            }

            return a.ToArray();
        }
        public Data DataIO(Data data, IOMode io)
        {
            // Reading appends to AllStatus and Items without clearing them, so read into a new
            // instance.
            if (io == IOMode.ReadFromData)
            {
                this.OrderType = data.ReadString();
                int count = data.ReadInt();
                for (int i = 0; i < count; i++)
                {
                    OrderStatus status = new OrderStatus();
                    status.DataIO(data, IOMode.ReadFromData);
                    this.AllStatus.Add(status);
                }

                count = data.ReadInt();
                for (int i = 0; i < count; i++)
                {
                    Authority_ChangeOrderStatus ch = new Authority_ChangeOrderStatus();
                    ch.DataIO(data, io);
                    this.Items.Add(ch);
                }
            }
            else if (io == IOMode.WriteIntoData)
            {
                data.WriteString(OrderType);

                data.WriteInt(this.AllStatus.Count);
                for (int i = 0; i < this.AllStatus.Count; i++)
                {
                    this.AllStatus[i].DataIO(data, IOMode.WriteIntoData);
                }

                data.WriteInt(this.Items.Count);
                for (int i = 0; i < this.Items.Count; i++)
                {
                    this.Items[i].DataIO(data, io);
                }
            }

            return data;
        }
    }

    /// <summary>
    /// One permitted move from one status ID to another, with a set of user IDs stored as text in
    /// UserIdsStr.
    /// </summary>
    public class Authority_ChangeOrderStatus : IDataIO
    {
        public long OldOrderStatusId;
        public long NewOrderStatusId;
        public string UserIdsStr;
        /// <summary>
        /// Each get parses UserIdsStr into a new set, falling back to an empty one. Changing the
        /// returned set therefore does nothing until it is assigned back through the setter, which
        /// rewrites UserIdsStr.
        /// </summary>
        public SortedSet<long> UserIds
        {
            get
            {
                SortedSet<long> ss = ConvertEx.ToLongSortedSet(UserIdsStr);
                if (ss == null)
                {
                    ss = new SortedSet<long>();
                }

                return ss;
            }
            set
            {
                this.UserIdsStr = ConvertEx.ToString(value);
            }
        }

        public Data DataIO(Data data, IOMode io)
        {
            data.IO(ref this.OldOrderStatusId, io);
            data.IO(ref this.NewOrderStatusId, io);
            data.IO(ref this.UserIdsStr, io);

            return data;
        }

        public virtual void LoadFrom(DataRow row)
        {
            OldOrderStatusId = ConvertEx.ToLong(row["OldOrderStatusId"]);
            NewOrderStatusId = ConvertEx.ToLong(row["NewOrderStatusId"]);
            UserIdsStr = ConvertEx.ToString(row["UserIds"]);
        }
    }
}
