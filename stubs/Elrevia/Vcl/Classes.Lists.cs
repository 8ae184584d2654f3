// Stand-in for the runtime library's Classes unit (lists and collections), which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>A list of object references with the list operations of the translated code.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TList : IDisposable
    {
        internal object[] FList = new object[0];
        internal int FCount;

        public TList()
        {
        }

        public virtual void Dispose()
        {
            Clear();
        }

        public global::System.Collections.IEnumerator GetEnumerator()
        {
            for (int i = 0; i < FCount; i++) yield return FList[i];
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public static string ClassName(ListFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>Raises EListError with Msg formatted with Data.</summary>
        public static void Error(ListFactory Self, string Msg, int Data)
        {
            throw new EListError(Units.SysUtils.Format(Msg, new object[] { Data }));
        }

        internal static void Error(string Msg, int Data)
        {
            throw new EListError(Units.SysUtils.Format(Msg, new object[] { Data }));
        }

        /// <summary>Called when an item leaves the list by Delete, Remove or Clear.</summary>
        internal virtual void Deleted(object Item)
        {
        }

        public int Count
        {
            get { return FCount; }
            set { SetCount(value); }
        }

        public int Capacity
        {
            get { return FList.Length; }
            set { SetCapacity(value); }
        }

        protected internal virtual void SetCapacity(int NewCapacity)
        {
            if (NewCapacity < FCount)
            {
                Error("Capacity %d is below the count", NewCapacity);
            }
            if (NewCapacity != FList.Length)
            {
                Array.Resize(ref FList, NewCapacity);
            }
        }

        protected internal virtual void SetCount(int NewCount)
        {
            if (NewCount < 0)
            {
                Error("Negative count %d", NewCount);
            }
            if (NewCount > FList.Length)
            {
                SetCapacity(NewCount);
            }
            if (NewCount > FCount)
            {
                Array.Clear(FList, FCount, NewCount - FCount);
            }
            else
            {
                for (int I = FCount - 1; I >= NewCount; I--)
                {
                    Delete(I);
                }
            }
            FCount = NewCount;
        }

        protected internal virtual void Grow()
        {
            int Delta = FList.Length > 64 ? FList.Length / 4 : (FList.Length > 8 ? 16 : 4);
            SetCapacity(FList.Length + Delta);
        }

        private void CheckIndex(int Index)
        {
            if (Index < 0 || Index >= FCount)
            {
                Error("Index %d is outside the list", Index);
            }
        }

        protected internal object Get(int Index)
        {
            CheckIndex(Index);
            return FList[Index];
        }

        protected internal void Put(int Index, object Item)
        {
            CheckIndex(Index);
            if (!object.ReferenceEquals(Item, FList[Index]))
            {
                object Temp = FList[Index];
                FList[Index] = Item;
                if (Temp != null)
                {
                    Deleted(Temp);
                }
            }
        }

        public object get_Items(int Index)
        {
            return Get(Index);
        }

        public void set_Items(int Index, object Item)
        {
            Put(Index, Item);
        }

        public object this[int Index]
        {
            get { return Get(Index); }
            set { Put(Index, value); }
        }

        public int Add(object Item)
        {
            int Result = FCount;
            if (Result == FList.Length)
            {
                Grow();
            }
            FList[Result] = Item;
            FCount++;
            return Result;
        }

        public void Insert(int Index, object Item)
        {
            if (Index < 0 || Index > FCount)
            {
                Error("Index %d is outside the list", Index);
            }
            if (FCount == FList.Length)
            {
                Grow();
            }
            if (Index < FCount)
            {
                Array.Copy(FList, Index, FList, Index + 1, FCount - Index);
            }
            FList[Index] = Item;
            FCount++;
        }

        public virtual void Clear()
        {
            SetCount(0);
            SetCapacity(0);
        }

        public void Delete(int Index)
        {
            CheckIndex(Index);
            object Temp = FList[Index];
            FCount--;
            if (Index < FCount)
            {
                Array.Copy(FList, Index + 1, FList, Index, FCount - Index);
            }
            FList[FCount] = null;
            if (Temp != null)
            {
                Deleted(Temp);
            }
        }

        public int IndexOf(object Item)
        {
            for (int I = 0; I < FCount; I++)
            {
                if (object.ReferenceEquals(FList[I], Item) || (Item != null && Item.GetType().IsValueType && Item.Equals(FList[I])))
                {
                    return I;
                }
            }
            return -1;
        }

        /// <summary>Deletes the first occurrence of Item; returns its former index or -1.</summary>
        public int Remove(object Item)
        {
            int Result = IndexOf(Item);
            if (Result >= 0)
            {
                Delete(Result);
            }
            return Result;
        }

        /// <summary>Takes Item out of the list without the deletion handling; returns it or null.</summary>
        public object Extract(object Item)
        {
            int I = IndexOf(Item);
            if (I < 0)
            {
                return null;
            }
            object Result = FList[I];
            FCount--;
            if (I < FCount)
            {
                Array.Copy(FList, I + 1, FList, I, FCount - I);
            }
            FList[FCount] = null;
            return Result;
        }

        public object First()
        {
            return Get(0);
        }

        public object Last()
        {
            return Get(FCount - 1);
        }

        public void Exchange(int Index1, int Index2)
        {
            CheckIndex(Index1);
            CheckIndex(Index2);
            object Item = FList[Index1];
            FList[Index1] = FList[Index2];
            FList[Index2] = Item;
        }

        public void Move(int CurIndex, int NewIndex)
        {
            if (CurIndex != NewIndex)
            {
                CheckIndex(NewIndex);
                object Item = Get(CurIndex);
                FList[CurIndex] = null;
                FCount--;
                if (CurIndex < FCount)
                {
                    Array.Copy(FList, CurIndex + 1, FList, CurIndex, FCount - CurIndex);
                }
                Insert(NewIndex, Item);
            }
        }

        public TList Expand()
        {
            if (FCount == FList.Length)
            {
                Grow();
            }
            return this;
        }

        /// <summary>Removes the null entries.</summary>
        public void Pack()
        {
            for (int I = FCount - 1; I >= 0; I--)
            {
                if (FList[I] == null)
                {
                    Delete(I);
                }
            }
        }

        /// <summary>Quicksort with the middle item as pivot, as the collections of this program sort.</summary>
        internal static void QuickSort(object[] SortList, int L, int R, TListSortCompare SCompare)
        {
            int I;
            do
            {
                I = L;
                int J = R;
                object P = SortList[(L + R) >> 1];
                do
                {
                    while (SCompare(SortList[I], P) < 0)
                    {
                        I++;
                    }
                    while (SCompare(SortList[J], P) > 0)
                    {
                        J--;
                    }
                    if (I <= J)
                    {
                        object T = SortList[I];
                        SortList[I] = SortList[J];
                        SortList[J] = T;
                        I++;
                        J--;
                    }
                } while (I <= J);
                if (L < J)
                {
                    QuickSort(SortList, L, J, SCompare);
                }
                L = I;
            } while (I < R);
        }

        public void Sort(TListSortCompare Compare)
        {
            if (FCount > 1)
            {
                QuickSort(FList, 0, FCount - 1, Compare);
            }
        }

        static TList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class ListFactory : ClassReference
        {
            public static ListFactory Instance;

            public ListFactory()
            {
                FInstanceTypeHandle = typeof(TList).TypeHandle;
            }

            static ListFactory()
            {
                Instance = new ListFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TList).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new TList();
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TListFactory : ListFactory
        {
            public static new TListFactory Instance;

            public TListFactory()
            {
                FInstanceTypeHandle = typeof(TList).TypeHandle;
            }

            static TListFactory()
            {
                Instance = new TListFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TList).TypeHandle);
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class ListClassRef : ListFactory
        {
            public static new ListClassRef Instance;

            public ListClassRef()
            {
                FInstanceTypeHandle = typeof(TList).TypeHandle;
            }

            static ListClassRef()
            {
                Instance = new ListClassRef();
                RuntimeHelpers.RunClassConstructor(typeof(TList).TypeHandle);
            }
        }
    }

    /// <summary>A TList behind a lock: LockList enters it, UnlockList leaves it.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TThreadList : IDisposable
    {
        internal TList FList;
        internal readonly object FLock = new object();
        internal TDuplicates FDuplicates;

        public TThreadList()
        {
            FList = new TList();
            FDuplicates = TDuplicates.dupIgnore;
        }

        public virtual void Dispose()
        {
            LockList();
            try
            {
                FList.Free();
            }
            finally
            {
                UnlockList();
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>Adds Item; Duplicates decides what happens when it is already there.</summary>
        public void Add(object Item)
        {
            LockList();
            try
            {
                if (FDuplicates == TDuplicates.dupAccept || FList.IndexOf(Item) == -1)
                {
                    FList.Add(Item);
                }
                else if (FDuplicates == TDuplicates.dupError)
                {
                    throw new EListError(string.Format("{0} is already in the list", Item));
                }
            }
            finally
            {
                UnlockList();
            }
        }

        public void Clear()
        {
            LockList();
            try
            {
                FList.Clear();
            }
            finally
            {
                UnlockList();
            }
        }

        public void Remove(object Item)
        {
            LockList();
            try
            {
                FList.Remove(Item);
            }
            finally
            {
                UnlockList();
            }
        }

        public TList LockList()
        {
            Monitor.Enter(FLock);
            return FList;
        }

        public void UnlockList()
        {
            Monitor.Exit(FLock);
        }

        public TDuplicates Duplicates
        {
            get { return FDuplicates; }
            set { FDuplicates = value; }
        }

        static TThreadList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class ThreadListFactory : ClassReference
        {
            public static ThreadListFactory Instance;

            public ThreadListFactory()
            {
                FInstanceTypeHandle = typeof(TThreadList).TypeHandle;
            }

            static ThreadListFactory()
            {
                Instance = new ThreadListFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TThreadList).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new TThreadList();
            }
        }
    }

    /// <summary>The operations of an interface list, which the list classes implement.</summary>
    public interface IInterfaceList
    {
        object Get(int Index);
        int GetCapacity();
        int GetCount();
        void Put(int Index, object Item);
        void SetCapacity(int NewCapacity);
        void SetCount(int NewCount);
        void Clear();
        void Delete(int Index);
        void Exchange(int Index1, int Index2);
        object First();
        int IndexOf(object Item);
        int Add(object Item);
        void Insert(int Index, object Item);
        object Last();
        int Remove(object Item);
        void Lock();
        void Unlock();
    }

    /// <summary>A list of interface references behind a lock.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TInterfaceList : IInterfaceList, IDisposable
    {
        internal TThreadList FList;

        public TInterfaceList()
        {
            FList = new TThreadList();
        }

        public virtual void Dispose()
        {
            Clear();
            FList.Free();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public void Clear()
        {
            TList L = FList.LockList();
            try
            {
                L.Clear();
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public void Delete(int Index)
        {
            TList L = FList.LockList();
            try
            {
                L.Delete(Index);
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public void Exchange(int Index1, int Index2)
        {
            TList L = FList.LockList();
            try
            {
                L.Exchange(Index1, Index2);
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public object First()
        {
            return Get(0);
        }

        public object Last()
        {
            TList L = FList.LockList();
            try
            {
                return L.Last();
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public object Get(int Index)
        {
            TList L = FList.LockList();
            try
            {
                return L.Get(Index);
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public int GetCapacity()
        {
            TList L = FList.LockList();
            try
            {
                return L.Capacity;
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public int GetCount()
        {
            TList L = FList.LockList();
            try
            {
                return L.Count;
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public void Put(int Index, object Item)
        {
            TList L = FList.LockList();
            try
            {
                L.Put(Index, Item);
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public void SetCapacity(int NewCapacity)
        {
            TList L = FList.LockList();
            try
            {
                L.Capacity = NewCapacity;
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public void SetCount(int NewCount)
        {
            TList L = FList.LockList();
            try
            {
                L.Count = NewCount;
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public int IndexOf(object Item)
        {
            TList L = FList.LockList();
            try
            {
                return L.IndexOf(Item);
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public int Add(object Item)
        {
            TList L = FList.LockList();
            try
            {
                return L.Add(Item);
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public void Insert(int Index, object Item)
        {
            TList L = FList.LockList();
            try
            {
                L.Insert(Index, Item);
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public int Remove(object Item)
        {
            TList L = FList.LockList();
            try
            {
                return L.Remove(Item);
            }
            finally
            {
                FList.UnlockList();
            }
        }

        public void Lock()
        {
            FList.LockList();
        }

        public void Unlock()
        {
            FList.UnlockList();
        }

        public int Count
        {
            get { return GetCount(); }
        }

        static TInterfaceList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }
    }

    /// <summary>An item of a TCollection. It belongs to the collection given at creation.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TCollectionItem : MarshalByRefObject, IPersistentObject, IDisposable
    {
        internal TCollection FCollection;
        internal int FID;
        protected internal bool Disposed_;
        private bool FDestroyed;

        public TCollectionItem(TCollection Collection)
        {
            SetCollection(Collection);
        }

        /// <summary>Leaves the collection. Subclasses free their own parts and then call this.</summary>
        public virtual void Destroy()
        {
            if (!FDestroyed)
            {
                FDestroyed = true;
                SetCollection(null);
            }
        }

        public virtual void Dispose()
        {
            Destroy();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>Tells the collection that this item (or, with AllItems, every item) changed.</summary>
        protected internal void Changed(bool AllItems)
        {
            if (FCollection != null && FCollection.FUpdateCount == 0)
            {
                FCollection.Update(AllItems ? null : this);
            }
        }

        protected internal virtual void SetCollection(TCollection Value)
        {
            if (FCollection != Value)
            {
                if (FCollection != null)
                {
                    FCollection.RemoveItem(this);
                }
                if (Value != null)
                {
                    Value.InsertItem(this);
                }
            }
        }

        public TCollection Collection
        {
            get { return FCollection; }
            set { SetCollection(value); }
        }

        public int ID
        {
            get { return FID; }
        }

        protected internal virtual int GetIndex()
        {
            return FCollection != null ? FCollection.FItems.IndexOf(this) : -1;
        }

        /// <summary>Moves the item to Value within its collection.</summary>
        protected internal virtual void SetIndex(int Value)
        {
            int CurIndex = GetIndex();
            if (CurIndex >= 0 && CurIndex != Value)
            {
                FCollection.FItems.Move(CurIndex, Value);
                Changed(true);
            }
        }

        public int Index
        {
            get { return GetIndex(); }
            set { SetIndex(value); }
        }

        /// <summary>The class name; subclasses give a more useful text.</summary>
        protected internal virtual string GetDisplayName()
        {
            return GetType().Name;
        }

        protected internal virtual void SetDisplayName(string Value)
        {
            Changed(false);
        }

        public string DisplayName
        {
            get { return GetDisplayName(); }
            set { SetDisplayName(value); }
        }

        public virtual string GetNamePath()
        {
            if (FCollection != null)
            {
                return string.Format("{0}[{1}]", FCollection.GetNamePath(), GetIndex());
            }
            return GetType().Name;
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentObject.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
        }

        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return FCollection;
        }

        MarshalByRefObject IPersistentObject.GetOwner()
        {
            return this.GetOwner();
        }

        static TCollectionItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class CollectionItemClass : ClassReference
        {
            public static CollectionItemClass Instance;

            public CollectionItemClass()
            {
                FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle;
            }

            static CollectionItemClass()
            {
                Instance = new CollectionItemClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCollectionItem).TypeHandle);
            }

            /// <summary>Creates an item of this class inside Collection.</summary>
            public virtual object CreateInstance(TCollection Collection)
            {
                return Activator.CreateInstance(InstanceType(), new object[] { Collection });
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCollectionItemFactory : CollectionItemClass
        {
            public static new TCollectionItemFactory Instance;

            public TCollectionItemFactory()
            {
                FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle;
            }

            static TCollectionItemFactory()
            {
                Instance = new TCollectionItemFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCollectionItem).TypeHandle);
            }
        }
    }

    /// <summary>An ordered set of items of one item class.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TCollection : MarshalByRefObject, IPersistentObject, IDisposable
    {
        internal TCollectionItem.CollectionItemClass FItemClass;
        internal TList FItems;
        internal int FUpdateCount;
        internal int FNextID;
        protected internal bool Disposed_;
        private bool FDestroyed;

        public TCollection(TCollectionItem.CollectionItemClass ItemClass)
        {
            FItemClass = ItemClass;
            FItems = new TList();
        }

        /// <summary>Frees every item, then the list.</summary>
        public virtual void Dispose()
        {
            if (!FDestroyed)
            {
                FDestroyed = true;
                FUpdateCount = 1;
                if (FItems != null)
                {
                    Clear();
                }
                FItems = null;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public TCollectionItem.CollectionItemClass ItemClass
        {
            get { return FItemClass; }
        }

        public int Count
        {
            get { return FItems.Count; }
        }

        public int Capacity
        {
            get { return FItems.Capacity; }
            set { FItems.Capacity = value; }
        }

        protected internal int UpdateCount
        {
            get { return FUpdateCount; }
        }

        /// <summary>The owner given by GetOwner.</summary>
        public MarshalByRefObject Owner()
        {
            return GetOwner();
        }

        /// <summary>Creates an item of the item class at the end of the collection.</summary>
        public TCollectionItem Add()
        {
            return (TCollectionItem)FItemClass.CreateInstance(this);
        }

        /// <summary>Creates an item and moves it to Index.</summary>
        public TCollectionItem Insert(int Index)
        {
            TCollectionItem Result = Add();
            Result.Index = Index;
            return Result;
        }

        protected internal virtual void Added(TCollectionItem Item)
        {
        }

        protected internal virtual void Deleting(TCollectionItem Item)
        {
        }

        public void BeginUpdate()
        {
            FUpdateCount++;
        }

        public void EndUpdate()
        {
            FUpdateCount--;
            Changed();
        }

        protected internal void Changed()
        {
            if (FUpdateCount == 0)
            {
                Update(null);
            }
        }

        /// <summary>Frees every item; one change notification follows.</summary>
        public void Clear()
        {
            if (FItems.Count > 0)
            {
                BeginUpdate();
                try
                {
                    while (FItems.Count > 0)
                    {
                        TCollectionItem Item = (TCollectionItem)FItems.Last();
                        TObjectHelper.Free(Item);
                        // An item whose Destroy did not leave the collection is taken out here.
                        if (FItems.Count > 0 && object.ReferenceEquals(FItems.Last(), Item))
                        {
                            FItems.Delete(FItems.Count - 1);
                            Item.FCollection = null;
                        }
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        public void Delete(int Index)
        {
            Notify(GetItem(Index), TCollectionNotification.cnDeleting);
            TObjectHelper.Free(GetItem(Index));
        }

        public TCollectionItem FindItemID(int ID)
        {
            for (int I = 0; I < FItems.Count; I++)
            {
                TCollectionItem Item = (TCollectionItem)FItems.Get(I);
                if (Item.FID == ID)
                {
                    return Item;
                }
            }
            return null;
        }

        protected internal TCollectionItem GetItem(int Index)
        {
            return (TCollectionItem)FItems.Get(Index);
        }

        protected internal void SetItem(int Index, TCollectionItem Value)
        {
            GetItem(Index).Assign(Value);
        }

        public TCollectionItem get_Items(int Index)
        {
            return GetItem(Index);
        }

        public void set_Items(int Index, TCollectionItem Value)
        {
            SetItem(Index, Value);
        }

        public TCollectionItem this[int Index]
        {
            get { return GetItem(Index); }
            set { SetItem(Index, value); }
        }

        internal void InsertItem(TCollectionItem Item)
        {
            // This stub adds an item of any class, unlike the library's TCollection, which raises
            // an error when Item is not of the collection's item class.
            FItems.Add(Item);
            Item.FCollection = this;
            Item.FID = FNextID;
            FNextID++;
            SetItemName(Item);
            Notify(Item, TCollectionNotification.cnAdded);
            Changed();
        }

        internal void RemoveItem(TCollectionItem Item)
        {
            Notify(Item, TCollectionNotification.cnExtracting);
            if (FItems.Count > 0 && object.ReferenceEquals(Item, FItems.Last()))
            {
                FItems.Delete(FItems.Count - 1);
            }
            else
            {
                FItems.Remove(Item);
            }
            Item.FCollection = null;
            Changed();
        }

        protected internal virtual void SetItemName(TCollectionItem Item)
        {
        }

        /// <summary>Told of each item that is added, extracted or about to be deleted.</summary>
        protected internal virtual void Notify(TCollectionItem Item, TCollectionNotification Action)
        {
            switch (Action)
            {
                case TCollectionNotification.cnAdded:
                    Added(Item);
                    break;
                case TCollectionNotification.cnDeleting:
                    Deleting(Item);
                    break;
            }
        }

        /// <summary>Called after a change of Item, or of the whole collection when Item is null.</summary>
        protected internal virtual void Update(TCollectionItem Item)
        {
        }

        protected internal virtual int GetAttrCount()
        {
            return 0;
        }

        protected internal virtual string GetAttr(int Index)
        {
            return "";
        }

        protected internal virtual string GetItemAttr(int Index, int ItemIndex)
        {
            return GetItem(ItemIndex).DisplayName;
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        /// <summary>Another collection is copied item by item; anything else goes the usual way.</summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            TCollection S = Source as TCollection;
            if (S != null)
            {
                BeginUpdate();
                try
                {
                    Clear();
                    for (int I = 0; I < S.Count; I++)
                    {
                        Add().Assign(S.GetItem(I));
                    }
                }
                finally
                {
                    EndUpdate();
                }
                return;
            }
            TPersistentHelper.Assign(this, Source);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentObject.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
        }

        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return null;
        }

        MarshalByRefObject IPersistentObject.GetOwner()
        {
            return this.GetOwner();
        }

        static TCollection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class CollectionClass : ClassReference
        {
            public static CollectionClass Instance;

            public CollectionClass()
            {
                FInstanceTypeHandle = typeof(TCollection).TypeHandle;
            }

            static CollectionClass()
            {
                Instance = new CollectionClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCollection).TypeHandle);
            }

            public virtual object CreateInstance(TCollectionItem.CollectionItemClass ItemClass)
            {
                return new TCollection(ItemClass);
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCollectionFactory : CollectionClass
        {
            public static new TCollectionFactory Instance;

            public TCollectionFactory()
            {
                FInstanceTypeHandle = typeof(TCollection).TypeHandle;
            }

            static TCollectionFactory()
            {
                Instance = new TCollectionFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCollection).TypeHandle);
            }

            public virtual object CreateInstance(TCollectionItem.TCollectionItemFactory ItemClass)
            {
                return CreateInstance((TCollectionItem.CollectionItemClass)ItemClass);
            }
        }
    }

    /// <summary>A collection whose owner is given at creation.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TOwnedCollection : TCollection
    {
        internal MarshalByRefObject FOwner;

        public TOwnedCollection(MarshalByRefObject AOwner, TCollectionItem.CollectionItemClass ItemClass) : base(ItemClass)
        {
            FOwner = AOwner;
        }

        protected internal override MarshalByRefObject GetOwner()
        {
            return FOwner;
        }

        static TOwnedCollection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class OwnedCollectionClass : TCollection.CollectionClass
        {
            public static new OwnedCollectionClass Instance;

            public OwnedCollectionClass()
            {
                FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle;
                FClassParent = TCollection.CollectionClass.Instance;
            }

            static OwnedCollectionClass()
            {
                Instance = new OwnedCollectionClass();
                RuntimeHelpers.RunClassConstructor(typeof(TOwnedCollection).TypeHandle);
            }

            public virtual object CreateInstance(MarshalByRefObject AOwner, TCollectionItem.CollectionItemClass ItemClass)
            {
                return Activator.CreateInstance(InstanceType(), new object[] { AOwner, ItemClass });
            }

            /// <summary>For collection classes whose constructor takes only the owner.</summary>
            public virtual object CreateInstance(MarshalByRefObject AOwner)
            {
                return Activator.CreateInstance(InstanceType(), new object[] { AOwner });
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class OwnedCollectionBase : OwnedCollectionClass
        {
            public static new OwnedCollectionBase Instance;

            public OwnedCollectionBase()
            {
                FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle;
                FClassParent = TCollection.CollectionClass.Instance;
            }

            static OwnedCollectionBase()
            {
                Instance = new OwnedCollectionBase();
                RuntimeHelpers.RunClassConstructor(typeof(TOwnedCollection).TypeHandle);
            }
        }
    }
}
