// Stand-in for the runtime library's Classes unit, which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>What happens to a component that another one is told about.</summary>
    public enum TOperation : byte
    {
        opInsert = 0,
        opRemove = 1
    }

    /// <summary>
    /// State bits of a component. Callers test them as plain ints (1 loading, 2 reading,
    /// 16 designing), so each member carries the bit of its position.
    /// </summary>
    [Flags]
    public enum TComponentState
    {
        csLoading = 1 << 0,
        csReading = 1 << 1,
        csWriting = 1 << 2,
        csDestroying = 1 << 3,
        csDesigning = 1 << 4,
        csAncestor = 1 << 5,
        csUpdating = 1 << 6,
        csFixups = 1 << 7,
        csFreeNotification = 1 << 8,
        csInline = 1 << 9,
        csDesignInstance = 1 << 10
    }

    /// <summary>The same state bits under the name some components give their state property.</summary>
    [Flags]
    public enum ComponentState
    {
        csLoading = TComponentState.csLoading,
        csReading = TComponentState.csReading,
        csWriting = TComponentState.csWriting,
        csDestroying = TComponentState.csDestroying,
        csDesigning = TComponentState.csDesigning,
        csAncestor = TComponentState.csAncestor,
        csUpdating = TComponentState.csUpdating,
        csFixups = TComponentState.csFixups,
        csFreeNotification = TComponentState.csFreeNotification,
        csInline = TComponentState.csInline,
        csDesignInstance = TComponentState.csDesignInstance
    }

    /// <summary>
    /// The elements of TComponentState under another name. Callers combine them with
    /// TComponentHelper.get_ComponentState, so they are TComponentState values.
    /// </summary>
    public static class TComponentStateEnum
    {
        public const TComponentState csLoading = TComponentState.csLoading;
        public const TComponentState csReading = TComponentState.csReading;
        public const TComponentState csWriting = TComponentState.csWriting;
        public const TComponentState csDestroying = TComponentState.csDestroying;
        public const TComponentState csDesigning = TComponentState.csDesigning;
        public const TComponentState csAncestor = TComponentState.csAncestor;
        public const TComponentState csUpdating = TComponentState.csUpdating;
        public const TComponentState csFixups = TComponentState.csFixups;
        public const TComponentState csFreeNotification = TComponentState.csFreeNotification;
        public const TComponentState csInline = TComponentState.csInline;
        public const TComponentState csDesignInstance = TComponentState.csDesignInstance;
    }

    [Flags]
    public enum TComponentStyle
    {
        csInheritable = 1 << 0,
        csCheckPropAvail = 1 << 1,
        csSubComponent = 1 << 2,
        csTransient = 1 << 3
    }

    public enum TSeekOrigin
    {
        soBeginning = 0,
        soCurrent = 1,
        soEnd = 2
    }

    /// <summary>Keyboard and mouse state; callers compare it with single members, so it is a flag set.</summary>
    [Flags]
    public enum TShiftState
    {
        ssShift = 1 << 0,
        ssAlt = 1 << 1,
        ssCtrl = 1 << 2,
        ssLeft = 1 << 3,
        ssRight = 1 << 4,
        ssMiddle = 1 << 5,
        ssDouble = 1 << 6
    }

    public enum TDuplicates : byte
    {
        dupIgnore = 0,
        dupAccept = 1,
        dupError = 2
    }

    public enum TCollectionNotification : byte
    {
        cnAdded = 0,
        cnExtracting = 1,
        cnDeleting = 2
    }

    public enum TAlignment : byte
    {
        taLeftJustify = 0,
        taRightJustify = 1,
        taCenter = 2
    }

    /// <summary>A help context number; callers cast ints to it.</summary>
    public enum THelpContext : int
    {
    }

    /// <summary>A key with its shift bits; callers compare it with default(TShortCut).</summary>
    public enum TShortCut : int
    {
    }

    public delegate void TNotifyEvent(object Sender);
    public delegate void TGetChildProc(Component Child);
    public delegate int TListSortCompare(object Item1, object Item2);
    public delegate int TStringListSortCompare(TStringList List, int Index1, int Index2);
    public delegate void TReaderProc(TReader Reader);
    public delegate void TWriterProc(TWriter Writer);
    public delegate void TStreamProc(TStream Stream);
    public delegate void TThreadMethod();
    public delegate void TWndMethod(ref TMessage Message);

    /// <summary>
    /// The component virtuals that the helper calls back. Classes implement them explicitly and
    /// forward to their own virtual methods.
    /// </summary>
    public interface IComponentHost
    {
        void SetName(string NewName);
        void GetChildren(TGetChildProc Proc, Component Root);
        Component GetChildOwner();
        Component GetChildParent();
        void Loaded();
        void Notification(Component AComponent, TOperation Operation);
        void PaletteCreated();
        void ReadState(TReader Reader);
        void WriteState(TWriter Writer);
        void SetChildOrder(Component Child, int Order);
        void Updating();
        void Updated();
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
    }

    /// <summary>The persistent-object virtuals that TPersistentHelper and the filers call back.</summary>
    public interface IPersistentObject
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }

    /// <summary>Another name for the persistent-object virtuals, used by a few classes.</summary>
    public interface IPersistent
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }

    /// <summary>The designer of a root object. There is no designer at run time.</summary>
    public interface IDesignerNotify
    {
    }

    /// <summary>Objects that can write themselves to a stream.</summary>
    public interface IStreamPersist
    {
        void SaveToStream(TStream Stream);
    }

    /// <summary>Walks the components owned by a component.</summary>
    public class TComponentEnumerator
    {
        internal int FIndex;
        internal Component FComponent;

        public TComponentEnumerator(Component AComponent)
        {
            FIndex = -1;
            FComponent = AComponent;
        }

        public Component GetCurrent()
        {
            return TComponentHelper.get_Components(FComponent, FIndex);
        }

        public bool MoveNext()
        {
            bool Result = FIndex < TComponentHelper.get_ComponentCount(FComponent) - 1;
            if (Result)
            {
                FIndex++;
            }
            return Result;
        }

        public Component Current
        {
            get { return GetCurrent(); }
        }
    }

    /// <summary>The site of a component: its name and design state seen through ISite.</summary>
    public class TComponentSite : ISite
    {
        internal Component FComponent;

        public TComponentSite(Component AComponent)
        {
            FComponent = AComponent;
        }

        public IComponent Component
        {
            get { return FComponent; }
        }

        public IContainer Container
        {
            get { return null; }
        }

        public bool DesignMode
        {
            get { return (TComponentHelper.get_ComponentState(FComponent) & TComponentState.csDesigning) != 0; }
        }

        public string Name
        {
            get { return TComponentHelper.get_Name(FComponent); }
            set { TComponentHelper.SetName(FComponent, value); }
        }

        public object GetService(Type serviceType)
        {
            return null;
        }
    }

    /// <summary>
    /// Component behaviour for classes that derive from System.ComponentModel.Component.
    /// Owner, owned components, name, state, tag and free notifications are kept here, keyed
    /// by the component, because the component itself has no fields for them.
    /// </summary>
    public static class TComponentHelper
    {
        internal sealed class TComponentData
        {
            internal Component Owner;
            internal List<Component> Components;
            internal string Name = "";
            internal TComponentState State;
            internal TComponentStyle Style = TComponentStyle.csInheritable;
            internal object Tag;
            internal List<Component> FreeNotifies;
            internal bool Destroyed;
            internal bool Created;
        }

        private static readonly ConditionalWeakTable<Component, TComponentData> FData = new ConditionalWeakTable<Component, TComponentData>();

        internal static TComponentData Data(Component c)
        {
            return FData.GetValue(c, delegate (Component k) { return new TComponentData(); });
        }

        private static IComponentHost Host(Component c)
        {
            return c as IComponentHost;
        }

        /// <summary>
        /// Constructor part: the component is inserted into its owner and its destruction is
        /// tied to the Disposed event of Component.
        /// </summary>
        public static void Create(Component c, Component AOwner)
        {
            TComponentData d = Data(c);
            // A class and its base may both run this part; the second run changes nothing.
            if (d.Created)
            {
                if (AOwner != null && d.Owner == null)
                {
                    InsertComponent(AOwner, c);
                }
                return;
            }
            d.Created = true;
            d.Style = TComponentStyle.csInheritable;
            c.Disposed += delegate (object Sender, EventArgs Args) { HandleDisposed(c, Sender, Args); };
            if (AOwner != null)
            {
                InsertComponent(AOwner, c);
            }
        }

        public static Component get_Owner(Component c)
        {
            return c == null ? null : Data(c).Owner;
        }

        public static MarshalByRefObject GetOwner(Component c)
        {
            return get_Owner(c);
        }

        public static TComponentState get_ComponentState(Component c)
        {
            return Data(c).State;
        }

        public static TComponentStyle get_FComponentStyle(Component c)
        {
            return Data(c).Style;
        }

        public static void set_FComponentStyle(Component c, TComponentStyle Value)
        {
            Data(c).Style = Value;
        }

        public static int get_ComponentCount(Component c)
        {
            List<Component> l = Data(c).Components;
            return l == null ? 0 : l.Count;
        }

        public static Component get_Components(Component c, int Index)
        {
            List<Component> l = Data(c).Components;
            if (l == null || Index < 0 || Index >= l.Count)
            {
                throw new EListError(string.Format("No component at index {0}", Index));
            }
            return l[Index];
        }

        public static string get_Name(Component c)
        {
            return Data(c).Name;
        }

        public static string GetName(Component c)
        {
            return Data(c).Name;
        }

        /// <summary>The name is not written by the property streaming; the writer stores it itself.</summary>
        public static bool stored_Name(Component c)
        {
            return false;
        }

        /// <summary>
        /// Renames the component. The owner (or the component itself when it has none) checks
        /// the new name first.
        /// </summary>
        public static void SetName(Component c, string NewName)
        {
            TComponentData d = Data(c);
            // Unlike the real unit's SetName, which first rejects a non-empty name that is not a
            // valid identifier, this stub accepts any string as a new name.
            if ((d.Name ?? "") != (NewName ?? ""))
            {
                if (d.Owner != null)
                {
                    CallValidateRename(d.Owner, c, d.Name, NewName);
                }
                else
                {
                    CallValidateRename(c, null, d.Name, NewName);
                }
                ChangeName(c, NewName);
            }
        }

        public static void ChangeName(Component c, string NewName)
        {
            Data(c).Name = NewName ?? "";
        }

        public static void ChangeComponentName(Component Instance, string NewName)
        {
            ChangeName(Instance, NewName);
        }

        /// <summary>First owned component with this name, compared without case; null when none.</summary>
        public static Component FindComponent(Component c, string AName)
        {
            if (string.IsNullOrEmpty(AName))
            {
                return null;
            }
            List<Component> l = Data(c).Components;
            if (l != null)
            {
                for (int i = 0; i < l.Count; i++)
                {
                    if (string.Compare(Data(l[i]).Name, AName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return l[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Makes c the owner of AComponent. The component is checked by both sides, added, and
        /// the owner is then notified of the insertion.
        /// </summary>
        public static void InsertComponent(Component c, Component AComponent)
        {
            IComponentHost child = Host(AComponent);
            if (child != null)
            {
                child.ValidateContainer(c);
            }
            else
            {
                ValidateContainer(AComponent, c);
            }
            CallValidateRename(c, AComponent, "", Data(AComponent).Name);
            TComponentData d = Data(c);
            if (d.Components == null)
            {
                d.Components = new List<Component>();
            }
            d.Components.Add(AComponent);
            Data(AComponent).Owner = c;
            if ((d.State & TComponentState.csDesigning) != 0)
            {
                SetDesigning(AComponent, true, true);
            }
            CallNotification(c, AComponent, TOperation.opInsert);
        }

        /// <summary>The owner is told first, then AComponent leaves its list and has no owner.</summary>
        public static void RemoveComponent(Component c, Component AComponent)
        {
            CallNotification(c, AComponent, TOperation.opRemove);
            CallValidateRename(c, AComponent, Data(AComponent).Name, "");
            Remove(c, AComponent);
        }

        private static void Remove(Component c, Component AComponent)
        {
            TComponentData d = Data(c);
            if (d.Components != null)
            {
                d.Components.Remove(AComponent);
                if (d.Components.Count == 0)
                {
                    d.Components = null;
                }
            }
            Data(AComponent).Owner = null;
        }

        /// <summary>
        /// Asks to be told when AComponent is freed. The link goes both ways, so whichever of
        /// the two is freed first notifies the other.
        /// </summary>
        public static void FreeNotification(Component c, Component AComponent)
        {
            if (AComponent == null)
            {
                return;
            }
            TComponentData d = Data(c);
            if (d.Owner == null || Data(AComponent).Owner != d.Owner)
            {
                if (d.FreeNotifies == null)
                {
                    d.FreeNotifies = new List<Component>();
                }
                if (!d.FreeNotifies.Contains(AComponent))
                {
                    d.FreeNotifies.Add(AComponent);
                    FreeNotification(AComponent, c);
                }
            }
            d.State |= TComponentState.csFreeNotification;
        }

        public static void RemoveFreeNotification(Component c, Component AComponent)
        {
            if (AComponent == null)
            {
                return;
            }
            RemoveNotification(c, AComponent);
            RemoveNotification(AComponent, c);
        }

        private static void RemoveNotification(Component c, Component AComponent)
        {
            TComponentData d = Data(c);
            if (d.FreeNotifies != null)
            {
                d.FreeNotifies.Remove(AComponent);
                if (d.FreeNotifies.Count == 0)
                {
                    d.FreeNotifies = null;
                    d.State &= ~TComponentState.csFreeNotification;
                }
            }
        }

        /// <summary>
        /// Default reaction to a notification: a removed component leaves the free-notification
        /// list, and every owned component is told in turn.
        /// </summary>
        public static void Notification(Component c, Component AComponent, TOperation Operation)
        {
            if (Operation == TOperation.opRemove && AComponent != null)
            {
                RemoveFreeNotification(c, AComponent);
            }
            List<Component> l = Data(c).Components;
            if (l != null)
            {
                Component[] children = l.ToArray();
                for (int i = 0; i < children.Length; i++)
                {
                    CallNotification(children[i], AComponent, Operation);
                }
            }
        }

        private static void CallNotification(Component c, Component AComponent, TOperation Operation)
        {
            IComponentHost h = Host(c);
            if (h != null)
            {
                h.Notification(AComponent, Operation);
            }
            else
            {
                Notification(c, AComponent, Operation);
            }
        }

        private static void CallValidateRename(Component c, Component AComponent, string CurName, string NewName)
        {
            IComponentHost h = Host(c);
            if (h != null)
            {
                h.ValidateRename(AComponent, CurName, NewName);
            }
            else
            {
                ValidateRename(c, AComponent, CurName, NewName);
            }
        }

        /// <summary>Two components of one owner may not share a non-empty name.</summary>
        public static void ValidateRename(Component c, Component AComponent, string CurName, string NewName)
        {
            if (AComponent != null && (Data(AComponent).State & TComponentState.csInline) != 0)
            {
                return;
            }
            if (string.Compare(CurName ?? "", NewName ?? "", StringComparison.OrdinalIgnoreCase) != 0
                && AComponent != null && Data(AComponent).Owner == c)
            {
                Component other = FindComponent(c, NewName);
                if (other != null && other != AComponent)
                {
                    // The real unit raises EComponentError for a duplicate name. This stub throws
                    // a plain System.Exception, so a handler that catches only the component error
                    // type will not see it.
                    throw new Exception(string.Format("{0} already names a component", NewName));
                }
            }
        }

        public static void ValidateContainer(Component c, Component AComponent)
        {
            IComponentHost h = Host(AComponent);
            if (h != null)
            {
                h.ValidateInsert(c);
            }
        }

        public static void ValidateInsert(Component c, Component AComponent)
        {
        }

        public static void Loaded(Component c)
        {
            Data(c).State &= ~TComponentState.csLoading;
        }

        public static void ReadState(Component c, TReader Reader)
        {
            Reader.ReadData(c);
        }

        public static void WriteState(Component c, TWriter Writer)
        {
            Writer.WriteData(c);
        }

        public static void Updating(Component c)
        {
            Data(c).State |= TComponentState.csUpdating;
        }

        public static void Updated(Component c)
        {
            Data(c).State &= ~TComponentState.csUpdating;
        }

        public static void SetDesigning(Component c, bool Value, bool SetChildren = true)
        {
            TComponentData d = Data(c);
            if (Value)
            {
                d.State |= TComponentState.csDesigning;
            }
            else
            {
                d.State &= ~TComponentState.csDesigning;
            }
            if (SetChildren && d.Components != null)
            {
                foreach (Component child in d.Components.ToArray())
                {
                    SetDesigning(child, Value, true);
                }
            }
        }

        public static void SetAncestor(Component c, bool Value)
        {
            TComponentData d = Data(c);
            if (Value)
            {
                d.State |= TComponentState.csAncestor;
            }
            else
            {
                d.State &= ~TComponentState.csAncestor;
            }
            if (d.Components != null)
            {
                foreach (Component child in d.Components.ToArray())
                {
                    SetAncestor(child, Value);
                }
            }
        }

        public static void SetInline(Component c, bool Value)
        {
            SetStateBit(c, TComponentState.csInline, Value);
        }

        public static void SetDesignInstance(Component c, bool Value)
        {
            SetStateBit(c, TComponentState.csDesignInstance, Value);
        }

        private static void SetStateBit(Component c, TComponentState Bit, bool Value)
        {
            TComponentData d = Data(c);
            if (Value)
            {
                d.State |= Bit;
            }
            else
            {
                d.State &= ~Bit;
            }
        }

        public static void SetSubComponent(Component c, bool IsSubComponent)
        {
            TComponentData d = Data(c);
            if (IsSubComponent)
            {
                d.Style |= TComponentStyle.csSubComponent;
            }
            else
            {
                d.Style &= ~TComponentStyle.csSubComponent;
            }
        }

        public static object GetTag(Component c)
        {
            return Data(c).Tag;
        }

        public static void SetTag(Component c, object Value)
        {
            Data(c).Tag = Value;
        }

        /// <summary>A plain component has no children to stream.</summary>
        public static void GetChildren(Component c, TGetChildProc Proc, Component Root)
        {
        }

        public static Component GetChildOwner(Component c)
        {
            return null;
        }

        public static Component GetChildParent(Component c)
        {
            return c;
        }

        public static Component GetParentComponent(Component c)
        {
            return null;
        }

        public static bool HasParent(Component c)
        {
            return false;
        }

        public static void SetParentComponent(Component c, Component Value)
        {
        }

        /// <summary>Calls the component's own SetParentComponent, which controls override.</summary>
        public static void SetComponentParent(Component Instance, Component Parent)
        {
            System.Reflection.MethodInfo m = Instance.GetType().GetMethod("SetParentComponent", new Type[] { typeof(Component) });
            if (m != null)
            {
                m.Invoke(Instance, new object[] { Parent });
            }
            else
            {
                SetParentComponent(Instance, Parent);
            }
        }

        public static void SetChildOrder(Component c, Component Child, int Order)
        {
        }

        public static void PaletteCreated(Component c)
        {
        }

        public static void DefineProperties(Component c, TFiler Filer)
        {
        }

        public static string GetNamePath(Component c)
        {
            return Data(c).Name;
        }

        public static TComponentEnumerator GetEnumerator(Component c)
        {
            return new TComponentEnumerator(c);
        }

        public static TComponentSite GetSiteObject(Component c)
        {
            return new TComponentSite(c);
        }

        /// <summary>An action runs on the component when it accepts it as its target.</summary>
        public static bool ExecuteAction(Component c, TBasicAction Action)
        {
            if (Action != null && Action.HandlesTarget(c))
            {
                Action.ExecuteTarget(c);
                return true;
            }
            return false;
        }

        public static bool UpdateAction(Component c, TBasicAction Action)
        {
            if (Action != null && Action.HandlesTarget(c))
            {
                Action.UpdateTarget(c);
                return true;
            }
            return false;
        }

        public static bool IsImplementorOf(Component c, object I)
        {
            return I != null && object.ReferenceEquals(I, c);
        }

        /// <summary>
        /// A component that implements the interface is watched on insertion and released on
        /// removal. Returns whether I is implemented by a component.
        /// </summary>
        public static bool ReferenceInterface(Component c, object I, TOperation Operation)
        {
            Component other = I as Component;
            if (other == null)
            {
                return false;
            }
            if (Operation == TOperation.opInsert)
            {
                FreeNotification(other, c);
            }
            else
            {
                RemoveFreeNotification(other, c);
            }
            return true;
        }

        /// <summary>COM registration belongs to installers, not to the running program.</summary>
        public static void UpdateRegistry(ClassReference Self, bool Register, string ClassID, string ProgID)
        {
        }

        /// <summary>Marks c and every owned component as being destroyed.</summary>
        public static void Destroying(Component c)
        {
            TComponentData d = Data(c);
            if ((d.State & TComponentState.csDestroying) == 0)
            {
                d.State |= TComponentState.csDestroying;
                if (d.Components != null)
                {
                    foreach (Component child in d.Components.ToArray())
                    {
                        Destroying(child);
                    }
                }
            }
        }

        /// <summary>Frees the owned components, last first.</summary>
        public static void DestroyComponents(Component c)
        {
            TComponentData d = Data(c);
            while (d.Components != null && d.Components.Count > 0)
            {
                Component child = d.Components[d.Components.Count - 1];
                Remove(c, child);
                TObjectHelper.Free(child);
            }
        }

        /// <summary>
        /// Runs when the component is disposed: it is marked as destroying, every component
        /// linked by FreeNotification is told, the owned components are freed, and it leaves
        /// its owner.
        /// </summary>
        public static void HandleDisposed(Component c, object Sender, EventArgs Args)
        {
            TComponentData d = Data(c);
            if (d.Destroyed)
            {
                return;
            }
            d.Destroyed = true;
            Destroying(c);
            if (d.FreeNotifies != null)
            {
                foreach (Component other in d.FreeNotifies.ToArray())
                {
                    RemoveNotification(other, c);
                    CallNotification(other, c, TOperation.opRemove);
                }
                d.FreeNotifies = null;
            }
            DestroyComponents(c);
            if (d.Owner != null)
            {
                RemoveComponent(d.Owner, c);
            }
        }
    }

    /// <summary>Persistent-object behaviour for classes that derive from MarshalByRefObject.</summary>
    public static class TPersistentHelper
    {
        public static void Create(MarshalByRefObject Self)
        {
        }

        /// <summary>Copies Source into Self by asking Source to assign itself to Self.</summary>
        public static void Assign(MarshalByRefObject Self, MarshalByRefObject Source)
        {
            if (Source is IPersistentObject)
            {
                ((IPersistentObject)Source).AssignTo(Self);
            }
            else if (Source is IPersistent)
            {
                ((IPersistent)Source).AssignTo(Self);
            }
            else
            {
                AssignError(Source, Self);
            }
        }

        /// <summary>No class knows how to assign itself to Dest: the assignment fails.</summary>
        public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest)
        {
            AssignError(Self, Dest);
        }

        private static void AssignError(object Source, object Dest)
        {
            string SourceName = Source == null ? "nil" : Source.GetType().Name;
            string DestName = Dest == null ? "nil" : Dest.GetType().Name;
            throw new EConvertError(string.Format("{0} cannot be assigned to {1}", SourceName, DestName));
        }

        public static void DefineProperties(MarshalByRefObject Self, TFiler Filer)
        {
        }

        public static MarshalByRefObject GetOwner(MarshalByRefObject Self)
        {
            return null;
        }

        internal static MarshalByRefObject OwnerOf(object Self)
        {
            if (Self is IPersistentObject)
            {
                return ((IPersistentObject)Self).GetOwner();
            }
            if (Self is IPersistent)
            {
                return ((IPersistent)Self).GetOwner();
            }
            return null;
        }

        /// <summary>The class name, after the owner's path when the owner has one.</summary>
        public static string GetNamePath(MarshalByRefObject Self)
        {
            string Result = Self.GetType().Name;
            MarshalByRefObject Owner = OwnerOf(Self);
            if (Owner != null)
            {
                string OwnerPath = Owner is Component ? TComponentHelper.GetNamePath((Component)Owner) : GetNamePath(Owner);
                if (!string.IsNullOrEmpty(OwnerPath))
                {
                    Result = OwnerPath + "." + Result;
                }
            }
            return Result;
        }

        /// <summary>No designer runs with the program, so no object has a root designer.</summary>
        public static IDesignerNotify GetRootDesigner(MarshalByRefObject Self)
        {
            return null;
        }
    }

    /// <summary>An action that components can execute; its links are told of every change.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TBasicAction : Component, IComponentHost, IPersistentObject, IDisposable
    {
        internal Component FActionComponent;
        internal List<TBasicActionLink> FClients;
        internal TNotifyEvent FOnExecute;
        internal TNotifyEvent FOnUpdate;
        internal TNotifyEvent FOnChange;
        protected internal bool Disposed_;

        public TBasicAction(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            FClients = new List<TBasicActionLink>();
        }

        public new virtual void Dispose()
        {
            if (!Disposed_)
            {
                foreach (TBasicActionLink Link in FClients.ToArray())
                {
                    Link.SetAction(null);
                }
                FClients.Clear();
                base.Dispose();
                Disposed_ = true;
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

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        protected internal virtual void Change()
        {
            if (FOnChange != null)
            {
                FOnChange(this);
            }
        }

        protected internal virtual void SetOnExecute(TNotifyEvent Value)
        {
            if (!TDelegates.Equal(Value, FOnExecute))
            {
                foreach (TBasicActionLink Link in FClients.ToArray())
                {
                    Link.SetOnExecute(Value);
                }
                FOnExecute = Value;
                Change();
            }
        }

        public virtual bool HandlesTarget(object Target)
        {
            return false;
        }

        public virtual void ExecuteTarget(object Target)
        {
        }

        public virtual void UpdateTarget(object Target)
        {
        }

        /// <summary>Runs OnExecute; false when the action has no handler.</summary>
        public virtual bool Execute()
        {
            if (FOnExecute != null)
            {
                FOnExecute(this);
                return true;
            }
            return false;
        }

        public virtual bool Update()
        {
            if (FOnUpdate != null)
            {
                FOnUpdate(this);
                return true;
            }
            return false;
        }

        public void RegisterChanges(TBasicActionLink Value)
        {
            Value.FAction = this;
            FClients.Add(Value);
        }

        public void UnRegisterChanges(TBasicActionLink Value)
        {
            for (int I = 0; I < FClients.Count; I++)
            {
                if (FClients[I] == Value)
                {
                    Value.FAction = null;
                    FClients.RemoveAt(I);
                    break;
                }
            }
        }

        public Component ActionComponent
        {
            get { return FActionComponent; }
            // Unlike the real class, setting the action component here does not ask the new
            // component for a free notification and does not release the one held for the previous
            // component.
            set { FActionComponent = value; }
        }

        public TNotifyEvent OnExecute
        {
            get { return FOnExecute; }
            set { SetOnExecute(value); }
        }

        public TNotifyEvent OnUpdate
        {
            get { return FOnUpdate; }
            set { FOnUpdate = value; }
        }

        public TNotifyEvent OnChange
        {
            get { return FOnChange; }
            set { FOnChange = value; }
        }

        protected internal virtual void SetName(string NewName) { TComponentHelper.SetName(this, NewName); }
        void IComponentHost.SetName(string NewName) { this.SetName(NewName); }
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { this.GetChildren(Proc, Root); }
        protected internal virtual Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
        Component IComponentHost.GetChildOwner() { return this.GetChildOwner(); }
        protected internal virtual Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
        Component IComponentHost.GetChildParent() { return this.GetChildParent(); }
        protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
        void IComponentHost.Loaded() { this.Loaded(); }
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == TOperation.opRemove && AComponent == FActionComponent)
            {
                FActionComponent = null;
            }
        }
        void IComponentHost.Notification(Component AComponent, TOperation Operation) { this.Notification(AComponent, Operation); }
        protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this); }
        void IComponentHost.PaletteCreated() { this.PaletteCreated(); }
        protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
        void IComponentHost.ReadState(TReader Reader) { this.ReadState(Reader); }
        protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
        void IComponentHost.WriteState(TWriter Writer) { this.WriteState(Writer); }
        protected internal virtual void SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
        void IComponentHost.SetChildOrder(Component Child, int Order) { this.SetChildOrder(Child, Order); }
        protected internal virtual void Updating() { TComponentHelper.Updating(this); }
        void IComponentHost.Updating() { this.Updating(); }
        protected internal virtual void Updated() { TComponentHelper.Updated(this); }
        void IComponentHost.Updated() { this.Updated(); }
        protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
        void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) { this.ValidateRename(AComponent, CurName, NewName); }
        protected internal virtual void ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
        void IComponentHost.ValidateContainer(Component AComponent) { this.ValidateContainer(AComponent); }
        protected internal virtual void ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
        void IComponentHost.ValidateInsert(Component AComponent) { this.ValidateInsert(AComponent); }
        protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
        void IPersistentObject.DefineProperties(TFiler Filer) { this.DefineProperties(Filer); }
        protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        void IPersistentObject.AssignTo(MarshalByRefObject Dest) { this.AssignTo(Dest); }
        protected internal virtual MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
        MarshalByRefObject IPersistentObject.GetOwner() { return this.GetOwner(); }
        public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }

        public string Name
        {
            get { return TComponentHelper.GetName(this); }
            set { this.SetName(value); }
        }

        static TBasicAction()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }
    }

    /// <summary>Connects a client (a control or menu item) to an action.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TBasicActionLink : IDisposable
    {
        protected internal TBasicAction FAction;
        internal TNotifyEvent FOnChange;
        protected internal bool Disposed_;

        public TBasicActionLink(object AClient)
        {
            AssignClient(AClient);
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (FAction != null)
                {
                    FAction.UnRegisterChanges(this);
                }
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        protected internal virtual void AssignClient(object AClient)
        {
        }

        protected internal virtual void Change()
        {
            if (FOnChange != null)
            {
                FOnChange(FAction);
            }
        }

        protected internal virtual bool IsOnExecuteLinked()
        {
            return true;
        }

        protected internal virtual void SetAction(TBasicAction Value)
        {
            if (Value != FAction)
            {
                if (FAction != null)
                {
                    FAction.UnRegisterChanges(this);
                }
                FAction = Value;
                if (Value != null)
                {
                    Value.RegisterChanges(this);
                }
            }
        }

        protected internal virtual void SetOnExecute(TNotifyEvent Value)
        {
        }

        /// <summary>Runs the action for Target; false when there is no action.</summary>
        public virtual bool Execute(Component AComponent = null)
        {
            if (FAction == null)
            {
                return false;
            }
            FAction.ActionComponent = AComponent;
            try
            {
                return FAction.Execute();
            }
            finally
            {
                if (FAction != null)
                {
                    FAction.ActionComponent = null;
                }
            }
        }

        public virtual bool Update()
        {
            return FAction != null && FAction.Update();
        }

        public TBasicAction Action
        {
            get { return FAction; }
            set { SetAction(value); }
        }

        public TNotifyEvent OnChange
        {
            get { return FOnChange; }
            set { FOnChange = value; }
        }
    }

    /// <summary>Delegate comparison shared by the classes of this unit.</summary>
    internal static class TDelegates
    {
        internal static bool Equal(Delegate A, Delegate B)
        {
            if (A == null || B == null)
            {
                return A == null && B == null;
            }
            return A.Method == B.Method && object.ReferenceEquals(A.Target, B.Target);
        }
    }
}

