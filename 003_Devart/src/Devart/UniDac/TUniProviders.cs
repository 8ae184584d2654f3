/*
 * Keeps the providers in a locked list of TUniProviderDesc entries. RegisterProviderDesc adds or
 * updates an entry. RegisterProvider attaches one provider instance to the entry of its name,
 * making the entry if needed. UnRegisterProvider frees that instance but keeps the entry. Lookups
 * go through FindProviderDesc, which holds the list lock for the scan. The registry owns the
 * provider instances and descriptions and frees both in Dispose.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    /// <summary>
    /// The registry of providers: one description per known provider name, filled by
    /// RegisterProviders, and the provider object of each provider unit that has registered.
    /// Names are compared without regard to case, so "Interbase" finds "InterBase".
    /// </summary>
    public partial class TUniProviders
    {
        /// <summary>
        /// Set after the first Dispose, so a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;

        static TUniProviders()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
        }

        public TUniProviders() : base()
        {
        }

        /// <summary>
        /// Frees each entry's provider before the entry itself, under the list lock. It calls
        /// base.Dispose only after the lock is released in finally.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                TList List = LockList();
                try
                {
                    for (int i = 0; i < List.Count; i++)
                    {
                        TUniProviderDesc Desc = List[i] as TUniProviderDesc;
                        if (Desc.FProvider != null)
                            Desc.FProvider.Free();
                        Desc.Free();
                    }
                }
                finally
                {
                    UnlockList();
                }
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Scans in list order and returns the first entry whose full name or short name equals
        /// ProviderName by ordinal comparison that ignores case. The name is not trimmed here, so "
        /// X" does not match "X". The finally block releases the lock on both the found and
        /// not-found returns.
        /// </summary>
        internal TUniProviderDesc FindProviderDesc([In] string ProviderName)
        {
            TList List = LockList();
            try
            {
                for (int i = 0; i < List.Count; i++)
                {
                    TUniProviderDesc Desc = List[i] as TUniProviderDesc;
                    if (string.Equals(Desc.FProviderName, ProviderName, StringComparison.OrdinalIgnoreCase) ||
                      string.Equals(Desc.FProviderShortName, ProviderName, StringComparison.OrdinalIgnoreCase))
                        return Desc;
                }
                return null;
            }
            finally
            {
                UnlockList();
            }
        }

        /// <summary>
        /// The lookup also matches short names, so a ProviderName equal to an existing entry's
        /// short name overwrites that entry instead of adding one. Otherwise a new entry is
        /// appended, and all five fields are then set either way.
        /// </summary>
        public void RegisterProviderDesc([In] string ProviderName, [In] string ProviderShortName, [In] string PackageName, [In] string AssemblyName, [In] string SiblingProduct)
        {
            TUniProviderDesc Desc = FindProviderDesc(ProviderName);
            if (Desc == null)
            {
                Desc = new TUniProviderDesc();
                Add(Desc);
            }
            Desc.FProviderName = ProviderName;
            Desc.FProviderShortName = ProviderShortName;
            Desc.FPackageName = PackageName;
            Desc.FAssemblyName = AssemblyName;
            Desc.FSiblingProduct = SiblingProduct;
        }

        /// <summary>
        /// Creates the provider of ProviderClass and attaches it to the description of its name.
        /// A name without a description gets one of its own.
        /// </summary>
        public void RegisterProvider(TUniProvider.UniProviderClass ProviderClass)
        {
            string Name = ProviderClass.GetProviderName();
            TUniProviderDesc Desc = FindProviderDesc(Name);
            if (Desc == null)
            {
                // The new entry uses the name as its short name and leaves package, assembly and
                // sibling empty. It is then looked up again to get the added object.
                RegisterProviderDesc(Name, Name, "", "", "");
                Desc = FindProviderDesc(Name);
            }
            // The first registered instance is kept; registering the same name again creates no
            // second instance.
            if (Desc.FProvider == null)
                Desc.FProvider = ProviderClass.CreateInstance(null) as TUniProvider;
        }

        public void UnRegisterProvider(TUniProvider.UniProviderClass ProviderClass)
        {
            // An unknown name or an entry without a provider is ignored. The entry stays, so
            // GetProviderDesc still finds it afterwards while GetProvider returns null.
            TUniProviderDesc Desc = FindProviderDesc(ProviderClass.GetProviderName());
            if (Desc != null && Desc.FProvider != null)
            {
                Desc.FProvider.Free();
                Desc.FProvider = null;
            }
        }

        /// <summary>
        /// The registered provider of that name; null when its unit has not registered one.
        /// </summary>
        public TUniProvider GetProvider([In] string ProviderName)
        {
            // Trims first, so " X " finds the entry named "X".
            TUniProviderDesc Desc = FindProviderDesc(Elrevia.Vcl.Units.SysUtils.Trim(ProviderName));
            return Desc != null ? Desc.FProvider : null;
        }

        public TUniProviderDesc GetProviderDesc([In] string ProviderName)
        {
            return FindProviderDesc(Elrevia.Vcl.Units.SysUtils.Trim(ProviderName));
        }
    }

    public partial class TUniProviderDesc
    {
        /// <summary>
        /// Owned by the registry: UnRegisterProvider and Dispose free it.
        /// </summary>
        internal TUniProvider FProvider;
    }
}
