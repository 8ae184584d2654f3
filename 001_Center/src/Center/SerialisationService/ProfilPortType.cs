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

    [MessageContractAttribute(WrapperName="test", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class testRequest
    {
    }

    [MessageContractAttribute(WrapperName="testResponse", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class testResponse
    {
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;
    }

    [MessageContractAttribute(WrapperName="IsLog", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class IsLogRequest
    {
    }

    [MessageContractAttribute(WrapperName="IsLogResponse", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class IsLogResponse
    {
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        public bool @return;
    }

    [MessageContractAttribute(WrapperName="ListeProfil", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class ListeProfilRequest
    {
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string licence;
    }

    [MessageContractAttribute(WrapperName="ListeProfilResponse", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class ListeProfilResponse
    {
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;
    }

    [MessageContractAttribute(WrapperName="ActiverProfil", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class ActiverProfilRequest
    {
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string licence;

        [MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string lettre;

        [MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string identifiant;

        [MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string serie;
    }

    [MessageContractAttribute(WrapperName="ActiverProfilResponse", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class ActiverProfilResponse
    {
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;
    }

    [MessageContractAttribute(WrapperName="ActiverIdProfil", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class ActiverIdProfilRequest
    {
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string idProfil;

        [MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string serie;
    }

    [MessageContractAttribute(WrapperName="ActiverIdProfilResponse", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class ActiverIdProfilResponse
    {
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;
    }

    [MessageContractAttribute(WrapperName="DesactiverProfil", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class DesactiverProfilRequest
    {
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string cle;
    }

    [MessageContractAttribute(WrapperName="DesactiverProfilResponse", WrapperNamespace="http://www.profile-service.example/webservice/", IsWrapped=true)]
    public partial class DesactiverProfilResponse
    {
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;
    }

    /// <summary>
    /// Client of the remote licence service; its endpoint is the one of the Web.config whose
    /// contract is SerialisationService.ProfilPortType.
    /// </summary>
    public partial class ProfilPortTypeClient : ClientBase<ProfilPortType>, ProfilPortType
    {
        public testResponse test(testRequest request)
        {
            return Channel.test(request);
        }

        public IsLogResponse IsLog(IsLogRequest request)
        {
            return Channel.IsLog(request);
        }

        public ListeProfilResponse ListeProfil(ListeProfilRequest request)
        {
            return Channel.ListeProfil(request);
        }

        public ActiverProfilResponse ActiverProfil(ActiverProfilRequest request)
        {
            return Channel.ActiverProfil(request);
        }

        public ActiverIdProfilResponse ActiverIdProfil(ActiverIdProfilRequest request)
        {
            return Channel.ActiverIdProfil(request);
        }

        public DesactiverProfilResponse DesactiverProfil(DesactiverProfilRequest request)
        {
            return Channel.DesactiverProfil(request);
        }
    }
}
