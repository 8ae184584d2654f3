/*
 * Publishes the members of TCustomActionManager as a component: every property, accessor pair and
 * event here forwards to the inherited member and adds no logic, so all behavior lives in the base
 * class. Properties carry BrowsableAttribute(true) so that the designer lists them. ActionBars,
 * LinkedActionLists and PrioritySchedule are exposed as explicit get_ and set_ methods, each
 * paired with a stored_ method whose answer comes from the base. The handler accessors are marked
 * Synchronized, which locks this instance on each call. The static constructor first runs the
 * ActnMan unit's class constructor.
 */
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    #pragma warning disable CS1591

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public class TActionManager : TCustomActionManager
    {
        /// <summary>
        /// TFileName is applied to the property and to both accessors. The value itself is held and
        /// validated, if at all, by the base member.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [TFileName()]
        public string FileName
        {
            [return: TFileName()]
            get
            {
                string Result = base.FileName;
                return Result;
            }
            [param: TFileName()]
            set
            {
                base.FileName = value;
            }
        }
/// <summary>
/// ActionBars is exposed as a method pair rather than as a C# property. Both methods forward to
/// base.ActionBars with no check of their own.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
public TActionBars get_ActionBars()
{
    TActionBars Result = base.ActionBars;
    return Result;
}

[System.Runtime.CompilerServices.SpecialName]
public void set_ActionBars([System.Runtime.InteropServices.In] TActionBars Value)
{
    base.ActionBars = Value;
}

/// <summary>
/// Returns whatever the base stored_ActionBars computes, so this class adds no persistence rule of
/// its own.
/// </summary>
public bool stored_ActionBars()
{
    bool Result = base.stored_ActionBars();
    return Result;
}

/// <summary>
/// The same forwarding pattern as for ActionBars, applied to the collection of linked action lists.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
public TActionListCollection get_LinkedActionLists()
{
    TActionListCollection Result = base.LinkedActionLists;
    return Result;
}

[System.Runtime.CompilerServices.SpecialName]
public void set_LinkedActionLists([System.Runtime.InteropServices.In] TActionListCollection Value)
{
    base.LinkedActionLists = Value;
}

/// <summary>
/// Passes the base result through unchanged.
/// </summary>
public bool stored_LinkedActionLists()
{
    bool Result = base.stored_LinkedActionLists();
    return Result;
}
        /// <summary>
        /// Images is get and set directly on the base; this class keeps no copy.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TCustomImageList Images
        {
            get
            {
                TCustomImageList Result = base.Images;
                return Result;
            }
            set
            {
                base.Images = value;
            }
        }
/// <summary>
/// The setter hands the TStringList reference to the base. Whether that list is copied or kept is
/// decided there.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
public TStringList get_PrioritySchedule()
{
    TStringList Result = base.PrioritySchedule;
    return Result;
}

[System.Runtime.CompilerServices.SpecialName]
public void set_PrioritySchedule([System.Runtime.InteropServices.In] TStringList Value)
{
    base.PrioritySchedule = Value;
}

/// <summary>
/// Passes the base result through unchanged.
/// </summary>
public bool stored_PrioritySchedule()
{
    bool Result = base.stored_PrioritySchedule();
    return Result;
}
        /// <summary>
        /// DefaultValue gives 0 for the designer. The actual state is stored and acted on by the
        /// base.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public TActionListState State
        {
            get
            {
                TActionListState Result = base.State;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.State = value;
            }
        }
        /// <summary>
        /// Style accepts any TActionBarStyle subclass. Both accessors pass straight through to the
        /// base.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TActionBarStyle Style
        {
            get
            {
                TActionBarStyle Result = base.Style;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Style = value;
            }
        }
        /// <summary>
        /// Because of Synchronized, the getter and setter each lock this manager, so reads and
        /// writes of OnChange on one instance are serialized.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            TNotifyEvent Result = base.OnChange;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            base.OnChange = Value;
        }
        /// <summary>
        /// Execute handler, forwarded under the same per-instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TActionEvent get_OnExecute()
        {
            TActionEvent Result = base.OnExecute;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExecute(TActionEvent Value)
        {
            base.OnExecute = Value;
        }
        /// <summary>
        /// OnGetBarItemClass can be reached through these get_ and set_ methods or through the
        /// event below. The methods call the base accessor methods, while the event adds and
        /// removes through the base event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TGetBarItemClassEvent get_OnGetBarItemClass()
        {
            TGetBarItemClassEvent Result = base.get_OnGetBarItemClass();
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetBarItemClass(TGetBarItemClassEvent Value)
        {
            base.set_OnGetBarItemClass(Value);
        }
/// <summary>
/// Adding and removing handlers are both synchronized on this instance, like the accessor methods.
/// </summary>
public event TGetBarItemClassEvent OnGetBarItemClass
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add
    {
        base.OnGetBarItemClass += value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove
    {
        base.OnGetBarItemClass -= value;
    }
}
        /// <summary>
        /// Follows the same method-plus-event pattern as OnGetBarItemClass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TGetBarsClassEvent get_OnGetBarsClass()
        {
            TGetBarsClassEvent Result = base.get_OnGetBarsClass();
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetBarsClass(TGetBarsClassEvent Value)
        {
            base.set_OnGetBarsClass(Value);
        }
/// <summary>
/// Event form of the bars-class handler, forwarded to the base under a lock.
/// </summary>
public event TGetBarsClassEvent OnGetBarsClass
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add
    {
        base.OnGetBarsClass += value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove
    {
        base.OnGetBarsClass -= value;
    }
}
        /// <summary>
        /// Follows the same method-plus-event pattern, here for the clients-class handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TGetClientsClassEvent get_OnGetClientsClass()
        {
            TGetClientsClassEvent Result = base.get_OnGetClientsClass();
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetClientsClass(TGetClientsClassEvent Value)
        {
            base.set_OnGetClientsClass(Value);
        }
/// <summary>
/// Event form of the clients-class handler, forwarded to the base under a lock.
/// </summary>
public event TGetClientsClassEvent OnGetClientsClass
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add
    {
        base.OnGetClientsClass += value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove
    {
        base.OnGetClientsClass -= value;
    }
}
        /// <summary>
        /// Follows the same method-plus-event pattern, here for the client-item-class handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TGetClientItemClassEvent get_OnGetClientItemClass()
        {
            TGetClientItemClassEvent Result = base.get_OnGetClientItemClass();
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetClientItemClass(TGetClientItemClassEvent Value)
        {
            base.set_OnGetClientItemClass(Value);
        }
/// <summary>
/// Event form of the client-item-class handler, forwarded to the base under a lock.
/// </summary>
public event TGetClientItemClassEvent OnGetClientItemClass
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add
    {
        base.OnGetClientItemClass += value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove
    {
        base.OnGetClientItemClass -= value;
    }
}
        /// <summary>
        /// Update handler, read and written through the base property under the instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TActionEvent get_OnUpdate()
        {
            TActionEvent Result = base.OnUpdate;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnUpdate(TActionEvent Value)
        {
            base.OnUpdate = Value;
        }
        /// <summary>
        /// State-change handler, read and written through the base property under the instance
        /// lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnStateChange()
        {
            TNotifyEvent Result = base.OnStateChange;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStateChange(TNotifyEvent Value)
        {
            base.OnStateChange = Value;
        }
        /// <summary>
        /// Follows the same method-plus-event pattern, here for the style-change handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TStyleChanged get_OnStyleChanged()
        {
            TStyleChanged Result = base.get_OnStyleChanged();
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStyleChanged(TStyleChanged Value)
        {
            base.set_OnStyleChanged(Value);
        }
/// <summary>
/// Event form of the style-change handler, forwarded to the base under a lock.
/// </summary>
public event TStyleChanged OnStyleChanged
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add
    {
        base.OnStyleChanged += value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove
    {
        base.OnStyleChanged -= value;
    }
}

        /// <summary>
        /// Forces the ActnMan unit's class constructor to run before this type is used.
        /// </summary>
        static TActionManager()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
        }

        /// <summary>
        /// Passes the owner to the base unchanged. All setup happens in TCustomActionManager.
        /// </summary>
        public TActionManager(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }
}
