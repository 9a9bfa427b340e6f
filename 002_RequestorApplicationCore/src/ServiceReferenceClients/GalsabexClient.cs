/*
 * Looks up one parcel number on an external parcel service over WCF and returns the parcel detail
 * together with its address details in a GalsabexClientResult. The endpoint URL and the login
 * credentials are read from ExternalServicesConfig.loadedConfig on each call, so that
 * configuration must be loaded before this runs.
 */
using Requestor.Application.Core.Config;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Core.ServiceReferenceClients
{
    public static class GalsabexClient
    {   
        public static GalsabexClientResult GetParcelInformation(string number)
        {
            // A new client with a default BasicHttpBinding is created on every call, so a changed
            // Url in the loaded config takes effect on the next lookup.
            GalsabexService.UstrednaAPIClient apiClient = new GalsabexService.UstrednaAPIClient(new System.ServiceModel.BasicHttpBinding(), 
                new System.ServiceModel.EndpointAddress(ExternalServicesConfig.loadedConfig.Galsabex.Url));

            GalsabexService.ParcelDetailVO parcel = apiClient.getParcelDetails(new GalsabexService.GetParcelDetailsRequest()
            {
                login = ExternalServicesConfig.loadedConfig.Galsabex.UserName,
                password=ExternalServicesConfig.loadedConfig.Galsabex.Password,
                parcelno = number
            });

            // The address request takes an array of parcel numbers; here it always gets a
            // one-element array, and the returned sequence is copied into a List.
            List<GalsabexService.ParcelAddressDetailVO> parcelAddress = apiClient.getParcelAddressDetails(new GalsabexService.GetParcelAddressDetailsRequest()
            {
                login = ExternalServicesConfig.loadedConfig.Galsabex.UserName,
                password = ExternalServicesConfig.loadedConfig.Galsabex.Password,
                parcelno = new string[] { number}
            }).ToList();

            return new GalsabexClientResult()
            {
                AddressDetails = parcelAddress,
                ParcelDetails = parcel
            };
        }
        
    }
    /// <summary>
    /// A plain holder for the two service responses; neither property is checked or filled with a
    /// default here.
    /// </summary>
    public class GalsabexClientResult
    {
        public List<GalsabexService.ParcelAddressDetailVO> AddressDetails { get; set; }
        public GalsabexService.ParcelDetailVO ParcelDetails { get; set; }
    }
}
