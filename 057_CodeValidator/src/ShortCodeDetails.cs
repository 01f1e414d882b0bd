/*
 * Stores a product code and device count as read-write ints, both zero until set.
 */
namespace CodeValidator
{
    public class ShortCodeDetails
    {
        private int productCode;
        private int noDevices;

        public int ProductCode { get { return productCode; } set { productCode = value; } }
        public int NoDevices { get { return noDevices; } set { noDevices = value; } }
    }
}
