using System;

namespace Center.Classes.MyReportDotNet
{
    /// <summary>
    /// Le nom sous lequel un objet du site se désigne (journal, balise d'un tableau)
    /// </summary>
    internal sealed class NameHolder
    {
        internal readonly String Name;

        internal NameHolder(String name)
        {
            Name = name;
        }
    }
}
