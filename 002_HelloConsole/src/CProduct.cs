/*
 * Plain product record with a name, category and decimal price, all set through the constructor.
 */
namespace HelloConsole
{
    public class CProduct
    {
        public string Name { get; set; }
        public string Category { get; set; }
        public decimal Price { get; set; }
        public CProduct(string name, string category, decimal price)
        {
            Name = name;
            Category = category;
            Price = price;
        }   
    }
}
