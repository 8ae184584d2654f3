/*
 * Combines any number of values into one hash: it starts at 17 and, for each value in order,
 * multiplies by 23 and adds that value's hash, with null counting as 1.
 */
namespace MyGlobal.Helpers
{
    public static class HashCodeHelper
    {
        // prime numbers
        private static int _Factor1 = 17;
        private static int _Factor2 = 23;

        public static int GetHashCode(params object[] values)
        {
            int hash = _Factor1;
            foreach (var item in values)
            {
                // Example with two nulls: (17*23+1)*23+1 = 9017; large products wrap silently in
                // the default unchecked context.
                hash = hash * _Factor2 + CustomGetHashCode(item);
            }
            return hash;
        }

        private static int CustomGetHashCode(object item)
        {
            if (item == null)
                return 1;
            else
                return item.GetHashCode();
        }
    }
}
