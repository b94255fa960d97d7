using System;
using System.Runtime.Serialization;

namespace BrariTec.Api.Auth {
    // Type ActivationKeyProduct
    /// <summary>(no description provided by wsdl file)</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ActivationKeyProduct", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public enum ActivationKeyProduct {
        
        [EnumMember()]
        AirlineManager = 0,
        
        [EnumMember()]
        Freelance24HPass = 1,
    }
    
    // Type ActivationKeyType
    /// <summary>(no description provided by wsdl file)</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ActivationKeyType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public enum ActivationKeyType {
        
        [EnumMember()]
        BrariTecDirect = 0,
        
        [EnumMember()]
        Telrebex = 1,
        
        [EnumMember()]
        SimMarket = 2,
        
        [EnumMember()]
        SimWare = 3,
    }
    
    // Type ErrorCode
    /// <summary>(no description provided by wsdl file)</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ErrorCode", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public enum ErrorCode {
        
        [EnumMember()]
        EmailAlreadyExists = 0,
        
        [EnumMember()]
        DirectoryDoesNotExist = 1,
        
        [EnumMember()]
        BadCredentials = 2,
        
        [EnumMember()]
        UserDoesNotExist = 3,
        
        [EnumMember()]
        Unknown = 4,
        
        [EnumMember()]
        KeyInvalid = 5,
        
        [EnumMember()]
        UnsupportedOAuth2Service = 6,
        
        [EnumMember()]
        ForbiddenOAuth2Service = 7,
    }
    
    // Type FeedbackItemStatus
    /// <summary>(no description provided by wsdl file)</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "FeedbackItemStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public enum FeedbackItemStatus {
        
        [EnumMember()]
        NotStarted = 0,
        
        [EnumMember()]
        UnderInvestigation = 1,
        
        [EnumMember()]
        UnderInvestigationByHelpers = 2,
        
        [EnumMember()]
        Prototype = 3,
        
        [EnumMember()]
        InDevelopment = 4,
        
        [EnumMember()]
        Released = 5,
        
        [EnumMember()]
        NotPlanned = 6,
    }
}