namespace Elrevia.Vcl.Units
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;

    /// <summary>The Classes unit: class registry, hex conversion and the synchronisation entry.</summary>
    public sealed class Classes
    {
        /// <summary>File-stream mode that creates (or empties) the file.</summary>
        public const ushort fmCreate = 0xFFFF;

        /// <summary>Set by a host that shows exceptions; null when nobody handles them.</summary>
        public static TNotifyEvent ApplicationHandleException;

        private static readonly Dictionary<string, ClassReference> FClasses = new Dictionary<string, ClassReference>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<KeyValuePair<string, ClassReference>> FPalette = new List<KeyValuePair<string, ClassReference>>();
        private static readonly List<KeyValuePair<ClassReference, ClassReference>> FGroups = new List<KeyValuePair<ClassReference, ClassReference>>();
        private static readonly object FLock = new object();

        static Classes()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>Makes a class findable by name through GetClass.</summary>
        public static void RegisterClass(ClassReference AClass)
        {
            lock (FLock)
            {
                string Name = TObjectHelper.ClassName(AClass);
                // The real RegisterClass raises an error when a different class is already
                // registered under the same name. This stub silently keeps the first one.
                if (!FClasses.ContainsKey(Name))
                {
                    FClasses.Add(Name, AClass);
                }
            }
        }

        /// <summary>The registered class of this name, or null.</summary>
        public static ClassReference GetClass(string AClassName)
        {
            lock (FLock)
            {
                ClassReference Result;
                FClasses.TryGetValue(AClassName ?? "", out Result);
                return Result;
            }
        }

        /// <summary>Records components under a palette page; they are registered by name too.</summary>
        public static void RegisterComponents(string Page, ClassReference[] ComponentClasses)
        {
            // The real unit hands the classes to an installed registration procedure and raises
            // when none is installed. This stub instead records each class under its page and
            // registers it by name.
            if (ComponentClasses == null)
            {
                return;
            }
            foreach (ClassReference AClass in ComponentClasses)
            {
                if (AClass == null)
                {
                    continue;
                }
                lock (FLock)
                {
                    FPalette.Add(new KeyValuePair<string, ClassReference>(Page, AClass));
                }
                RegisterClass(AClass);
            }
        }

        /// <summary>Records that descendants of AClass are grouped with AClassGroup.</summary>
        public static void GroupDescendentsWith(ClassReference AClass, ClassReference AClassGroup)
        {
            lock (FLock)
            {
                FGroups.Add(new KeyValuePair<ClassReference, ClassReference>(AClass, AClassGroup));
            }
        }

        private const string HexDigits = "0123456789ABCDEF";

        /// <summary>
        /// Writes Count bytes of Buffer, from BufOffset, as 2*Count upper-case hex characters
        /// into Text from TextOffset.
        /// </summary>
        public static void BinToHex(byte[] Buffer, int BufOffset, ref byte[] Text, int TextOffset, int Count)
        {
            for (int I = 0; I < Count; I++)
            {
                byte B = Buffer[BufOffset + I];
                Text[TextOffset + 2 * I] = (byte)HexDigits[B >> 4];
                Text[TextOffset + 2 * I + 1] = (byte)HexDigits[B & 0x0F];
            }
        }

        private static int HexValue(byte C)
        {
            if (C >= (byte)'0' && C <= (byte)'9') return C - (byte)'0';
            if (C >= (byte)'A' && C <= (byte)'F') return C - (byte)'A' + 10;
            if (C >= (byte)'a' && C <= (byte)'f') return C - (byte)'a' + 10;
            return -1;
        }

        /// <summary>
        /// Reads up to Count hex pairs of Text, from TextOffset, into bytes of Buffer from
        /// BufOffset. Stops at the first character that is not a hex digit and returns the
        /// number of bytes written.
        /// </summary>
        public static int HexToBin(byte[] Text, int TextOffset, byte[] Buffer, int BufOffset, int Count)
        {
            int I = 0;
            while (I < Count)
            {
                int Hi = HexValue(Text[TextOffset + 2 * I]);
                int Lo = HexValue(Text[TextOffset + 2 * I + 1]);
                if (Hi < 0 || Lo < 0)
                {
                    break;
                }
                Buffer[BufOffset + I] = (byte)((Hi << 4) | Lo);
                I++;
            }
            return I;
        }

        /// <summary>String to bytes in the program's ANSI code page.</summary>
        internal static byte[] AnsiBytes(string S)
        {
            return Elrevia.Delphi.Units.System.AnsiEncoding.GetBytes(S ?? "");
        }

        /// <summary>Bytes in the program's ANSI code page to string.</summary>
        internal static string AnsiText(byte[] Buffer, int Index, int Count)
        {
            return Elrevia.Delphi.Units.System.AnsiEncoding.GetString(Buffer, Index, Count);
        }

        /// <summary>True when both handlers call the same method on the same object.</summary>
        public static bool DelegatesEqual(Delegate A, Delegate B)
        {
            return TDelegates.Equal(A, B);
        }

        /// <summary>
        /// Runs the methods that threads queued through TThread.Synchronize. Synchronize runs
        /// them at once under a shared lock, so nothing is ever left waiting here; the result
        /// says whether anything ran.
        /// </summary>
        public static bool CheckSynchronize(int Timeout)
        {
            return TThread.RunQueued();
        }
    }
}
