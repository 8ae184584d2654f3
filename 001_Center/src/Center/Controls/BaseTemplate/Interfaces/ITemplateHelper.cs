/*
 * Contract for a template helper: string properties read by key and optionally by format, paths to
 * the template and its stylesheet, a cache duration and a CacheUsage mode, typed control search
 * over the page or a given container, and typed data-source lookup by an optional key, with a flag
 * on how that key is treated.
 */
using System.Collections.Generic;

namespace Center.Controls.BaseTemplate.Interfaces
{
    public interface ITemplateHelper
    {
        #region Proprietés
        string this[string prop] { get; set; }
        string this[string prop, string format] { get; }
        string TemplateCssPath { get; set; }
        string TemplatePath { get; set; }
        int CacheDuration { get; set; }
        Enumerations.CacheUsage CacheMode { get; set; }
        #endregion

        #region Methodes
        List<T> SearchControls<T>() where T : class;
        List<T> SearchControls<T>(System.Web.UI.Control container) where T : class;
        T FindControl<T>(string controlID) where T : class;
        T FindControl<T>(string controlID, System.Web.UI.Control container) where T : class;
        T GetDataSource<T>() where T : class;
        T GetDataSource<T>(string dataKey) where T : class;
        T GetDataSource<T>(string dataKey, bool computeCacheKey) where T : class;
        #endregion
    }
}
