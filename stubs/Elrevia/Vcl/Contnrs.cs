// Stand-in for the runtime library's Contnrs unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>A TList that, when it owns its objects, frees each one that leaves it.</summary>
    [TUnitName("Elrevia.Vcl.Contnrs")]
    public class TObjectList : TList
    {
        internal bool FOwnsObjects;

        public TObjectList()
        {
            FOwnsObjects = true;
        }

        public TObjectList(bool AOwnsObjects)
        {
            FOwnsObjects = AOwnsObjects;
        }

        public bool OwnsObjects
        {
            get { return FOwnsObjects; }
            set { FOwnsObjects = value; }
        }

        internal override void Deleted(object Item)
        {
            if (FOwnsObjects)
            {
                TObjectHelper.Free(Item);
            }
        }

        static TObjectList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Contnrs).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class ObjectListFactory : TList.ListFactory
        {
            public static new ObjectListFactory Instance;

            public ObjectListFactory()
            {
                FInstanceTypeHandle = typeof(TObjectList).TypeHandle;
                FClassParent = TList.ListFactory.Instance;
            }

            static ObjectListFactory()
            {
                Instance = new ObjectListFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TObjectList).TypeHandle);
            }

            public override object CreateInstance()
            {
                return new TObjectList();
            }

            public virtual object CreateInstance(bool AOwnsObjects)
            {
                return new TObjectList(AOwnsObjects);
            }
        }
    }

    /// <summary>A last-in, first-out list of object references.</summary>
    [TUnitName("Elrevia.Vcl.Contnrs")]
    public class TStack : IDisposable
    {
        internal TList FList;

        public TStack()
        {
            FList = new TList();
        }

        public virtual void Dispose()
        {
            FList.Free();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public int Count()
        {
            return FList.Count;
        }

        public bool AtLeast(int ACount)
        {
            return FList.Count >= ACount;
        }

        public object Push(object AItem)
        {
            FList.Add(AItem);
            return AItem;
        }

        public object Pop()
        {
            object Result = Peek();
            FList.Delete(FList.Count - 1);
            return Result;
        }

        public object Peek()
        {
            return FList.Last();
        }

        static TStack()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Contnrs).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TStackFactory : ClassReference
        {
            public static TStackFactory Instance;

            public TStackFactory()
            {
                FInstanceTypeHandle = typeof(TStack).TypeHandle;
            }

            static TStackFactory()
            {
                Instance = new TStackFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TStack).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new TStack();
            }
        }
    }
}

namespace Elrevia.Vcl.Units
{
    using System.Runtime.CompilerServices;

    /// <summary>The Contnrs unit: the object list and stack classes, nothing of its own to start.</summary>
    public sealed class Contnrs
    {
        static Contnrs()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
