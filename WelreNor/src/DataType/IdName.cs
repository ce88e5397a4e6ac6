/*
 * Pairs a numeric id with a name, filled from constructor arguments, from a DataRow's ID and Name
 * columns, or from Data in the order ID then Name; ToString shows only the name.
 */
using WelreNor.Misc;
using System;

namespace WelreNor.DataType
{
    public class IdName : IDataIO
    {
        public Int64 ID;
        public string Name;
        public IdName()
        {
        }
        public IdName(Int64 id, string name)
        {
            ID = id;
            Name = name;
        }
        public IdName(System.Data.DataRow dataRow)
        {
            LoadFromDataRow(dataRow);
        }
        public override string ToString()
        {
            return Name;
        }
        public void LoadFromDataRow(System.Data.DataRow dataRow)
        {
            // The row must have columns named ID and Name; both values are converted through
            // ConvertEx.
            ID = ConvertEx.ToLong(dataRow["ID"]);
            Name = ConvertEx.ToString(dataRow["Name"]);
        }
        public Data DataIO(Data data, IOMode io)
        {
            data.IO(ref ID, io);
            data.IO(ref Name, io);
            return data;
        }
    }
}
