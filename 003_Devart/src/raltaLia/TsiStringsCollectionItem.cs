/*
 * Defines a collection item that pairs an identifier with a string list that the item itself
 * creates, owns and frees. Assigning Values copies the given strings into the owned list. A nested
 * factory represents the class, and both static constructors lead to the raltaLia unit's class
 * constructor.
 */
namespace raltaLia
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    /// <summary>
    /// One user string: its identifier and its texts, one per language (Values[0] is language 1).
    /// </summary>
    [TUnitName("raltaLia")]
    public partial class TsiStringsCollectionItem : TCollectionItem
    {
        /// <summary>
        /// Declared new, this hides the base class's FID; code holding the item as a
        /// TCollectionItem sees the base member instead.
        /// </summary>
        protected internal new string FID;
        protected internal TStrings FValues;

        public TsiStringsCollectionItem(TCollection Collection) : base(Collection)
        {
            FValues = new TStringList();
        }

        public override void Destroy()
        {
            if (FValues != null)
            {
                // The field is set to null after freeing, so a repeated Destroy skips the Free.
                FValues.Free();
                FValues = null;
            }
            base.Destroy();
        }

        public new string ID
        {
            get { return FID; }
            set { FID = value; }
        }

        public TStrings Values
        {
            get { return FValues; }
            // Copies into the existing list rather than keeping value, so the caller still owns
            // what it passed.
            set { FValues.Assign(value); }
        }

        static TsiStringsCollectionItem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class StringsCollectionItemFactory : TCollectionItem.TCollectionItemFactory
        {
            public static new StringsCollectionItemFactory Instance;

            public StringsCollectionItemFactory()
            {
                FInstanceTypeHandle = typeof(TsiStringsCollectionItem).TypeHandle;
            }

            static StringsCollectionItemFactory()
            {
                Instance = new TsiStringsCollectionItem.StringsCollectionItemFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TsiStringsCollectionItem).TypeHandle);
            }
        }
    }
}
