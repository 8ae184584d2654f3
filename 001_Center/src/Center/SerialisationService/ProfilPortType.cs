using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace Center.SerialisationService
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://www.profile-service.example/webservice/", ConfigurationName="SerialisationService.ProfilPortType")]
    public interface ProfilPortType
    {

        [XmlSerializerFormatAttribute(SupportFaults=true, Use=OperationFormatUse.Encoded, Style=OperationFormatStyle.Rpc)]
        [OperationContractAttribute(Action="http://www.profile-service.example/webservice/wsdl.php/test", ReplyAction="*")]
        testResponse test(testRequest request);
        
        [XmlSerializerFormatAttribute(SupportFaults=true, Use=OperationFormatUse.Encoded, Style=OperationFormatStyle.Rpc)]
        [OperationContractAttribute(Action="http://www.profile-service.example/webservice/wsdl.php/IsLog", ReplyAction="*")]
        IsLogResponse IsLog(IsLogRequest request);

        [XmlSerializerFormatAttribute(SupportFaults=true, Use=OperationFormatUse.Encoded, Style=OperationFormatStyle.Rpc)]
        [OperationContractAttribute(Action="http://www.profile-service.example/webservice/wsdl.php/ListeProfil", ReplyAction="*")]
        ListeProfilResponse ListeProfil(ListeProfilRequest request);
        
        [XmlSerializerFormatAttribute(SupportFaults=true, Use=OperationFormatUse.Encoded, Style=OperationFormatStyle.Rpc)]
        [OperationContractAttribute(Action="http://www.profile-service.example/webservice/wsdl.php/ActiverProfil", ReplyAction="*")]
        ActiverProfilResponse ActiverProfil(ActiverProfilRequest request);
        
        [XmlSerializerFormatAttribute(SupportFaults=true, Use=OperationFormatUse.Encoded, Style=OperationFormatStyle.Rpc)]
        [OperationContractAttribute(Action="http://www.profile-service.example/webservice/wsdl.php/ActiverIdProfil", ReplyAction="*")]
        ActiverIdProfilResponse ActiverIdProfil(ActiverIdProfilRequest request);
        
        [XmlSerializerFormatAttribute(SupportFaults=true, Use=OperationFormatUse.Encoded, Style=OperationFormatStyle.Rpc)]
        [OperationContractAttribute(Action="http://www.profile-service.example/webservice/wsdl.php/DesactiverProfil", ReplyAction="*")]
        DesactiverProfilResponse DesactiverProfil(DesactiverProfilRequest request);
    }
}
