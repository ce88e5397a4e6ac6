/*
 * Holds an id, a name and a free-form string, written to or read from Data in the order ID, Name,
 * Data.
 */
using WelreNor.Misc;
using System;

namespace WelreNor.DataType
{
    [Serializable]
    public class IdNameData : IDataIO
    {
        public Int64 ID;
        public string Name;
        public string Data;

        public Data DataIO(Data data, IOMode io)
        {
            data.IO(ref ID, io);
            data.IO(ref Name, io);
            data.IO(ref Data, io);
            return data;
        }
    }
}
