/*
 * Pairs a ProductItem entity with its list of ProductFieldData values.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public class ProductItemWithData
    {
        public ProductItem ProductItem { get; set; }
        public List<ProductFieldData> ProductFieldData { get; set; }
    }

}
