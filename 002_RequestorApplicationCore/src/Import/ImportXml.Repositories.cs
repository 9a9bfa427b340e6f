/*
 * Resolves, once per process, the services and repositories ImportXml uses, and holds them in
 * static fields that every ImportXml instance shares. The resolution runs during static
 * initialization of ImportXml, so IoCWorker must be set up before the type is first touched. If
 * any Resolve call throws, the runtime raises TypeInitializationException, and every later use of
 * ImportXml in that application domain fails. For several entities the class holds both a service
 * and a repository, for example user fields and products. A separate static dictionary caches
 * membership users by import user name.
 */
#region Usings each class

using Requestor.Domain.Model;
using Requestor.Domain.Enumerations;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml.Xsl;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using Requestor.Application.Core.Users;
using Requestor.Domain.Repository;
using Requestor.Application.Security;

#endregion

namespace Requestor.Application.Core.Import
{
    public partial class ImportXml
    {
        #region repository

        #region Requestor

        /// <summary>
        /// Not readonly, unlike the other fields, so code in this partial class can swap in another
        /// unit of work at runtime.
        /// </summary>
        [XmlIgnore]
        static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();

        /// <summary>
        /// XmlIgnore keeps these static dependencies out of any XML serialization of ImportXml.
        /// </summary>
        [XmlIgnore]
        static readonly ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        [XmlIgnore]
        static readonly ITrackTimeRecordService _trackTimeRecordService = IoCWorker.Resolve<ITrackTimeRecordService>();

        [XmlIgnore]
        static readonly IUserDetailService _userDetailService = IoCWorker.Resolve<IUserDetailService>();
        
        [XmlIgnore]
        static readonly IOperatorGroupService _operatorGroupService = IoCWorker.Resolve<IOperatorGroupService>();

        [XmlIgnore]
        static readonly IInternalGroupService _internalGroupService = IoCWorker.Resolve<IInternalGroupService>();

        [XmlIgnore]
        static readonly ICustomerService _customerService = IoCWorker.Resolve<ICustomerService>();

        /// <summary>
        /// Service-level repositories for the service entity and its links to mailboxes, users,
        /// operator groups, operators and managers are resolved separately.
        /// </summary>
        [XmlIgnore]
        static readonly IServiceRepository _serviceRepository = IoCWorker.Resolve<IServiceRepository>();

        [XmlIgnore]
        static readonly IServiceMailboxRepository _serviceMailboxRepository = IoCWorker.Resolve<IServiceMailboxRepository>();

        [XmlIgnore]
        static readonly IServiceUserRepository _serviceEndUserRepository = IoCWorker.Resolve<IServiceUserRepository>();

        [XmlIgnore]
        static readonly IServiceOperatorGroupRepository _serviceOperatorGroupRepository = IoCWorker.Resolve<IServiceOperatorGroupRepository>();

        [XmlIgnore]
        static readonly IServiceOperatorRepository _serviceOperatorRepository = IoCWorker.Resolve<IServiceOperatorRepository>();

        [XmlIgnore]
        static readonly IServiceManagerRepository _serviceDeputyManagerRepository = IoCWorker.Resolve<IServiceManagerRepository>();

        [XmlIgnore]
        static readonly ICustomFieldRepository _customFieldRepository = IoCWorker.Resolve<ICustomFieldRepository>();

        [XmlIgnore]
        static readonly ICustomFormRepository _customFormRepository = IoCWorker.Resolve<ICustomFormRepository>();

        [XmlIgnore]
        static readonly ICustomFormFieldRepository _customFormFieldRepository = IoCWorker.Resolve<ICustomFormFieldRepository>();

        /// <summary>
        /// Customer, internal group and operator group each pair an entity repository with a
        /// membership repository for their users.
        /// </summary>
        [XmlIgnore]
        static readonly ICustomerRepository _customerRepository = IoCWorker.Resolve<ICustomerRepository>();

        [XmlIgnore]
        static readonly ICustomerUserRepository _customerUserRepository = IoCWorker.Resolve<ICustomerUserRepository>();

        [XmlIgnore]
        static readonly IInternalGroupRepository _internalGroupRepository = IoCWorker.Resolve<IInternalGroupRepository>();

        [XmlIgnore]
        static readonly IInternalGroupUserRepository _internalGroupUserRepository = IoCWorker.Resolve<IInternalGroupUserRepository>();

        [XmlIgnore]
        static readonly IOperatorGroupRepository  _operatorGroupRepository = IoCWorker.Resolve<IOperatorGroupRepository>();

        [XmlIgnore]
        static readonly IOperatorGroupUserRepository _operatorGroupUserRepository = IoCWorker.Resolve<IOperatorGroupUserRepository>();

        [XmlIgnore]
        static readonly IUserRepository _userRepository = IoCWorker.Resolve<IUserRepository>();

        /// <summary>
        /// Knowledge base categories, articles and article attachments are each reached through
        /// their own repository.
        /// </summary>
        [XmlIgnore]
        static readonly IKbCategoryRepository _categoryRepository = IoCWorker.Resolve<IKbCategoryRepository>();

        [XmlIgnore]
        static readonly IKbArticleRepository _articleRepository = IoCWorker.Resolve<IKbArticleRepository>();

        [XmlIgnore]
        static readonly IKbArticleAttachmentRepository _articleAttachmentRepository = IoCWorker.Resolve<IKbArticleAttachmentRepository>();

        /// <summary>
        /// Custom customer fields and user fields each pair a field repository with a repository
        /// for the field's items.
        /// </summary>
        [XmlIgnore]
        static readonly ICustomerFieldRepository _customerFieldRepository = IoCWorker.Resolve<ICustomerFieldRepository>();

        [XmlIgnore]
        static readonly ICustomerFieldItemRepository _customerFieldItemRepository = IoCWorker.Resolve<ICustomerFieldItemRepository>();

        [XmlIgnore]
        static readonly IUserFieldRepository _userFieldRepository = IoCWorker.Resolve<IUserFieldRepository>();


        [XmlIgnore]
        static readonly IUserFieldItemRepository _userFieldItemRepository = IoCWorker.Resolve<IUserFieldItemRepository>();

        [XmlIgnore]
        static readonly IUserFieldService _userFieldService = IoCWorker.Resolve<IUserFieldService>();

        [XmlIgnore]
        static readonly ITagService _tagService = IoCWorker.Resolve<ITagService>();

        /// <summary>
        /// Products have both a repository and a service, and product categories have a repository.
        /// </summary>
        [XmlIgnore]
        static readonly IProductRepository _productRepository = IoCWorker.Resolve<IProductRepository>();

        [XmlIgnore]
        static readonly IProductService _productService = IoCWorker.Resolve<IProductService>();

        [XmlIgnore]
        static readonly IProductCategoryRepository _productCategoryRepository = IoCWorker.Resolve<IProductCategoryRepository>();
       
        #endregion Requestor

        #region configurations

        /// <summary>
        /// Static, so one cache is shared by all ImportXml instances and persists for the life of
        /// the application domain unless cleared. Dictionary is not thread-safe, so concurrent
        /// imports that write to it need external locking. The default string comparer is
        /// case-sensitive, so "Admin" and "admin" get separate entries.
        /// </summary>
        static Dictionary<string, MembershipUserR> _importUserName2MembershipUserRCache = new Dictionary<string, MembershipUserR>();

        #endregion

        #endregion repository
    }
}
