/*
 * Collects, by reflection when constructed, the readable non-indexed public instance properties of
 * an object whose type kind passes a bit-set filter, keeping one per name compared without case.
 * Lookups by position or name then read that list; Dispose or Free empties it.
 */
namespace raltaLia
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    /// <summary>
    /// The published properties of an object whose type kind is in a given set: the public,
    /// non-indexed instance properties of its class, one per name (the most derived declaration).
    /// A null object has none.
    /// </summary>
    [TUnitName("raltaLia")]
    public class TsiPropInfoList : MarshalByRefObject, IDisposable
    {
        private readonly List<MemberInfo> FList = new List<MemberInfo>();

        public TsiPropInfoList(object AObject, TTypeKinds Filter)
        {
            if (AObject != null)
            {
                foreach (PropertyInfo P in AObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy))
                {
                    // Indexers and write-only properties are skipped, since neither can be read as
                    // a single value.
                    if (P.GetIndexParameters().Length != 0 || !P.CanRead)
                    {
                        continue;
                    }
                    int Kind = (int)TTypeInfoHelper.Kind(P.PropertyType);
                    // Filter is a bit set indexed by type kind: a kind of 3 passes only if bit
                    // value 8 (1 << 3) is set.
                    if (((int)Filter & (1 << Kind)) == 0)
                    {
                        continue;
                    }
                    int Index = IndexOf(P.Name);
                    if (Index < 0)
                    {
                        FList.Add(P);
                    }
                    else if (FList[Index].DeclaringType.IsAssignableFrom(P.DeclaringType))
                    {
                        // A repeated name is replaced only when the new declaring type is the
                        // stored one or derives from it, so the most derived declaration wins.
                        FList[Index] = P;
                    }
                }
            }
        }

        private int IndexOf(string AName)
        {
            for (int I = 0; I < FList.Count; I++)
            {
                if (string.Equals(FList[I].Name, AName, StringComparison.OrdinalIgnoreCase))
                {
                    return I;
                }
            }
            return -1;
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public MemberInfo this[int Index]
        {
            get { return FList[Index]; }
        }

        /// <summary>
        /// The property named AName (case ignored), or null.
        /// </summary>
        public MemberInfo Find(string AName)
        {
            int Index = IndexOf(AName);
            return Index >= 0 ? FList[Index] : null;
        }

        public void Dispose()
        {
            // Afterwards Count is 0 and Find returns null.
            FList.Clear();
        }

        public void Free()
        {
            Dispose();
        }
    }
}
