/*
 * Extends ActivityData with pricing: a default price in one currency, a list of specific prices,
 * and an optional unit with its label, since Unit is nullable.
 */
using RequestorApiDataStructures.DataStructures;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetActivity result
    /// </summary>
    public partial class GetActivityResult : ActivityData
    {
        public List<SpecificPriceData> SpecificPrices { get; set; }
        public CurrencyEnum Currency { get; set; }
        public double DefaultPrice { get; set; }
        public ActivityUnitEnum? Unit { get; set; }
        public string UnitLabel { get; set; }
    }

}
