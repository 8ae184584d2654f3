namespace Center.Controls.BaseTemplate
{
    using Center.Controls.BaseTemplate.Interfaces;
    using Center.Controls.Configuration;
    using Center.Controls.Enumerations;
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.UI;

    /// <summary>
    /// Contrôle dessiné par un modèle : un contrôle utilisateur (.ascx) chargé à l'Init, dont le
    /// chemin est celui que la section des modèles du Web.config donne pour le nom complet du type
    /// du contrôle. La classe dérivée trouve les contrôles du modèle par FindControl/SearchControls
    /// et leur attache sa logique à chaque chargement (ImplementLogicControls).
    /// </summary>
    public abstract class TemplatedControlBase : Control, ITemplateHelper
    {
        private string templatePath;

        /// <summary>
        /// Modèle chargé (null sans chemin de modèle)
        /// </summary>
        public Control Template { get; private set; }

        /// <summary>
        /// Si vrai, le contrôle est lié aux données après ImplementLogicControls
        /// </summary>
        public bool PerformDataBinding { get; set; } = true;

        public string this[string prop]
        {
            get { return ViewState[prop] as string; }
            set { ViewState[prop] = value; }
        }

        public string this[string prop, string format]
        {
            get { return string.Format(format, this[prop]); }
        }

        public string TemplateCssPath { get; set; }

        /// <summary>
        /// Chemin du modèle : celui donné, sinon celui de la section des modèles pour ce type
        /// </summary>
        public string TemplatePath
        {
            get
            {
                if (templatePath == null)
                {
                    TemplateControlConfigurationSection section = WebConfigurationManager.GetSection(TemplateControlConfigurationSection.NOM) as TemplateControlConfigurationSection;
                    TemplateControlConfigurationElement element = section == null ? null : section.Controls[GetType().FullName];
                    templatePath = element == null ? null : element.TemplatePath;
                }

                return templatePath;
            }
            set { templatePath = value; }
        }

        public int CacheDuration { get; set; }

        public CacheUsage CacheMode { get; set; }

        /// <summary>
        /// Attache la logique aux contrôles du modèle ; appelée à chaque chargement
        /// </summary>
        protected abstract void ImplementLogicControls();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (!string.IsNullOrEmpty(TemplatePath))
            {
                Template = Page.LoadControl(TemplatePath);
                Controls.Add(Template);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ImplementLogicControls();
            if (PerformDataBinding)
            {
                DataBind();
            }
        }

        public List<T> SearchControls<T>() where T : class
        {
            return SearchControls<T>(this);
        }

        /// <summary>
        /// Tous les contrôles de type T sous le conteneur, à toute profondeur
        /// </summary>
        public List<T> SearchControls<T>(Control container) where T : class
        {
            List<T> controls = new List<T>();
            foreach (Control control in container.Controls)
            {
                if (control is T)
                {
                    controls.Add(control as T);
                }

                controls.AddRange(SearchControls<T>(control));
            }

            return controls;
        }

        public T FindControl<T>(string controlID) where T : class
        {
            return FindControl<T>(controlID, Template);
        }

        public T FindControl<T>(string controlID, Control container) where T : class
        {
            return container.FindControl(controlID) as T;
        }

        public T GetDataSource<T>() where T : class
        {
            return GetDataSource<T>(string.Empty);
        }

        public T GetDataSource<T>(string dataKey) where T : class
        {
            return GetDataSource<T>(dataKey, true);
        }

        /// <summary>
        /// Données gardées dans le cache de l'application sous la clé, propre au type du contrôle
        /// si demandé ; sans mode de cache, rien n'est gardé
        /// </summary>
        public T GetDataSource<T>(string dataKey, bool computeCacheKey) where T : class
        {
            if (CacheUsage.None == CacheMode)
            {
                return null;
            }

            return HttpRuntime.Cache[computeCacheKey ? GetType().FullName + dataKey : dataKey] as T;
        }
    }
}
