/*
 * Empty abstract base class that entity types derive from.
 */
using Requestor.Domain.Model.Attributes;

namespace Requestor.Domain.Model.Entities
{
    public abstract class EntityBase
    {
        protected EntityBase()
        {
        }
    }
}
