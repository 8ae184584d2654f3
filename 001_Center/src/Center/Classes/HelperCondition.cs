/*
 * Holds a nested enumeration choosing invariant or current-thread culture conversion.
 */
namespace Center.Classes
{
    public static class HelperCondition
    {
        #region TypeConversion
        public enum TypeConversion
        {
            ToInvariant,
            ToCurrentThreadCulture
        }
        #endregion

    }
}
