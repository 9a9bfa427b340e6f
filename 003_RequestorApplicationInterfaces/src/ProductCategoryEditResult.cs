/*
 * Fields for editing a product category, plus how many products it holds.
 */
namespace Requestor.Application.Interfaces
{
    public class ProductCategoryEditResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public string Description { get; set; }
        public int ProductsCount { get; set; }
    }
}
