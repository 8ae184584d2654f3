/*
 * Gives code outside OraRecordSet a static way to reach its internal unprepare step, and holds the
 * class reference that stands for TOraClassesUtils itself. The reference's static constructor
 * builds the single Instance and then forces TOraClassesUtils' own static constructor to run, so
 * touching the reference also initializes the utility type.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
    [TUnitName("Devart.Odac.OraClasses")]
    public partial class TOraClassesUtils
    {
        #region OraRecordSet breakers
       
        /// <summary>
        /// Exposes the internal unprepare of the record set to callers outside its class.
        /// </summary>
        [TMethod(4u)]
        public static void InternalUnPrepare(ClassUtilsSelf Self, 
            OraRecordSet Obj) 
            { Obj.InternalUnPrepare(); }
        
        #endregion
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class ClassUtilsSelf : Elrevia.Delphi.ClassReference
        {
            public static ClassUtilsSelf Instance;
            public ClassUtilsSelf()
            {
                // The handle recorded is TOraClassesUtils', not the nested reference's, so the
                // reference stands for the utility class.
                FInstanceTypeHandle = typeof(TOraClassesUtils).TypeHandle;
            }
            static ClassUtilsSelf()
            {
                Instance = new ClassUtilsSelf();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraClassesUtils).TypeHandle);
            }
        }
    }
}
