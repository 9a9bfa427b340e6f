/*
 * Manages the ordered list of fields shown in a user box, where simple-role and operator-role
 * field types share one repository and one Index sequence. Adding a field places it after the
 * current highest Index, loads its linked customer or user field from the stored id, inserts it
 * and saves. Queries split the shared set by runtime type, and SetPosition renumbers fields in a
 * given order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class UserBoxFieldService : IUserBoxFieldService
    {
        private readonly IUserDisplayFormFieldRepository _submitterBoxFieldRepository;

        private readonly ICustomerFieldRepository _customerFieldRepository;

        private readonly IUserFieldRepository _userFieldRepository;

        private readonly IUnitOfWork _unitOfWork;

        public UserBoxFieldService(IUserDisplayFormFieldRepository submitterBoxFieldRepository, IUnitOfWork unitOfWork, ICustomerFieldRepository customerFieldRepository, IUserFieldRepository userFieldRepository)
        {
            _submitterBoxFieldRepository = submitterBoxFieldRepository;
            _userFieldRepository = userFieldRepository;
            _customerFieldRepository = customerFieldRepository;
            _unitOfWork = unitOfWork;
        }

        public UserSimpleRoleDisplayFormField AddUserSimpleRole(UserSimpleRoleDisplayFormField userSimpleRoleDisplayFormField)
        {
            // Both field types draw from one sequence. With existing Index values 0, 1 and 4 the
            // new field gets 5, and an empty repository gives 0. The Any check covers the empty
            // case, where Max would have no value to return.
            userSimpleRoleDisplayFormField.Index = _submitterBoxFieldRepository.Query().Any() ? _submitterBoxFieldRepository.Query().Max(mx => mx.Index) + 1 : 0;

            // Linked entities are loaded from their ids so the returned object has them filled in,
            // and a null id leaves the link unset.
            if (userSimpleRoleDisplayFormField.CustomerFieldId != null)
            {
                userSimpleRoleDisplayFormField.CustomerField = _customerFieldRepository.Get(userSimpleRoleDisplayFormField.CustomerFieldId.Value);
            }

            if (userSimpleRoleDisplayFormField.UserFieldId != null)
            {
                userSimpleRoleDisplayFormField.UserField = _userFieldRepository.Get(userSimpleRoleDisplayFormField.UserFieldId.Value);
            }

            _submitterBoxFieldRepository.Insert(userSimpleRoleDisplayFormField);
            _unitOfWork.SaveChanges();
            return userSimpleRoleDisplayFormField;
        }

        public UserOperatorRoleDisplayFormField AddUserOperatorRole(UserOperatorRoleDisplayFormField userOperatorRoleDisplayFormField)
        {
            // This uses the same shared numbering as AddUserSimpleRole, so simple and operator
            // fields interleave in one order.
            userOperatorRoleDisplayFormField.Index = _submitterBoxFieldRepository.Query().Any() ? _submitterBoxFieldRepository.Query().Max(mx => mx.Index) + 1 : 0;

            // Operator-role fields link only a user field, and no customer field is loaded here.
            if (userOperatorRoleDisplayFormField.UserFieldId != null)
            {
                userOperatorRoleDisplayFormField.UserField = _userFieldRepository.Get(userOperatorRoleDisplayFormField.UserFieldId.Value);
            }

            _submitterBoxFieldRepository.Insert(userOperatorRoleDisplayFormField);
            _unitOfWork.SaveChanges();
            return userOperatorRoleDisplayFormField;
        }

        public void Delete(int id)
        {
            // Deletion by id applies to either field type, since both live in this repository.
            _submitterBoxFieldRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through an
        /// IUserBoxFieldService reference. OfType keeps just the simple-role rows.
        /// </summary>
        IQueryable<UserSimpleRoleDisplayFormField> IUserBoxFieldService.UserSimpleRoleDisplayFormFieldQueryable()
        {
            return _submitterBoxFieldRepository.Query().OfType<UserSimpleRoleDisplayFormField>();
        }

        public IQueryable<UserOperatorRoleDisplayFormField> UserOperatorRoleDisplayFormFieldQueryable()
        {
            return _submitterBoxFieldRepository.Query().OfType<UserOperatorRoleDisplayFormField>();
        }

        /// <summary>
        /// Index follows list order from 0 across both field types. Fields not listed keep their
        /// old Index, and one save commits the whole order.
        /// </summary>
        public void SetPosition(List<int> ids)
        {
            var ix = 0;
            foreach (var id in ids)
            {
                var submitterBoxField = _submitterBoxFieldRepository.Get(id);
                submitterBoxField.Index = ix;
                _submitterBoxFieldRepository.Update(submitterBoxField);
                ix++;
            }
            _unitOfWork.SaveChanges();
        }
    }
}
