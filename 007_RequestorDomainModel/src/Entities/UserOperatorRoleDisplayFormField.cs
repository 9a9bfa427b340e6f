/*
 * A subclass of UserDisplayFormField that adds no members of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class UserOperatorRoleDisplayFormField : UserDisplayFormField
    {
    }
}
