/*
 * Keeps the key/value pairs of one in-memory INI section in a sorted TStringList. The list's
 * strings are the keys, and its object slots hold TMemIniValue instances that carry the values.
 * Entries arrive through Add, either as a key and a value or as one "key=value" line split by
 * divideKeyValue, and through Assign from any TStrings. The index-based accessors then read keys,
 * values and joined entries at their sorted positions. Clear and Dispose free the value objects
 * before emptying the list, and the remaining members forward Delphi-style persistence and
 * class-reference calls to TPersistentHelper and TObjectHelper.
 */
#pragma warning disable 626

namespace MemIni
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [TUnitName("MemIni")]
    public partial class TMemIniEntry : MarshalByRefObject, IDisposable, IPersistentObject
    {
        /// <summary>
        /// Sorted key list. Each item's object slot holds the TMemIniValue owned by this entry, so
        /// a key and its value always share one index.
        /// </summary>
        protected internal TStringList FKeys;
        protected internal bool Disposed_;

        internal int GetStringCount()
        {
            var tempResult = FKeys.Count;
            return tempResult;
        }

        internal string getKey(int I)
        {
            var tempResult = FKeys[I];
            return tempResult;
        }

        internal string GetValue(int I)
        {
            // The value sits in the object slot at the same index as the key. The cast gives null
            // if that slot holds anything else, and reading Value then throws.
            var tempResult = (FKeys.get_Objects(I) as TMemIniValue).Value;
            return tempResult;
        }

        internal void SetValue(int I, string S)
        {
            (FKeys.get_Objects(I) as TMemIniValue).Value = S;
        }

        internal string getEntry(int I)
        {
            string tempResult = default(string);
            // Joins key and value with '=', so key "Port" with value "80" gives "Port=80". A value
            // that itself contains '=' is kept as it is.
            tempResult = FKeys[I] + "=" + GetValue(I);
            return tempResult;
        }

        /// <summary>
        /// Разделяет строку на ключ и значение
        /// </summary>
        internal void divideKeyValue([In] string S, ref string Key, ref string Value)
        {
            // AnsiPos is 1-based and returns 0 when there is no '='. For "a=b=c", P is 2, so Key
            // is the first P-1 characters ("a") and Value is everything after the first '='
            // ("b=c"). For "=x", the key is empty.
            int P = SysUtils.AnsiPos("=", S);
            if (P > 0)
            {
                Key = S.Substring(0, P - 1);
                Value = S.Substring(P);
            }
            else
            {
                // A line without '=' becomes a key with an empty value.
                Key = S;
                Value = "";
            }
        }

        public TMemIniEntry()
        {
            TPersistentHelper.Create(this);
            FKeys = new TStringList();
            // Sorting keeps the keys in order so Find can binary-search them, and dupAccept lets
            // the same key appear more than once. Because of this, the indices of existing keys
            // can shift whenever a key is added.
            FKeys.Sorted = true;
            FKeys.Duplicates = TDuplicates.dupAccept;
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (FKeys != null)
                {
                    // Clear frees every value object before the list itself is freed.
                    Clear();
                }

                FKeys.Free();
                // The flag turns any later Dispose call into a no-op.
                Disposed_ = true;
            }
        }

        public int Add([In] string Key, [In] string Value)
        {
            var S = new TMemIniValue();
            S.Value = Value;
            // Returns the sorted position where the key landed, which is not necessarily the end
            // of the list. From here on, the new TMemIniValue belongs to this entry.
            var result = FKeys.AddObject(Key, S);
            return result;
        }

        public int Add([In] string KeyValue)
        {
            int tempResult = default(int);
            string Key = default(string);
            string Value = default(string);
            // Splits the line at its first '=' before storing it, so "a=1" becomes key "a" with
            // value "1".
            divideKeyValue(KeyValue, ref Key, ref Value);
            tempResult = Add(Key, Value);
            return tempResult;
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            if (Source is TStrings)
            {
                int I;
                int Last;
                TStringList List = FKeys;
                // BeginUpdate and EndUpdate batch the list's change notifications for the whole
                // reload. The finally block keeps the update count balanced if an Add throws.
                List.BeginUpdate();
                try
                {
                    List.Clear();
                    for (Last = (Source as TStrings).Count - 1, I = 0; I <= Last; I++)
                    {
                        // Each source line goes through Add(string), so it is parsed into a key
                        // and a value rather than stored whole.
                        Add((Source as TStrings).get_Strings(I));
                    }
                }
                finally
                {
                    List.EndUpdate();
                }
            }
            else
            {
                // Sources that are not string lists go through the generic persistent assignment.
                TPersistentHelper.Assign(this, Source);
            }
        }

        public void Clear()
        {
            int I;
            int Last;
            for (Last = FKeys.Count - 1, I = 0; I <= Last; I++)
            {
                // Value objects are freed one by one because clearing the list only drops its
                // references to them.
                TObjectHelper.Free(FKeys.get_Objects(I));
            }

            FKeys.Clear();
        }

        public void Delete(int I)
        {
            FKeys.Delete(I);
        }

        public bool Find([In] string S, ref int Index)
        {
            // Binary search over the sorted keys. Index receives the matching position, or the
            // position where the key would be inserted when the result is false.
            var result = FKeys.Find(S, ref Index);
            return result;
        }

        [Browsable(false)]
        public int Count
        {
            get
            {
                var tempResult = GetStringCount();
                return tempResult;
            }
        }

        [IndexerName("Keys")]
        [Browsable(false)]
        public string this[int I]
        {
            get
            {
                var tempResult = getKey(I);
                return tempResult;
            }
        }

        // вернуть значение для индекса
        [SpecialName]
        public string get_Values(int I)
        {
            var result = GetValue(I);
            return result;
        }

        // присвоить значение по индексу
        [SpecialName]
        public void set_Values(int I, string S)
        {
            SetValue(I, S);
        }

        // Get entry (KEY=VALUE) for specified position
        [SpecialName]
        public string get_Entries(int I)
        {
            var result = getEntry(I);
            return result;
        }

        [Browsable(false)]
        public TStringList StringList
        {
            get
            {
                // Returns the internal list itself, so edits made through it change this entry
                // directly.
                var result = FKeys;
                return result;
            }
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentObject.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentObject.GetOwner()
        {
            return GetOwner();
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof (ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level members take the factory as Self, in place of a Delphi class reference.
        /// </summary>
        [TMethod(TMethodKind.Static)]
        public static string ClassName(MemIniEntryFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(TMethodKind.Static)]
        public static bool ClassNameIs(MemIniEntryFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(TMethodKind.Static)]
        [return: TAliasType(typeof (ClassReference))]
        public static ClassReference ClassParent(MemIniEntryFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(TMethodKind.Static)]
        public static Type ClassInfo(MemIniEntryFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(TMethodKind.Static)]
        public static bool InheritsFrom(MemIniEntryFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(TMethodKind.Static)]
        public static MemberInfo MethodAddress(MemIniEntryFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMethodKind.Static)]
        public static string MethodName(MemIniEntryFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TMemIniEntry()
        {
            // Forces the MemIni unit's static initialization to run before this type is first
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (MemIni.Units.MemIni).TypeHandle);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MemIniEntryFactory : ClassReference
        {
            public static MemIniEntryFactory Instance;
            public MemIniEntryFactory()
            {
                FInstanceTypeHandle = typeof(TMemIniEntry).TypeHandle;
            }

            static MemIniEntryFactory()
            {
                // Creates the singleton factory, then makes sure TMemIniEntry's own static
                // constructor has run.
                Instance = new TMemIniEntry.MemIniEntryFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(TMemIniEntry).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Uses the public constructor, so the new entry gets its sorted,
                // duplicate-accepting key list.
                var Result = new TMemIniEntry();
                return Result;
            }
        }
    }
}

#pragma warning restore 626
