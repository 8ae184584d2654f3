using System.Configuration;

namespace Center.Controls.Configuration
{
    /// <summary>
    /// Section du Web.config qui donne le modèle de chaque contrôle à modèle
    /// </summary>
    public class TemplateControlConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Nom de la section dans le Web.config
        /// </summary>
        public const string NOM = "templateControls";

        [ConfigurationProperty("", IsDefaultCollection = true)]
        public TemplateControlConfigurationCollection Controls
        {
            get { return (TemplateControlConfigurationCollection)this[""]; }
        }
    }
}
