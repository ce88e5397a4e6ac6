/*
 * Keeps a list of SaleOrderForSalary items and fills it from DataTable rows, or moves it through a
 * Data stream as a count followed by each item's own serialization.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WelreNor;
using WelreNor.DataType;
using WelreNor.DataType.ERP;
using WelreNor.DataType.ERP.PSI;

namespace WelreNor.DataType.ERP.PSI
{
    public class SaleOrdersForSalary : IDataIO
    {
        #region 所有者

        private List<SaleOrderForSalary> _items = new List<SaleOrderForSalary>();
        public List<SaleOrderForSalary> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        #endregion

        #region IDataIO 成员
        
        public Data DataIO(Data data, IOMode io)
        {
            if (io == IOMode.WriteIntoData)
            {
                // Writing the count first lets the read branch know how many items to rebuild.
                data.WriteInt(_items.Count);
                foreach (var item in _items)
                {
                    item.DataIO(data, IOMode.WriteIntoData);
                }
            }
            else if (io == IOMode.ReadFromData)
            {
                var count = data.ReadInt();
                for (var i=0; i < count; i++)
                {
                    var so = new SaleOrderForSalary();
                    so.DataIO(data, IOMode.ReadFromData);
                    // Read items are appended, since this branch never clears the existing list.
                    _items.Add(so);
                }
            }
            // Any other IOMode leaves both data and the list untouched.
            return data;
        }
        
        public virtual void LoadData(DataTable dt)
        {
            // Loading replaces the list with one item per row, in row order, so an empty table
            // leaves Items empty.
            _items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                SaleOrderForSalary so = new SaleOrderForSalary();
                so.LoadData(dr);
                _items.Add(so);
            }
        }
        #endregion
    }
}
