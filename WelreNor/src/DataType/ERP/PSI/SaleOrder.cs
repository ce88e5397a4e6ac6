/*
 * Holds a sale order header and its SaleSubOrder line items, and moves them between two forms.
 * LoadData fills it from a header DataRow plus a sub-order DataTable. DataIO reads or writes it by
 * position through a Data buffer: header fields first, then a sub-order count, then each
 * sub-order's own fields. The read and write branches share one field sequence, so they stay
 * compatible only while that sequence is the same for both.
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
    public class SaleOrder : IDataIO
    {
        public long ID;
        public DateTime Date;
        public DateTime DateToPull;
        public long CustomerId;
        public long UserId;
        public long BankAccountId;
        public float MoneyReceived;
        public string MoneyType;
        public DateTime MoneyExchangeDate;
        public float MoneyExchangeRate;
        public float ShippingCharge;
        public float BankCharge;
        public float ProductChargeRMB;
        public float CommissionRMB;
        public long OrderStatusId;
        public long ExpressCompanyId;
        public string CourierReceiptNumber;

        public List<SaleSubOrder> SubOrders = new List<SaleSubOrder>();

        public virtual void LoadData(DataRow row, DataTable dtSubOrders)
        {
            this.ID = row["ID"].ToLong();
            this.Date = row["Date"].ToDateTime();
            this.DateToPull = row["DateToPull"].ToDateTime();
            this.CustomerId = row["CustomerId"].ToLong();
            this.UserId = row["UserId"].ToLong();
            this.BankAccountId = row["BankAccountId"].ToLong();
            this.MoneyReceived = row["MoneyReceived"].ToFloat();
            this.MoneyType = ConvertEx.ToString(row["MoneyType"]);
            this.MoneyExchangeDate = row["MoneyExchangeDate"].ToDateTime();
            this.MoneyExchangeRate = row["MoneyExchangeRate"].ToFloat();
            this.ShippingCharge = row["ShippingCharge"].ToFloat();
            this.BankCharge = row["BankCharge"].ToFloat();
            // The database columns carry an _RMB suffix that the field names drop.
            this.ProductChargeRMB = row["ProductCharge_RMB"].ToFloat();
            this.CommissionRMB = row["Commission_RMB"].ToFloat();
            this.ExpressCompanyId = row["ExpressCompanyId"].ToLong();
            this.CourierReceiptNumber = ConvertEx.ToString(row["CourierReceiptNumber"]);
            this.OrderStatusId = row["OrderStatusId"].ToLong();

            // All rows in dtSubOrders are added in table order. SubOrders is not cleared first, so
            // each call appends.
            foreach (DataRow dataRow in dtSubOrders.Rows)
            {
                SaleSubOrder subOrder = new SaleSubOrder();
                subOrder.LoadData(dataRow);
                this.SubOrders.Add(subOrder);
            }
        }

        /// <summary>
        /// Fields are transferred by position with no names or tags. Adding, removing or reordering
        /// a call here breaks reading of data written before the change, and the same change must
        /// be made wherever this layout is produced.
        /// </summary>
        public virtual Data DataIO(Data data, IOMode io)
        {
            data.IO(ref this.ID, io);
            data.IO(ref this.Date, io);
            data.IO(ref this.DateToPull, io);
            data.IO(ref this.CustomerId, io);
            data.IO(ref this.UserId, io);
            data.IO(ref this.BankAccountId, io);
            data.IO(ref this.BankCharge, io);
            data.IO(ref this.MoneyReceived, io);
            data.IO(ref this.MoneyType, io);
            data.IO(ref this.MoneyExchangeDate, io);
            data.IO(ref this.MoneyExchangeRate, io);
            data.IO(ref this.OrderStatusId, io);
            data.IO(ref this.ExpressCompanyId, io);
            data.IO(ref this.CourierReceiptNumber, io);
            data.IO(ref this.ShippingCharge, io);
            data.IO(ref this.BankCharge, io);
            data.IO(ref this.ProductChargeRMB, io);
            data.IO(ref this.CommissionRMB, io);

            // Example: with two sub-orders, writing emits the int 2 followed by two sub-order
            // blocks. Reading takes that 2 and appends two new SaleSubOrder objects to whatever
            // SubOrders already holds.
            if (io == IOMode.ReadFromData)
            {
                int n = 0;
                data.IO(ref n, io);
                for (int i = 0; i < n; i++)
                {
                    SaleSubOrder s = new SaleSubOrder();
                    s.DataIO(data, io);
                    this.SubOrders.Add(s);
                }
            }
            else if (io == IOMode.WriteIntoData)
            {
                // The count comes from the live list and is written before any item, so the reader
                // knows how many blocks follow.
                int n = this.SubOrders.Count;
                data.IO(ref n, io);
                for (int i = 0; i < n; i++)
                {
                    this.SubOrders[i].DataIO(data, io);
                }
            }

            return data;
        }
    }
}
