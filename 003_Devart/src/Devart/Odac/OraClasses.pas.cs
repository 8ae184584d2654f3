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
    }
}
