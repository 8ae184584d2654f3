/*
 * Holds template control configuration entries keyed by their ControlFullName. While reading
 * configuration, the base collection calls CreateNewElement for each entry and GetElementKey to
 * index it; the string indexer then finds an entry by that name.
 */
using System.Configuration;

namespace Center.Controls.Configuration
{
    [ConfigurationCollection(typeof(TemplateControlConfigurationElement))]
    public class TemplateControlConfigurationCollection : ConfigurationElementCollection
    {
        public TemplateControlConfigurationCollection()
        {
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new TemplateControlConfigurationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((TemplateControlConfigurationElement)element).ControlFullName;
        }

        /// <summary>
        /// The new modifier hides the base indexer, so callers get the typed element without
        /// casting.
        /// </summary>
        public new TemplateControlConfigurationElement this[string key]
        {
            get
            {
                return (TemplateControlConfigurationElement)BaseGet(key);
            }
        }
    }
}
