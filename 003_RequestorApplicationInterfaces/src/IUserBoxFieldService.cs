/*
 * Declares the display form fields for the simple and operator roles. There is a queryable and an
 * add method for each role, plus Delete and SetPosition by int ids.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IUserBoxFieldService
    {
        IQueryable<UserOperatorRoleDisplayFormField> UserOperatorRoleDisplayFormFieldQueryable();

        IQueryable<UserSimpleRoleDisplayFormField> UserSimpleRoleDisplayFormFieldQueryable();

        UserSimpleRoleDisplayFormField AddUserSimpleRole(UserSimpleRoleDisplayFormField userSimpleRoleDisplayFormField);

        /// <summary>
        /// The parameter is named userSimpleRoleDisplayFormField, but its type is the operator role
        /// field.
        /// </summary>
        UserOperatorRoleDisplayFormField AddUserOperatorRole(UserOperatorRoleDisplayFormField userSimpleRoleDisplayFormField);

        void Delete(int id);

        /// <summary>
        /// Takes a list of ids, so the order of the list carries the positions.
        /// </summary>
        void SetPosition(List<int> ids);
    }
}
