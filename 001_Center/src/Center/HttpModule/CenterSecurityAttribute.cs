using System;

namespace Center.HttpModule
{
    /// <summary>Marks a page for the site's security module; IsAdminHandler keeps it for the administrator.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CenterSecurityAttribute : Attribute
    {
        public bool IsAdminHandler { get; set; }
    }
}
