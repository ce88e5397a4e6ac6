/*
 * Plain order line data: customer and product ids, a quantity and a price, with empty or zero
 * defaults.
 */
namespace WelreNor.DataType
{
    public class Order
    {
        public string CustomerId="";
        public string ProductId = "";
        public uint Count = 0;
        public float Price = 0;
    }
}
