// Stand-in for the runtime library's System unit (its marker attributes of the Vcl namespace), which can't be had; written from its callers.
using System;

namespace Elrevia.Vcl
{
    /// <summary>Marks an object parameter, field or result that carries a variant.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class VariantAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that carries an OLE enumeration value.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TOleEnumAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that carries an HRESULT.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HRESULTAttribute : Attribute
    {
    }

    /// <summary>Marks a string that holds a component name.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TComponentNameAttribute : Attribute
    {
    }

    /// <summary>Marks a string that holds a caption.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TCaptionAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds an image index.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TImageIndexAttribute : Attribute
    {
    }

    /// <summary>Marks a string that holds an input method name.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TImeNameAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a dataset aggregate handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class hDSAggregateAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds dataset field attributes.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class DSAttrAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a savepoint id.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class SAVEPOINTAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HWND handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HWNDAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HDC handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HDCAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HINST handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HINSTAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HMODULE handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HMODULEAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HKEY handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HKEYAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HHOOK handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HHOOKAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HRGN handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HRGNAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HBITMAP handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HBITMAPAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HBRUSH handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HBRUSHAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HGDIOBJ handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HGDIOBJAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HICON handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HICONAttribute : Attribute
    {
    }

    /// <summary>Marks an integer that holds a HMENU handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class HMENUAttribute : Attribute
    {
    }

    /// <summary>The method that tells whether a property is stored, and its default.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class StoredPropAttribute : Attribute
    {
        public readonly string StoredMethod;
        public readonly string DefaultValue;

        public StoredPropAttribute(string StoredMethod, string DefaultValue)
        {
            this.StoredMethod = StoredMethod;
            this.DefaultValue = DefaultValue;
        }
    }
}

namespace Elrevia
{
    /// <summary>
    /// Marks an object that carries an OLE variant, for the code under the Elrevia namespaces that
    /// names it without importing Elrevia.Delphi (which has the same marker for the other callers).
    /// It sits in the root namespace so that code importing both Elrevia.Delphi and Elrevia.Vcl
    /// still finds one marker only.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class OleVariantAttribute : Attribute
    {
    }
}
