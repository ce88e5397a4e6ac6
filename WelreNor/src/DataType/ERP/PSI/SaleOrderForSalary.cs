/*
 * Carries the few sale-order values used for salary: an order ID, two status dates and the RMB
 * commission. It is filled either from a DataRow or by position through DataIO, in the fixed order
 * ID, locking date, status date, commission.
 */
using System;
using System.Data;
using WelreNor.DBService;
using WelreNor.Misc;

namespace WelreNor.DataType.ERP.PSI
{
    public class SaleOrderForSalary : IDataIO
    {
        public long _orderId;
        public DateTime _dateLocking;
        public DateTime _dateCurrentOrderStatus;
        public float _commission;

        public Data DataIO(Data data, IOMode io)
        {
            data.IO(ref _orderId, io);
            data.IO(ref _dateLocking, io);
            data.IO(ref _dateCurrentOrderStatus, io);
            data.IO(ref _commission, io);

            return data;
        }

        public virtual void LoadData(DataRow row)
        {
            this._orderId = row["ID"].ToLong();
            this._dateLocking = row["DateLocking"].ToDateTime();
            this._dateCurrentOrderStatus = row["DateCurrentOrderStatus"].ToDateTime();
            this._commission = row["Commission_RMB"].ToFloat();
        }
    }
}
