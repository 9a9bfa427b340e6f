/*
 * Stores and orders submitter box fields through repositories and a unit of work, using an integer
 * Index for the order. Add places a new field after the highest stored Index and attaches the
 * customer and user fields its optional ids name. SetPosition renumbers fields from 0 in the order
 * of an id list. Each write method calls SaveChanges once, after its repository calls.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class SubmitterBoxFieldService : ISubmitterBoxFieldService
    {
        private readonly ISubmitterBoxFieldRepository _submitterBoxFieldRepository;
        private readonly ICustomerFieldRepository _customerFieldRepository;
        private readonly IUserFieldRepository _userFieldRepository;
        private readonly IUnitOfWork _unitOfWork;

        public SubmitterBoxFieldService(ISubmitterBoxFieldRepository submitterBoxFieldRepository, IUnitOfWork unitOfWork, ICustomerFieldRepository customerFieldRepository, IUserFieldRepository userFieldRepository)
        {
            _submitterBoxFieldRepository = submitterBoxFieldRepository;
            _userFieldRepository = userFieldRepository;
            _customerFieldRepository = customerFieldRepository;
            _unitOfWork = unitOfWork;
        }

        public SubmitterBoxField Add(SubmitterBoxField submitterBoxField)
        {

            // The new Index is the stored maximum plus one, or 0 when no fields exist. For
            // example, indexes 0, 1 and 4 give 5, so gaps are not filled.
            submitterBoxField.Index = _submitterBoxFieldRepository.Query().Any()
                ? _submitterBoxFieldRepository.Query().Max(mx => mx.Index) + 1
                : 0;

            // Only ids that are set are looked up; a null id leaves the navigation property as
            // passed in.
            if (submitterBoxField.CustomerFieldId.HasValue)
            {
                submitterBoxField.CustomerField = _customerFieldRepository.Get(submitterBoxField.CustomerFieldId.Value);
            }

            if (submitterBoxField.UserFieldId.HasValue)
            {
                submitterBoxField.UserField = _userFieldRepository.Get(submitterBoxField.UserFieldId.Value);
            }

            _submitterBoxFieldRepository.Insert(submitterBoxField);
            _unitOfWork.SaveChanges();

            return submitterBoxField;
        }

        public void Delete(int id)
        {
            _submitterBoxFieldRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        public IQueryable<SubmitterBoxField> GetAllAsQueryable()
        {
            return _submitterBoxFieldRepository.Query();
        }
        

        /// <summary>
        /// Each Index is the id's position in the list: [7, 3] sets field 7 to 0 and field 3 to 1.
        /// Fields left out of the list keep their old Index. A repeated id ends with its last
        /// position.
        /// </summary>
        public void SetPosition(List<int> ids)
        {
            var currentIndex = 0;
            foreach (var id in ids)
            {
                var submitterBoxField = _submitterBoxFieldRepository.Get(id);
                submitterBoxField.Index = currentIndex;
                _submitterBoxFieldRepository.Update(submitterBoxField);
                currentIndex++;
            }

            // One save after the loop commits all the new indexes together.
            _unitOfWork.SaveChanges();
        }
    }
}
