using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mrMoteurDimension
{
    /// <summary>
    /// A list of record lists: the records of a report split by the values of its breaks, one
    /// list per result table. It does not own its lists.
    /// </summary>
    [TUnitName("mrMoteurDimension")]
    public class TmrEnregistrementListList : TList
    {
        public new TmrEnregistrementList this[int Index]
        {
            get
            {
                return (TmrEnregistrementList)base[Index];
            }
        }

        static TmrEnregistrementListList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrMoteurDimension).TypeHandle);
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new class EnregistrementListListFactory : TList.ListFactory
        {
            public static new EnregistrementListListFactory Instance;

            static EnregistrementListListFactory()
            {
                Instance = new EnregistrementListListFactory();
            }

            public EnregistrementListListFactory()
            {
                FInstanceTypeHandle = typeof(TmrEnregistrementListList).TypeHandle;
                FClassParent = TList.ListFactory.Instance;
            }
        }
    }
}
