using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace mrComponent
{
    /// <summary>
    /// The languages of a project.
    /// </summary>
    [TUnitNameAttribute("mrComponent")]
    public class TmrLangueList : TmrList
    {
        /// <summary>
        /// Returns the first language with this id other than aLangueExclue, or null. The match is
        /// case-sensitive, as GetByNom's default.
        /// </summary>
        public TmrLangue GetById(string aId, [DefaultParameterValue(null)] TmrLangue aLangueExclue)
        {
            TmrLangue Result = null;
            int Index;
            for (Index = 0; Index < Count; Index += 1)
            {
                if (string.CompareOrdinal(((TmrLangue)this[Index]).Id, aId) == 0 && !object.Equals(this[Index], aLangueExclue))
                {
                    Result = (TmrLangue)this[Index];
                    break;
                }
            }
            return Result;
        }
    }
}
