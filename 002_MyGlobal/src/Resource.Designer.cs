/// <summary>
///   Une classe de ressource fortement typée pour des requêtes de recherche de chaînes localisées.
/// </summary>
// Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
// à l'aide d'un outil, tel que ResGen ou Visual Studio.
// Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
// avec l'option /str ou régénérez votre projet VS.
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed partial class Resource {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    internal Resource() {
    }
    
    /// <summary>
    ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
    /// </summary>
    internal static global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                resourceMan = new global::System.Resources.ResourceManager("MyGlobal.Resource", typeof(Resource).Assembly);
            }
            return resourceMan;
        }
    }
    
    /// <summary>
    ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
    ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
    /// </summary>
    internal static global::System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }
    
    internal static string APIAccess {
        get {
            return ResourceManager.GetString("APIAccess", resourceCulture);
        }
    }
    
    internal static string Login {
        get {
            return ResourceManager.GetString("Login", resourceCulture);
        }
    }
    
    internal static string LastUserLoginCookieName {
        get {
            return ResourceManager.GetString("LastUserLoginCookieName", resourceCulture);
        }
    }
    
    internal static string LastUserCookieName {
        get {
            return ResourceManager.GetString("LastUserCookieName", resourceCulture);
        }
    }
    
    internal static string RepertoireGestion {
        get {
            return ResourceManager.GetString("RepertoireGestion", resourceCulture);
        }
    }
    
    internal static string Verrou_MsgErr {
        get {
            return ResourceManager.GetString("Verrou_MsgErr", resourceCulture);
        }
    }
    
    internal static string Login_MsgErrAccesCenterDetail {
        get {
            return ResourceManager.GetString("Login_MsgErrAccesCenterDetail", resourceCulture);
        }
    }
    
    internal static string Login_MsgErrAccesCenterEval {
        get {
            return ResourceManager.GetString("Login_MsgErrAccesCenterEval", resourceCulture);
        }
    }
    
    internal static string Login_NbJourRestant {
        get {
            return ResourceManager.GetString("Login_NbJourRestant", resourceCulture);
        }
    }
    
    internal static string AchatUrl {
        get {
            return ResourceManager.GetString("AchatUrl", resourceCulture);
        }
    }
}
