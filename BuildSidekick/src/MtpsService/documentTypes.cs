using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ServiceModel;
using System.CodeDom.Compiler;


namespace BuildSidekick.MtpsService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:msdn-com:public-content-syndication")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public enum documentTypes {
    
        /// <remarks/>
        primary,
    
        /// <remarks/>
        common,
    
        /// <remarks/>
        image,
    
        /// <remarks/>
        feature,
    }
}
