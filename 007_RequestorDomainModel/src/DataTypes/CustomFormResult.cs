using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// A custom form with whether any ticket holds a value of one of its fields.
    /// </summary>
    public class CustomFormResult
    {
        public CustomForm CustomForm { get; set; }

        public bool HasData { get; set; }
    }
}
