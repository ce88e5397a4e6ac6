/*
 * A Person with nothing added. Its LoadData and DataIO hide Person's versions and only delegate to
 * them, so the data layout is exactly Person's.
 */
using System;
using System.Data;

namespace WelreNor.DataType.ERP.User
{
    [Serializable]
    public class Supplier : Person, IDataIO
	{
		public static Supplier New()
		{
            Supplier a = new Supplier();
			return a;
		}
        public Supplier()
        {

        }
        public Supplier(Person person)
            : base(person)
        {

        }

        public void LoadData(DataRow row)
        {
            base.LoadData(row);
        }
        public new Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);

            return data;
        }
    }
}
