/*
 * Holds one purchase order header and its line items as loaded from the database. LoadData copies
 * the header row's columns into the public fields, then builds a ProcureSubOrder for every row of
 * the sub-order table and lets each one fill itself from its row.
 */
using System;
using System.Collections.Generic;
using WelreNor.DBService;
using System.Transactions;
using System.Data.SqlClient;
using System.Data;
using WelreNor.Misc;

namespace WelreNor.DataType.ERP.PSI
{
    [Serializable]
    public class ProcureOrder
    {
        public long ID;
        public DateTime DateCreating;
        public DateTime DateToPull;
        public long SupplierId;
        public long UserId;
        public float Freight;
        public float MoneyPayed;
        public float BankCharges;
        public long BankAccountId;
        public string MoneyType;
        public long OrderStatusId;
        public long ExpressCompanyId;
        public string CourierReceiptNumber;

        public List<ProcureSubOrder> SubOrders = new List<ProcureSubOrder>();

        public virtual void LoadData(DataRow row, DataTable dtSubOrders)
        {
            this.ID = row["ID"].ToLong();
            // The row's column is named Date, and its value is stored in DateCreating.
            this.DateCreating = row["Date"].ToDateTime();
            this.DateToPull = row["DateToPull"].ToDateTime();

            this.SupplierId = row["SupplierId"].ToLong();
            this.UserId = row["UserId"].ToLong();

            this.Freight = row["Freight"].ToFloat();
            this.MoneyPayed = row["MoneyPayed"].ToFloat();
            this.BankCharges = row["BankCharges"].ToFloat();
            this.BankAccountId = row["BankAccountId"].ToLong();

            this.MoneyType = ConvertEx.ToString(row["MoneyType"]);
            this.OrderStatusId = row["OrderStatusId"].ToLong();

            this.ExpressCompanyId = row["ExpressCompanyId"].ToLong();
            this.CourierReceiptNumber = ConvertEx.ToString(row["CourierReceiptNumber"]);

            // Every row of dtSubOrders is taken as belonging to this order, because nothing here
            // filters by ParentOrderId. Rows are appended to SubOrders, which is not cleared
            // first, so load into a fresh instance.
            foreach (DataRow dataRow in dtSubOrders.Rows)
            {
                ProcureSubOrder subOrder = new ProcureSubOrder();
                subOrder.LoadData(dataRow);
                this.SubOrders.Add(subOrder);
            }
        }
    }
}
