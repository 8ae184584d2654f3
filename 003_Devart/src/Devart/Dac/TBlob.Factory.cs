namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.MemData")]
    public partial class TBlob : TSharedObject
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class BlobFactory : SharedObjectFactory
        {
            public static new BlobFactory Instance;
            public BlobFactory()
            {
                FInstanceTypeHandle = typeof(TBlob).TypeHandle;
                // TBlob derives from TSharedObject, so its parent reference is
                // SharedObjectFactory.Instance.
                FClassParent = SharedObjectFactory.Instance;
            }

            static BlobFactory()
            {
                Instance = new BlobFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBlob).TypeHandle);
            }

            /// <summary>
            /// The declared default for IsUnicode is false. The blob creator takes the bool
            /// parameter; the shared-object creator has none, so this one starts a new slot.
            /// </summary>
            public virtual object CreateInstance([System.Runtime.InteropServices.DefaultParameterValue(false)] bool IsUnicode)
            {
                object result = new TBlob(IsUnicode);
                return result;
            }
        }
    }
}
