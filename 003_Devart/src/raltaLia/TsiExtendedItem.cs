namespace raltaLia
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    /// <summary>
    /// One extended translation: the path of a property of the owner or of one of its components
    /// ("Component.Property", "Component.Collection[N].Property" ...), its texts as one value per
    /// language each followed by the language delimiter, and the type kind of the property.
    /// </summary>
    [TUnitName("raltaLia")]
    public partial class TsiExtendedItem : TCollectionItem
    {
        protected internal string FIdentifier;
        protected internal string FValues;
        protected internal TTypeKind FPropertyType;

        public TsiExtendedItem(TCollection Collection) : base(Collection)
        {
        }

        public string Identifier
        {
            get { return FIdentifier; }
            set { FIdentifier = value; }
        }

        public string Values
        {
            get { return FValues; }
            set { FValues = value; }
        }

        public TTypeKind PropertyType
        {
            get { return FPropertyType; }
            set { FPropertyType = value; }
        }

        static TsiExtendedItem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ExtendedItemFactory : TCollectionItem.TCollectionItemFactory
        {
            public static new ExtendedItemFactory Instance;

            public ExtendedItemFactory()
            {
                FInstanceTypeHandle = typeof(TsiExtendedItem).TypeHandle;
            }

            static ExtendedItemFactory()
            {
                Instance = new TsiExtendedItem.ExtendedItemFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TsiExtendedItem).TypeHandle);
            }
        }
    }
}
