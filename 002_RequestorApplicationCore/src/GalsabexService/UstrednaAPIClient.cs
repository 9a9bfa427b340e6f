/*
 * Holds the data contracts and a WCF client for a remote service that reports whether an account
 * is a business account, its customer size, and the state and addresses of parcels. Every request
 * carries the account's login and password. Each client method passes its request unchanged to the
 * channel, in a blocking form and a Task-returning form, and returns the service's reply.
 */
namespace Requestor.Application.Core.GalsabexService
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Request of isBusiness: the account's credentials.
    /// </summary>
    [DataContract(Namespace = "http://tempuri.org/")]
    public class IsBusinessRequest
    {
        /// <summary>
        /// A DataMember without a Name is serialized under the member's own name, so these
        /// lower-case names are the wire names and renaming them changes the message.
        /// </summary>
        [DataMember] public string login { get; set; }
        [DataMember] public string password { get; set; }
    }

    /// <summary>
    /// Request of getCustomerSize: the account's credentials.
    /// </summary>
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetCustomerSizeRequest
    {
        [DataMember] public string login { get; set; }
        [DataMember] public string password { get; set; }
    }

    /// <summary>
    /// Request of getParcelDetails: credentials and one parcel number.
    /// </summary>
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetParcelDetailsRequest
    {
        [DataMember] public string login { get; set; }
        [DataMember] public string password { get; set; }
        [DataMember] public string parcelno { get; set; }
    }

    /// <summary>
    /// Request of getParcelAddressDetails: credentials and the parcel numbers.
    /// </summary>
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetParcelAddressDetailsRequest
    {
        [DataMember] public string login { get; set; }
        [DataMember] public string password { get; set; }
        /// <summary>
        /// Unlike getParcelDetails, this request takes several parcel numbers, and the reply is an
        /// array of ParcelAddressDetailVO.
        /// </summary>
        [DataMember] public string[] parcelno { get; set; }
    }

    /// <summary>
    /// State of a parcel.
    /// </summary>
    [DataContract(Namespace = "http://tempuri.org/")]
    public class ParcelDetailVO
    {
        [DataMember] public string LastState { get; set; }
    }

    /// <summary>
    /// Sender and receiver of a parcel.
    /// </summary>
    [DataContract(Namespace = "http://tempuri.org/")]
    public class ParcelAddressDetailVO
    {
        [DataMember] public string Parcelno { get; set; }
        [DataMember] public string Receiver { get; set; }
        [DataMember] public string Sender { get; set; }
        [DataMember] public string SenderDSW { get; set; }
    }

    /// <summary>
    /// WCF client of the courier service (IUstrednaAPI).
    /// </summary>
    public class UstrednaAPIClient : ClientBase<IUstrednaAPI>, IUstrednaAPI
    {
        /// <summary>
        /// The caller supplies the binding and the endpoint. As a ClientBase, the channel opens on
        /// the first call, and the owner should close or abort the instance.
        /// </summary>
        public UstrednaAPIClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public string isBusiness(IsBusinessRequest request)
        {
            // Channel is the ClientBase proxy, so faults and communication errors from the service
            // surface here as exceptions.
            return Channel.isBusiness(request);
        }

        /// <summary>
        /// The Async forms return the service call's Task without awaiting it.
        /// </summary>
        public System.Threading.Tasks.Task<string> isBusinessAsync(IsBusinessRequest request)
        {
            return Channel.isBusinessAsync(request);
        }

        public ParcelAddressDetailVO[] getParcelAddressDetails(GetParcelAddressDetailsRequest request)
        {
            return Channel.getParcelAddressDetails(request);
        }

        public System.Threading.Tasks.Task<ParcelAddressDetailVO[]> getParcelAddressDetailsAsync(GetParcelAddressDetailsRequest request)
        {
            return Channel.getParcelAddressDetailsAsync(request);
        }

        public ParcelDetailVO getParcelDetails(GetParcelDetailsRequest request)
        {
            return Channel.getParcelDetails(request);
        }

        public System.Threading.Tasks.Task<ParcelDetailVO> getParcelDetailsAsync(GetParcelDetailsRequest request)
        {
            return Channel.getParcelDetailsAsync(request);
        }

        /// <summary>
        /// The reply is the string array as the service sends it, and its elements are not
        /// interpreted here.
        /// </summary>
        public string[] getCustomerSize(GetCustomerSizeRequest request)
        {
            return Channel.getCustomerSize(request);
        }

        public System.Threading.Tasks.Task<string[]> getCustomerSizeAsync(GetCustomerSizeRequest request)
        {
            return Channel.getCustomerSizeAsync(request);
        }
    }
}
