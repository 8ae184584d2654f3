using System.Configuration;

namespace Center.Controls.Configuration
{
    /// <summary>
    /// Modèle d'un contrôle : le nom complet de son type et le chemin du contrôle utilisateur
    /// (.ascx) qui le dessine
    /// </summary>
    public class TemplateControlConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("controlFullName", IsKey = true, IsRequired = true)]
        public string ControlFullName
        {
            get { return (string)this["controlFullName"]; }
        }

        [ConfigurationProperty("templatePath", IsRequired = true)]
        public string TemplatePath
        {
            get { return (string)this["templatePath"]; }
        }
    }
}
