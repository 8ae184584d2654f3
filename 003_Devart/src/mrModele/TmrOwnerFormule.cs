/*
 * Declares an abstract owner type that derives from TmrOwnerFiltre and adds no members of its own,
 * together with a nested factory that is chained under OwnerFilterFactory. Touching the factory
 * runs this class's static constructor, and that constructor first runs the mrModele unit's class
 * constructor. Each constructor overload passes its arguments unchanged to the base. Each
 * CreateInstance overload hands the same argument list to Activator.CreateInstance for this type.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using mrComponent;
using mrOwnerFiltre;

namespace mrModele
{
    [TUnitName("mrModele")]
    public abstract partial class TmrOwnerFormule : TmrOwnerFiltre
    {
        #region Utility
        [ComVisible(false), CLSCompliant(false)]
        public partial class TmrOwnerFormuleFactory : OwnerFilterFactory
        {
            /// <summary>
            /// Single shared factory object. It is assigned in the static constructor before the
            /// class constructor of TmrOwnerFormule is forced to run.
            /// </summary>
            public static TmrOwnerFormuleFactory sharedInstance;
            public TmrOwnerFormuleFactory()
            {
                FInstanceTypeHandle = typeof(TmrOwnerFormule).TypeHandle;
                // FClassParent links this factory to the parent type's factory, so the chain of
                // factories follows the class hierarchy.
                FClassParent = OwnerFilterFactory.Instance;
            }

            /// <summary>
            /// sharedInstance is created before TmrOwnerFormule's class constructor is forced, so
            /// the factory already exists while that class initializes.
            /// </summary>
            static TmrOwnerFormuleFactory()
            {
                sharedInstance = new TmrOwnerFormuleFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrOwnerFormule).TypeHandle);
            }

            public override object CreateInstance(Component aOwner)
            {
                object result = Activator.CreateInstance(typeof(TmrOwnerFormule), aOwner);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrList aList)
            {
                object result = Activator.CreateInstance(typeof(TmrOwnerFormule), aOwner, aList);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
            {
                object result = Activator.CreateInstance(typeof(TmrOwnerFormule), aOwner, aList, aNom);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object result = Activator.CreateInstance(typeof(TmrOwnerFormule), aOwner, aList, aNom, aTraductionListCommaText);
                return result;
            }

            public override object CreateInstance()
            {
                object result = Activator.CreateInstance(typeof(TmrOwnerFormule));
                return result;
            }
        }
        #endregion

        #region Constructors
        static TmrOwnerFormule()
        {
            // Forces the mrModele unit's class constructor to run before this type's members are
            // first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
        }

        public TmrOwnerFormule(Component aOwner)
            : base(aOwner)
        {
        }

        public TmrOwnerFormule(Component aOwner, TmrList aList)
            : base(aOwner, aList)
        {
        }

        public TmrOwnerFormule(Component aOwner, TmrList aList, string aNom)
            : base(aOwner, aList, aNom)
        {
        }

        public TmrOwnerFormule(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            : base(aOwner, aList, aNom, aTraductionListCommaText)
        {
        }

        public TmrOwnerFormule()
        {
        }
        #endregion
    }
}
