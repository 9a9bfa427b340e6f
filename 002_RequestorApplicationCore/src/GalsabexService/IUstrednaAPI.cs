namespace Requestor.Application.Core.GalsabexService
{
    using System.ServiceModel;
    using System.Threading.Tasks;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GalsabexService.IUstrednaAPI")]
    public interface IUstrednaAPI
    {

        // CODEGEN: Generating message contract since the wrapper name (isBusinessRequest) of message isBusinessRequest does not match the default value (isBusiness)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUstrednaAPI/isBusiness", ReplyAction="http://tempuri.org/IUstrednaAPI/isBusinessResponse")]
        string isBusiness(IsBusinessRequest request);

        // CODEGEN: Generating message contract since the wrapper name (isBusinessRequest) of message isBusinessRequest does not match the default value (isBusiness)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUstrednaAPI/isBusiness", ReplyAction="http://tempuri.org/IUstrednaAPI/isBusinessResponse")]
        System.Threading.Tasks.Task<string> isBusinessAsync(IsBusinessRequest request);

        // CODEGEN: Generating message contract since the wrapper name (getParcelAddressDetailsRequest) of message getParcelAddressDetailsRequest does not match the default value (getParcelAddressDetails)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUstrednaAPI/getParcelAddressDetails", ReplyAction="http://tempuri.org/IUstrednaAPI/getParcelAddressDetailsResponse")]
        ParcelAddressDetailVO[] getParcelAddressDetails(GetParcelAddressDetailsRequest request);

        // CODEGEN: Generating message contract since the wrapper name (getParcelAddressDetailsRequest) of message getParcelAddressDetailsRequest does not match the default value (getParcelAddressDetails)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUstrednaAPI/getParcelAddressDetails", ReplyAction="http://tempuri.org/IUstrednaAPI/getParcelAddressDetailsResponse")]
        System.Threading.Tasks.Task<ParcelAddressDetailVO[]> getParcelAddressDetailsAsync(GetParcelAddressDetailsRequest request);

        // CODEGEN: Generating message contract since the wrapper name (getParcelDetailsRequest) of message getParcelDetailsRequest does not match the default value (getParcelDetails)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUstrednaAPI/getParcelDetails", ReplyAction="http://tempuri.org/IUstrednaAPI/getParcelDetailsResponse")]
        ParcelDetailVO getParcelDetails(GetParcelDetailsRequest request);

        // CODEGEN: Generating message contract since the wrapper name (getParcelDetailsRequest) of message getParcelDetailsRequest does not match the default value (getParcelDetails)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUstrednaAPI/getParcelDetails", ReplyAction="http://tempuri.org/IUstrednaAPI/getParcelDetailsResponse")]
        System.Threading.Tasks.Task<ParcelDetailVO> getParcelDetailsAsync(GetParcelDetailsRequest request);

        // CODEGEN: Generating message contract since the wrapper name (getCustomerSizeRequest) of message getCustomerSizeRequest does not match the default value (getCustomerSize)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUstrednaAPI/getCustomerSize", ReplyAction="http://tempuri.org/IUstrednaAPI/getCustomerSizeResponse")]
        string[] getCustomerSize(GetCustomerSizeRequest request);

        // CODEGEN: Generating message contract since the wrapper name (getCustomerSizeRequest) of message getCustomerSizeRequest does not match the default value (getCustomerSize)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUstrednaAPI/getCustomerSize", ReplyAction="http://tempuri.org/IUstrednaAPI/getCustomerSizeResponse")]
        System.Threading.Tasks.Task<string[]> getCustomerSizeAsync(GetCustomerSizeRequest request);
    }
}
