using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ServiceModel;
using System.CodeDom.Compiler;


namespace BuildSidekick.MtpsService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:msdn-com:public-content-syndication", ConfigurationName="MtpsService.ContentServicePortType")]
    public interface ContentServicePortType {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="urn:msdn-com:public-content-syndication/GetNavigationPaths", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(requestedDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(primary[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(image[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(common[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(feature[]))]
        [System.ServiceModel.FaultContractAttribute(typeof(mtpsFaultDetailType), Action="urn:msdn-com:public-content-syndication/GetNavigationPaths", Name="mtpsFaultDetail")]
        GetNavigationPathsResponse1 GetNavigationPaths(GetNavigationPathsRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="urn:msdn-com:public-content-syndication/GetContent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(requestedDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(primary[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(image[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(common[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(feature[]))]
        [System.ServiceModel.FaultContractAttribute(typeof(mtpsFaultDetailType), Action="urn:msdn-com:public-content-syndication/GetContent", Name="mtpsFaultDetail")]
        GetContentResponse1 GetContent(GetContentRequest1 request);
    }
}
