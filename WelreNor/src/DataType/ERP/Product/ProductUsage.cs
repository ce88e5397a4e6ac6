/*
 * Product usage codes; 3 equals bitwise 1|2, and no member is zero.
 */
namespace WelreNor.DataType.ERP.Product {
    public enum ProductUsage {
        IsProduct = 1,
        IsMaterial = 2,
        IsProductAndMaterial = 3
    }
}
