/*
 * Keeps the action clients, action bars and action lists of an action manager in owned
 * collections. TActionClientsCollection supplies the shared machinery: typed indexers, a recursive
 * walk (IterateClients) that applies a callback or Refresh to every client and resizes parent
 * bars, and a hotkey pass that places ampersands so sibling captions get distinct mnemonics and
 * then repeats in child collections. TActionClients adds caption, small-icon and hide-unused
 * settings and pushes each change down the client tree, wrapping bar updates in
 * DisableAlign/EnableAlign. Its Notify keeps hotkeys and bar controls in step as items come and
 * go. TActionBars pushes hint settings to bars, and each class has a factory whose static Instance
 * is linked to its base class's factory.
 */
namespace Elrevia.Vcl
{

using Elrevia.Delphi;
using Elrevia.Vcl.Units;

#region Types.

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
public partial class TActionClients : TActionClientsCollection
{
	internal TActionClientItem GetActionClient([System.Runtime.InteropServices.In] int Index)
	{
		// The as cast yields null when the stored entry is a TActionClient that is not a
		// TActionClientItem, so users of the indexer must allow for null.
		TActionClientItem Result = base[Index] as TActionClientItem;
		return Result;
	}
	
	internal void SetActionClient([System.Runtime.InteropServices.In] int Index, [System.Runtime.InteropServices.In] Elrevia.Vcl.TActionClientItem Value)
	{
		base.SetItem(Index, Value);
	}
	
	/// <summary>
	/// Acts only on a real change. When the parent client owns an action bar, alignment is switched
	/// off around the walk so all caption recalculations lead to a single re-layout, and the
	/// finally block turns alignment back on even if a recalculation throws. Without a bar the walk
	/// runs directly.
	/// </summary>
	internal void SetCaptionOptions([System.Runtime.InteropServices.In] Elrevia.Vcl.TCaptionOptions Value)
	{
		if (FCaptionOptions != Value)
		{
			FCaptionOptions = Value;
			if (ParentItem != null && ParentItem.ActionBar != null)
			{
				ParentItem.ActionBar.DisableAlign();
				try
				{
					// DoShowCaptions recomputes each item's control bounds, and IterateClients
					// descends into nested item collections, so the whole subtree follows the new
					// option.
					IterateClients(this, DoShowCaptions);
				}
				finally
				{
					ParentItem.ActionBar.EnableAlign();
				}
			}
			else
			{
				IterateClients(this, DoShowCaptions);
			}
		}
	}
	
	/// <summary>
	/// Follows the same pattern as SetCaptionOptions, but alignment is also requested inside the
	/// disabled section, so the bar realigns once when EnableAlign runs instead of after each icon
	/// change.
	/// </summary>
	internal void SetSmallIcons([System.Runtime.InteropServices.In] bool Value)
	{
		if (FSmallIcons != Value)
		{
			FSmallIcons = Value;
			if (FParentItem != null && FParentItem.ActionBar != null)
			{
				FParentItem.ActionBar.DisableAlign();
				try
				{
					// ToggleSmallIcons walks the whole subtree. Setting a child collection's
					// SmallIcons also runs this setter for that child, so nested bars get their
					// own disable/enable pair.
					ToggleSmallIcons(this, Value);
					FParentItem.ActionBar.RequestAlign();
				}
				finally
				{
					FParentItem.ActionBar.EnableAlign();
				}
			}
			else
			{
				ToggleSmallIcons(this, Value);
			}
		}
	}
	
	/// <summary>
	/// Stores the flag, then pushes it down only while the lowest bit of the action manager's
	/// component state is clear. While that bit is set, the new value is kept but no item is
	/// touched.
	/// </summary>
	internal void SetHideUnused([System.Runtime.InteropServices.In] bool Value)
	{
		if (FHideUnused != Value)
		{
			FHideUnused = Value;
			if (((int) TComponentHelper.get_ComponentState(ActionManager) & 1) == 0)
			{
				IterateClients(this, DoHideUnused);
			}
		}
	}
	
	/// <summary>
	/// Marks the item so its unused status is checked again, and copies this collection's flag into
	/// the item's child collection. That copy goes through the HideUnused setter, so nothing
	/// happens when the child already holds the same value; otherwise it walks the child's subtree
	/// too. Only items whose FItems field is set receive the flag.
	/// </summary>
	protected internal void DoHideUnused([System.Runtime.InteropServices.In] Elrevia.Vcl.TActionClient AClient)
	{
		if (AClient is Elrevia.Vcl.TActionClientItem)
		{
			Elrevia.Vcl.TActionClientItem Item = (Elrevia.Vcl.TActionClientItem) AClient;
			Item.FCheckUnused = true;
			if (Item.FItems != null)
			{
				Item.Items.HideUnused = FHideUnused;
			}
		}
	}
	
	/// <summary>
	/// Recalculates the bounds of the item's control, if one exists, so its size matches the
	/// current caption option. Plain TActionClient entries are ignored.
	/// </summary>
	protected internal void DoShowCaptions([System.Runtime.InteropServices.In] Elrevia.Vcl.TActionClient AClient)
	{
		if (AClient is Elrevia.Vcl.TActionClientItem)
		{
			Elrevia.Vcl.TActionClientItem Item = (Elrevia.Vcl.TActionClientItem) AClient;
			if (Item.Control != null)
			{
				Item.Control.CalcBounds();
			}
		}
	}
	
	/// <summary>
	/// Sets each client's control to small or large icons. For every client that has items, it sets
	/// that child collection's SmallIcons flag first and then recurses into it. A null Clients ends
	/// the recursion.
	/// </summary>
	protected internal void ToggleSmallIcons(Elrevia.Vcl.TActionClients Clients, [System.Runtime.InteropServices.In] bool Small)
	{
		if (Clients != null)
		{
			int Count = Clients.Count - 1;
			for (int I = 0; I <= Count; I++)
			{
				if (Clients[I].Control != null)
				{
					Clients[I].Control.SmallIcon = Small;
				}
				if (Clients[I].HasItems)
				{
					Clients[I].Items.SmallIcons = Small;
					ToggleSmallIcons(Clients[I].Items, Small);
				}
			}
		}
	}
	
	/// <summary>
	/// The base handling runs first. Adding an item refreshes hotkeys and may build a bar control;
	/// extracting or deleting posts a message to the parent's child bar window. Other notifications
	/// need nothing here.
	/// </summary>
	protected internal override void Notify([System.Runtime.InteropServices.In] TCollectionItem Item, [System.Runtime.InteropServices.In] TCollectionNotification Action)
	{
		base.Notify(Item, Action);
		switch (Action)
		{
			case TCollectionNotification.cnAdded : 
			{
				Elrevia.Vcl.TActionClient Act = (Elrevia.Vcl.TActionClient) Item;
				// Items of a top-level collection, where ParentItem is null, get neither a hotkey
				// refresh nor a control from this branch.
				if (this.ParentItem != null)
				{
					if (this.ParentItem != null)
					{
						// Reruns hotkey assignment, with a forced pass, in the collection that
						// holds the parent item rather than in this one.
						this.ParentItem.OwningCollection.InternalRethinkHotkeys(true);
					}
					// The control is built on the parent's own action bar if it has one, otherwise
					// on its child action bar.
					TCustomActionBar ActBar = null;
					if (this.ParentItem.ActionBar != null)
					{
						ActBar = this.ParentItem.ActionBar;
					}
					else
					{
						if (this.ParentItem.ChildActionBar != null)
						{
							ActBar = this.ParentItem.ChildActionBar;
						}
					}
					// No control is made during an update (UpdateCount above zero) or before the
					// bar has a window handle. When no bar was found, the null-conditional gives
					// null, which is not true, so the branch is skipped.
					if (this.UpdateCount == 0 && ((TWinControl) ActBar)?.HandleAllocated() == true)
					{
						ActBar.CreateControl(Item as Elrevia.Vcl.TActionClientItem);
					}
				}
				break;
			}
			
			case TCollectionNotification.cnExtracting : 
			{
				if (Item is Elrevia.Vcl.TActionClientItem)
				{
					Elrevia.Vcl.TActionClientItem ActBar = (Elrevia.Vcl.TActionClientItem) Item;
					if (ActBar.ParentItem != null && ActBar.ParentItem.ChildActionBar != null && ActBar.ParentItem.ChildActionBar.HandleAllocated())
					{
						// PostMessage only queues the message, so the bar handles it after this
						// notification returns.
						Windows.PostMessage(ActBar.ParentItem.ChildActionBar.Handle, 5u, 0, 0);
					}
				}
				break;
			}
			
			case TCollectionNotification.cnDeleting : 
			{
				(Item as Elrevia.Vcl.TActionClient).FreeChildren();
				// FreeChildren has already released the item's nested clients before the message
				// is posted to the parent's child bar.
				if (Item is Elrevia.Vcl.TActionClientItem)
				{
					Elrevia.Vcl.TActionClientItem ActBar = (Elrevia.Vcl.TActionClientItem) Item;
					if (ActBar.ParentItem != null && ActBar.ParentItem.ChildActionBar != null && ActBar.ParentItem.ChildActionBar.HandleAllocated())
					{
						Windows.PostMessage(ActBar.ParentItem.ChildActionBar.Handle, 5u, 0, 0);
					}
				}
				break;
			}
			
		}
	}
	
	/// <summary>
	/// Defaults go straight into the fields, bypassing the setters, so construction starts no walk,
	/// realignment or hotkey pass. Customizable is already set to true by the base constructor.
	/// </summary>
	public TActionClients(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasTypeAttribute(typeof(TCollectionItem.CollectionItemClass))] TCollectionItem.CollectionItemClass ItemClass) : base(AOwner, ItemClass)
	{
		FCaptionOptions = Elrevia.Vcl.TCaptionOptions.coSelective;
		FSmallIcons = true;
		FHideUnused = true;
		FAutoHotKeys = true;
	}
	
	public Elrevia.Vcl.TActionClientItem Add()
	{
		// The result is null if the collection's item class produces something other than a
		// TActionClientItem.
		Elrevia.Vcl.TActionClientItem Result = base.Add() as Elrevia.Vcl.TActionClientItem;
		return Result;
	}
	
	/// <summary>
	/// After the base assignment, the five settings are copied through their property setters, so
	/// each changed value runs its own side effects, such as a hotkey pass for AutoHotKeys or a
	/// bounds recalculation for CaptionOptions. A source that is not a TActionClients contributes
	/// only what the base assignment copies.
	/// </summary>
	public override void Assign([System.Runtime.InteropServices.In] System.MarshalByRefObject Source)
	{
		base.Assign(Source);
		if (Source is Elrevia.Vcl.TActionClients)
		{
			this.AutoHotKeys = (Source as Elrevia.Vcl.TActionClients).AutoHotKeys;
			this.Customizable = (Source as Elrevia.Vcl.TActionClients).Customizable;
			this.HideUnused = (Source as Elrevia.Vcl.TActionClients).HideUnused;
			this.CaptionOptions = (Source as Elrevia.Vcl.TActionClients).CaptionOptions;
			this.SmallIcons = (Source as Elrevia.Vcl.TActionClients).SmallIcons;
		}
	}
	
	/// <summary>
	/// Computes the number of visible <see cref="Elrevia.Vcl.TActionClientItem">
	/// TActionClientItem</see>s in the collection.
	/// </summary>
	public int VisibleCount()
	{
		// An empty collection gives 0. Otherwise each entry whose Visible is true adds one; for
		// example, three items with one hidden give 2.
		int Result = 0;
		int Count = this.Count - 1;
		for (int I = 0; I <= Count; I++)
		{
			if (this[I].Visible)
			{
				Result++;
			}
		}
		return Result;
	}
	
	[System.Runtime.CompilerServices.IndexerName("ActionClients")]
	[System.ComponentModel.BrowsableAttribute(false)]
	public Elrevia.Vcl.TActionClientItem this[[System.Runtime.InteropServices.In] int Index]
	{
		get
		{
			Elrevia.Vcl.TActionClientItem Result = GetActionClient(Index);
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In]
		set
		{
			SetActionClient(Index, value);
		}
		
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public Elrevia.Vcl.TCustomActionManager ActionManager
	{
		get
		{
			Elrevia.Vcl.TCustomActionManager Result = GetActionManager();
			return Result;
		}
		
	}
	
	[System.ComponentModel.DefaultValueAttribute((short) - 1)]
	[System.ComponentModel.BrowsableAttribute(true)]
	public new bool AutoHotKeys
	{
		get
		{
			bool Result = base.AutoHotKeys;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In]
		set
		{
			base.AutoHotKeys = value;
		}
		
	}
	
	[System.ComponentModel.DefaultValueAttribute((short) - 1)]
	[System.ComponentModel.BrowsableAttribute(true)]
	public new bool Customizable
	{
		get
		{
			bool Result = base.Customizable;
			return Result;
		}
		
		set
		{
			base.Customizable = value;
		}
		
	}
	
	[System.ComponentModel.BrowsableAttribute(true)]
	[System.ComponentModel.DefaultValueAttribute((short) - 1)]
	public bool HideUnused
	{
		get
		{
			bool Result = FHideUnused;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In]
		set
		{
			SetHideUnused(value);
		}
		
	}
	
	[System.ComponentModel.BrowsableAttribute(true)]
	[System.ComponentModel.DefaultValueAttribute((short) 1)]
	public Elrevia.Vcl.TCaptionOptions CaptionOptions
	{
		get
		{
			Elrevia.Vcl.TCaptionOptions Result = FCaptionOptions;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In]
		set
		{
			SetCaptionOptions(value);
		}
		
	}
	
	[System.ComponentModel.BrowsableAttribute(true)]
	[System.ComponentModel.DefaultValueAttribute((short) - 1)]
	public bool SmallIcons
	{
		get
		{
			bool Result = FSmallIcons;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In]
		set
		{
			SetSmallIcons(value);
		}
		
	}
	
	[System.CLSCompliantAttribute(false)]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public partial class ClientsFactory : TActionClientsCollection.CollectionFactory
	{
		/// <summary>
		/// Reading the base factory's Instance in the constructor runs that factory's static
		/// constructor first, so FClassParent receives a set value, matching TActionClients
		/// deriving from TActionClientsCollection.
		/// </summary>
		public static ClientsFactory Instance;
		public ClientsFactory()
		{
			FInstanceTypeHandle = typeof(TActionClients).TypeHandle;
			FClassParent = TActionClientsCollection.CollectionFactory.Instance;
		}
		
		static ClientsFactory()
		{
			Instance = new TActionClients.ClientsFactory();
			// Forces the collection class's static constructor, and through it the ActnMan unit's,
			// before the factory is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionClients).TypeHandle);
		}
		
		public override object CreateInstance(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasTypeAttribute(typeof(TCollectionItem.CollectionItemClass))] TCollectionItem.CollectionItemClass ItemClass)
		{
			object Result = new TActionClients(AOwner, ItemClass);
			return Result;
		}
		
	}
	
	static TActionClients()
	{
		// Makes sure the ActnMan unit type is initialized the first time this class is touched.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
	}
	
}

/// <summary>
/// Represents an abstract collection of <see cref="Elrevia.Vcl.TActionClient">
/// TActionClients</see>.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
public partial class TActionClientsCollection : TOwnedCollection
{
	internal Elrevia.Vcl.TActionClient GetActionClient([System.Runtime.InteropServices.In] int Index)
	{
		Elrevia.Vcl.TActionClient Result = base[Index] as Elrevia.Vcl.TActionClient;
		return Result;
	}
	
	internal void SetActionClient([System.Runtime.InteropServices.In] int Index, [System.Runtime.InteropServices.In] Elrevia.Vcl.TActionClient Value)
	{
		base.SetItem(Index, Value);
	}
	
	/// <summary>
	/// A change always requests a forced pass. However, InternalRethinkHotkeys does nothing once
	/// AutoHotKeys is false, so switching the setting off leaves the ampersands already in the
	/// captions.
	/// </summary>
	internal void SetAutoHotKeys([System.Runtime.InteropServices.In] bool Value)
	{
		if (FAutoHotKeys != Value)
		{
			FAutoHotKeys = Value;
			InternalRethinkHotkeys(true);
		}
	}
	
	protected internal Elrevia.Vcl.TCustomActionManager GetActionManager()
	{
		// This is a direct cast, so an owner that is not a TActionManager raises
		// InvalidCastException instead of giving null. TActionListCollection uses as instead.
		Elrevia.Vcl.TCustomActionManager Result = (Elrevia.Vcl.TActionManager) Owner();
		return Result;
	}
	
	/// <summary>
	/// Automatically assigns and corrects the ampersands &amp; in the captions of the
	/// <see cref="Elrevia.Vcl.TActionClient">TActionClient</see>s of the collection,
	/// so that they don&#39;t have duplicates, and will present unique keyboard mneumonics.
	/// </summary>
	protected internal bool InternalRethinkHotkeys([System.Runtime.InteropServices.In] bool ForceRethink)
	{
		int I = 0, J = 0;
		string S;
		bool Result = false;
		// When AutoHotKeys is off, nothing happens and false is returned, and child collections
		// are not visited either. With ForceRethink false, only the child collections are
		// reprocessed.
		if (AutoHotKeys)
		{
			if (ForceRethink)
			{
				// Available starts as the full set of valid hotkeys and shrinks as keys are taken.
				// Did holds captions placed in the current pass, Doing holds those still waiting,
				// and Best holds the best outcome seen so far.
				BestDoingState Ad = default(BestDoingState);
				Ad.Available = Elrevia.Vcl.Units.Menus.ValidMenuHotkeys;
				Ad.Did = new TStringList();
				Ad.Doing = new TStringList();
				TStringList L = new TStringList();
				Ad.Best = new TStringList();
				Ad.BestCount = 0;
				try
				{
					int Last = this.Count - 1;
					for (I = 0; I <= Last; I++)
					{
						// Separators, empty captions and hidden clients take no part, so they
						// neither claim nor block a key.
						if (this[I].Visible && this[I].FCaption != "-" && !string.IsNullOrEmpty(this[I].FCaption))
						{
							string Hotkey = Elrevia.Vcl.Units.Menus.GetHotkey(this[I].FCaption);
							if (!string.IsNullOrEmpty(Hotkey))
							{
								// Keys are compared in upper case, so a lower-case and an
								// upper-case letter after the ampersand claim the same key.
								S = Hotkey.ToUpper();
							}
							else
							{
								S = "";
							}
							// A caption without a key is inserted at the front of L, so L ends up
							// in reverse collection order.
							if (S == "")
							{
								L.InsertObject(0, this[I].FCaption, this[I]);
							}
							else if (Elrevia.Delphi.Units.System.Pos(S, Elrevia.Vcl.Units.Menus.ValidMenuHotkeys) != 0 && !UseAvailableHotkey(ref Ad, S))
							{
								// Reached when the existing key is valid but was already claimed
								// by an earlier client: the ampersand is removed from the caption
								// itself and the client is queued for a new key. A free existing
								// key is kept and removed from Available. A key outside the valid
								// set is left as it is and never queued.
								this[I].FCaption = Elrevia.Vcl.Units.Menus.StripHotkey(this[I].FCaption);
								L.InsertObject(0, this[I].FCaption, this[I]);
							}
						}
					}
					// The state after reserving existing keys is restored at the start of every
					// pass, so each pass tries a new order from the same starting point. There is
					// at most one pass per queued caption.
					string SavedAvailable = Ad.Available;
					int Passes = L.Count;
					for (int Pass = 0; Pass < Passes; Pass++)
					{
						Ad.Available = SavedAvailable;
						Ad.Doing.Assign(L);
						Ad.Did.Clear();
						// Doing is read from its end, so clients at the end of L choose first.
						// Each caption takes the first character whose upper-case form is still
						// available; a caption with no such character stays in Doing.
						for (I = Ad.Doing.Count - 1; I >= 0; I--)
						{
							S = Ad.Doing[I];
							J = 1;
							while (J <= (S?.Length ?? 0))
							{
								string Hotkey = S.Substring(J - 1, 1).ToUpper();
								if (UseAvailableHotkey(ref Ad, Hotkey))
								{
									// Both branches place the ampersand at zero-based position J -
									// 1, right before the chosen character.
									if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast)
									{
										InsertHotkey(ref S, Hotkey, J);
									}
									else
									{
										// For example, with Open then Options in the collection
										// and O and P available, L is [Options, Open]. Open is
										// handled first and becomes &Open; Options then finds O
										// taken and becomes O&ptions.
										S = S.Insert(J - 1, "&");
									}
									Ad.Did.AddObject(S, Ad.Doing.get_Objects(I));
									Ad.Doing.Delete(I);
									break;
								}
								J++;
							}
						}
						// A pass replaces Best only if it placed strictly more keys than any
						// earlier pass, so ties keep the earlier ordering.
						if (Ad.Did.Count > Ad.BestCount)
						{
							SaveBest(ref Ad);
						}
						if (Ad.Doing.Count <= 0)
						{
							break;
						}
						// Clients left without a key move to the end of L, so in the next pass
						// they choose before the others.
						int LastDoing = Ad.Doing.Count - 1;
						for (I = 0; I <= LastDoing; I++)
						{
							J = L.IndexOfObject(Ad.Doing.get_Objects(I));
							L.Move(J, L.Count - 1);
						}
					}
					// If no pass placed a key, Best is still filled, so the captions are written
					// back unchanged. Best always holds every queued client (placed ones from Did
					// plus the rest from Doing), so Result is true exactly when at least one
					// caption was queued.
					if (Ad.BestCount == 0)
					{
						SaveBest(ref Ad);
					}
					Result = Ad.Best.Count > 0;
					// Each queued client's caption is replaced by its entry in Best, whether or
					// not it gained a key.
					int LastBest = Ad.Best.Count - 1;
					for (I = 0; I <= LastBest; I++)
					{
						S = Ad.Best[I];
						if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast && Elrevia.Delphi.Units.System.Pos("&", S) == 0 && !string.IsNullOrEmpty(Ad.BestAvailable) && Elrevia.Delphi.Units.System.Pos("&", S) == 0)
						{
							InsertHotkey(ref S, Ad.BestAvailable.Substring(Ad.BestAvailable.Length - 1, 1), 0);
							Ad.BestAvailable = Ad.BestAvailable.Remove(Ad.BestAvailable.Length - 1, 1);
						}
						(Ad.Best.get_Objects(I) as TActionClient).FCaption = S;
					}
				}
				finally
				{
					// The finally block frees all four lists even if a step throws. Available and
					// BestAvailable are plain strings.
					Ad.Best.Free();
					L.Free();
					Ad.Doing.Free();
					Ad.Did.Free();
				}
			}
			// Every child collection with AutoHotKeys on then gets a forced pass, which recurses
			// further, so one call covers the whole tree below this collection.
			int LastItem = this.Count - 1;
			for (I = 0; I <= LastItem; I++)
			{
				if (this[I].FItems != null && this[I].FItems.AutoHotKeys)
				{
					this[I].FItems.InternalRethinkHotkeys(true);
				}
			}
		}
		return Result;
	}
	
	[System.Runtime.CompilerServices.IndexerName("ActionClients")]
	protected internal Elrevia.Vcl.TActionClient this[[System.Runtime.InteropServices.In] int Index]
	{
		get
		{
			Elrevia.Vcl.TActionClient Result = GetActionClient(Index);
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In]
		set
		{
			SetActionClient(Index, value);
		}
		
	}
	
	protected internal Elrevia.Vcl.TActionClient ParentItem
	{
		get
		{
			Elrevia.Vcl.TActionClient Result = FParentItem;
			return Result;
		}
		
		set
		{
			FParentItem = value;
		}
		
	}
	
	public TActionClientsCollection(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasTypeAttribute(typeof(TCollectionItem.CollectionItemClass))] TCollectionItem.CollectionItemClass ItemClass) : base(AOwner, ItemClass)
	{
		FCustomizable = true;
	}
	
	/// <summary>
	/// Recursively iterates through all collections and their sub Clients.
	/// </summary>
	public void IterateClients(TActionClientsCollection Clients, [System.Runtime.InteropServices.In] Elrevia.Vcl.TActionProc ActionProc)
	{
		// Visits clients in order. Each client is handed to ActionProc, or refreshed when
		// ActionProc is null, and then its parent bar is resized. Only clients with items are
		// descended into, and the callback on a parent runs before its children are visited.
		// Clients without items, with or without an action bar, get only the callback and the
		// resize.
		if (Clients != null)
		{
			int Count = Clients.Count - 1;
			for (int I = 0; I <= Count; I++)
			{
				if (Clients[I].HasItems)
				{
					if (ActionProc != null)
					{
						ActionProc(Clients[I]);
					}
					else
					{
						Clients[I].Refresh();
					}
					IterateClients(Clients[I].Items, ActionProc);
					// The resize follows the child walk, so the bar is sized after its children
					// have changed.
					ResizeParentBar(Clients[I]);
				}
				else if (Clients[I].ActionBar != null)
				{
					if (ActionProc != null)
					{
						ActionProc(Clients[I]);
					}
					else
					{
						Clients[I].Refresh();
					}
					ResizeParentBar(Clients[I]);
				}
				else
				{
					if (ActionProc != null)
					{
						ActionProc(Clients[I]);
					}
					else
					{
						Clients[I].Refresh();
					}
					ResizeParentBar(Clients[I]);
				}
			}
		}
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public Elrevia.Vcl.TCustomActionManager ActionManager
	{
		get
		{
			Elrevia.Vcl.TCustomActionManager Result = GetActionManager();
			return Result;
		}
		
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public bool AutoHotKeys
	{
		get
		{
			bool Result = FAutoHotKeys;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In]
		set
		{
			SetAutoHotKeys(value);
		}
		
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public bool Customizable
	{
		get
		{
			bool Result = FCustomizable;
			return Result;
		}
		
		set
		{
			FCustomizable = value;
		}
		
	}
	
	static TActionClientsCollection()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
	}
	
	[System.CLSCompliantAttribute(false)]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public partial class CollectionFactory : TOwnedCollection.OwnedCollectionBase
	{
		public static CollectionFactory Instance;
		public CollectionFactory()
		{
			FInstanceTypeHandle = typeof(TActionClientsCollection).TypeHandle;
			FClassParent = TOwnedCollection.OwnedCollectionBase.Instance;
		}
		
		static CollectionFactory()
		{
			Instance = new TActionClientsCollection.CollectionFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionClientsCollection).TypeHandle);
		}
		
		public override object CreateInstance(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasTypeAttribute(typeof(TCollectionItem.CollectionItemClass))] TCollectionItem.CollectionItemClass ItemClass)
		{
			object Result = new TActionClientsCollection(AOwner, ItemClass);
			return Result;
		}
		
	}
	
	/// <summary>
	/// Claims a key by removing its first occurrence from Available; Pos is 1-based, hence I - 1.
	/// For example, Available "ABC" and key "B" give Pos 2, Available becomes "AC" and the result
	/// is true. A second "B" then gives 0 and false.
	/// </summary>
	private static bool UseAvailableHotkey([System.Runtime.InteropServices.In] ref BestDoingState Ad, [System.Runtime.InteropServices.In] string AHotkey)
	{
		int I = Elrevia.Delphi.Units.System.Pos(AHotkey, Ad.Available);
		bool Result = I != 0;
		if (Result)
		{
			Ad.Available = Ad.Available.Remove(I - 1, 1);
		}
		return Result;
	}
	
	/// <summary>
	/// Inserts an ampersand before the 1-based column AColumn; a column of 0 leaves the caption
	/// unchanged.
	/// </summary>
	private static void InsertHotkey(ref string ACaption, [System.Runtime.InteropServices.In] string AHotKey, int AColumn)
	{
		if (AColumn != 0)
		{
			ACaption = ACaption.Insert(AColumn - 1, "&");
		}
	}
	
	/// <summary>
	/// Records the current pass as the best: placed captions from Did, then the waiting clients
	/// with their current FCaption, and the unused keys in BestAvailable. BestCount counts only the
	/// placed captions, and later passes must beat that number.
	/// </summary>
	private static void SaveBest([System.Runtime.InteropServices.In] ref BestDoingState Ad)
	{
		Ad.Best.Assign(Ad.Did);
		Ad.BestCount = Ad.Did.Count;
		int Last = Ad.Doing.Count - 1;
		for (int I = 0; I <= Last; I++)
		{
			Ad.Best.AddObject((Ad.Doing.get_Objects(I) as TActionClient).FCaption, Ad.Doing.get_Objects(I));
		}
		Ad.BestAvailable = Ad.Available;
	}
	
	private static void ResizeParentBar([System.Runtime.InteropServices.In] Elrevia.Vcl.TActionClient Client)
	{
		// Only a client with a non-empty child collection causes a resize, of the bar found
		// through that collection's ParentItem.
		if (Client.Items.Count != 0)
		{
			Elrevia.Vcl.TActionClients Clients = Client.Items;
			if (Clients.ParentItem != null && Clients.ParentItem.ActionBar != null)
			{
				Clients.ParentItem.ActionBar.Resize();
			}
		}
	}
	
}

/// <summary>
/// Represents a collection of <see cref="Elrevia.Vcl.TActionBarItem">TActionBarItem
/// </see>s.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
public partial class TActionBars : TActionClientsCollection
{
	internal Elrevia.Vcl.TActionBarItem GetActionBar([System.Runtime.InteropServices.In] int Index)
	{
		Elrevia.Vcl.TActionBarItem Result = base[Index] as Elrevia.Vcl.TActionBarItem;
		return Result;
	}
	
	internal void SetShowHints([System.Runtime.InteropServices.In] bool Value)
	{
		// A change is pushed to every bar through DoShowHint; setting the current value again does
		// nothing.
		if (Value != FShowHint)
		{
			FShowHint = Value;
			IterateClients(this, DoShowHint);
		}
	}
	
	internal void SetHintShortCuts([System.Runtime.InteropServices.In] bool Value)
	{
		// The value lives on the global Application object, not in this collection, so every
		// TActionBars shares it. With no Application the value is dropped, and the getter then
		// reports false.
		if (Elrevia.Vcl.Units.Forms.Application != null)
		{
			Elrevia.Vcl.Units.Forms.Application.HintShortCuts = Value;
		}
	}
	
	internal bool GetHintShortCuts()
	{
		bool Result = false;
		if (Elrevia.Vcl.Units.Forms.Application != null)
		{
			Result = Elrevia.Vcl.Units.Forms.Application.HintShortCuts;
		}
		return Result;
	}
	
	protected internal void DoShowHint([System.Runtime.InteropServices.In] Elrevia.Vcl.TActionClient AClient)
	{
		// Only bar items that have an action bar are updated; other clients are skipped.
		if (AClient is Elrevia.Vcl.TActionBarItem && (AClient as Elrevia.Vcl.TActionBarItem).ActionBar != null)
		{
			Elrevia.Vcl.TActionBarItem Item = (Elrevia.Vcl.TActionBarItem) AClient;
			Item.ActionBar.ShowHint = FShowHint;
		}
	}
	
	protected internal override void Notify([System.Runtime.InteropServices.In] TCollectionItem Item, [System.Runtime.InteropServices.In] TCollectionNotification Action)
	{
		base.Notify(Item, Action);
		// When a bar item is deleted, its bar's FActionClient is cleared, so the bar no longer
		// refers to the removed item.
		if (Action == TCollectionNotification.cnDeleting && Item is Elrevia.Vcl.TActionBarItem)
		{
			Elrevia.Vcl.TActionBarItem BarItem = (Elrevia.Vcl.TActionBarItem) Item;
			if (BarItem.FActionBar != null)
			{
				BarItem.FActionBar.FActionClient = null;
			}
		}
	}
	
	public TActionBars(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasTypeAttribute(typeof(TCollectionItem.CollectionItemClass))] TCollectionItem.CollectionItemClass ItemClass) : base(AOwner, ItemClass)
	{
		// Unlike TActionClients, the hint settings are applied through their setters. Constructing
		// a TActionBars therefore writes true into Application.HintShortCuts, and if FShowHint is
		// not already true it walks the still-empty collection.
		FSessionCount = 0;
		ShowHints = true;
		HintShortCuts = true;
	}
	
	public Elrevia.Vcl.TActionBarItem Add()
	{
		Elrevia.Vcl.TActionBarItem Result = base.Add() as Elrevia.Vcl.TActionBarItem;
		return Result;
	}
	
	[System.Runtime.CompilerServices.IndexerName("ActionBars")]
	[System.ComponentModel.BrowsableAttribute(false)]
	public Elrevia.Vcl.TActionBarItem this[[System.Runtime.InteropServices.In] int Index]
	{
		get
		{
			Elrevia.Vcl.TActionBarItem Result = GetActionBar(Index);
			return Result;
		}
		
	}
	
	[System.ComponentModel.BrowsableAttribute(true)]
	[System.ComponentModel.DefaultValueAttribute((short) - 1)]
	public new bool Customizable
	{
		get
		{
			bool Result = base.Customizable;
			return Result;
		}
		
		set
		{
			base.Customizable = value;
		}
		
	}
	
	[System.ComponentModel.DefaultValueAttribute((short) - 1)]
	[System.ComponentModel.BrowsableAttribute(true)]
	public bool HintShortCuts
	{
		get
		{
			bool Result = GetHintShortCuts();
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In]
		set
		{
			SetHintShortCuts(value);
		}
		
	}
	
	[System.ComponentModel.DefaultValueAttribute(0)]
	[System.ComponentModel.BrowsableAttribute(true)]
	public int SessionCount
	{
		get
		{
			int Result = FSessionCount;
			return Result;
		}
		
		set
		{
			// A plain stored counter; these collections only zero it in the constructor and expose
			// it through this property.
			FSessionCount = value;
		}
		
	}
	
	[System.ComponentModel.BrowsableAttribute(true)]
	[System.ComponentModel.DefaultValueAttribute((short) - 1)]
	public bool ShowHints
	{
		get
		{
			bool Result = FShowHint;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In]
		set
		{
			SetShowHints(value);
		}
		
	}
	
	[System.CLSCompliantAttribute(false)]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public partial class ActionBarsFactory : TActionClientsCollection.CollectionFactory
	{
		public static ActionBarsFactory Instance;
		public ActionBarsFactory()
		{
			FInstanceTypeHandle = typeof(TActionBars).TypeHandle;
			FClassParent = TActionClientsCollection.CollectionFactory.Instance;
		}
		
		static ActionBarsFactory()
		{
			Instance = new TActionBars.ActionBarsFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionBars).TypeHandle);
		}
		
		public override object CreateInstance(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasTypeAttribute(typeof(TCollectionItem.CollectionItemClass))] TCollectionItem.CollectionItemClass ItemClass)
		{
			object Result = new TActionBars(AOwner, ItemClass);
			return Result;
		}
		
	}
	
	static TActionBars()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
	}
	
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
public partial class TActionListCollection : TOwnedCollection
{
	internal Elrevia.Vcl.TCustomActionManager GetActionManager()
	{
		// Uses as, so an owner of another type gives null instead of an exception.
		Elrevia.Vcl.TCustomActionManager Result = Owner() as Elrevia.Vcl.TCustomActionManager;
		return Result;
	}
	
	internal Elrevia.Vcl.TActionListItem GetListItem(int Index)
	{
		Elrevia.Vcl.TActionListItem Result = base[Index] as Elrevia.Vcl.TActionListItem;
		return Result;
	}
	
	internal void SetListItem(int Index, [System.Runtime.InteropServices.In] Elrevia.Vcl.TActionListItem Value)
	{
		// Assigning through the indexer copies Value's properties into the existing item with
		// Assign. The object at Index stays in place and Value remains a separate object.
		this[Index].Assign(Value);
	}
	
	public TActionListCollection(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasTypeAttribute(typeof(TCollectionItem.CollectionItemClass))] TCollectionItem.CollectionItemClass ItemClass) : base(AOwner, ItemClass)
	{
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public Elrevia.Vcl.TCustomActionManager ActionManager
	{
		get
		{
			Elrevia.Vcl.TCustomActionManager Result = GetActionManager();
			return Result;
		}
		
	}
	
	[System.Runtime.CompilerServices.IndexerName("ListItems")]
	[System.ComponentModel.BrowsableAttribute(false)]
	public Elrevia.Vcl.TActionListItem this[int Index]
	{
		get
		{
			Elrevia.Vcl.TActionListItem Result = GetListItem(Index);
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In]
		set
		{
			SetListItem(Index, value);
		}
		
	}
	
	[System.CLSCompliantAttribute(false)]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public partial class ListCollectionFactory : TOwnedCollection.OwnedCollectionBase
	{
		public static ListCollectionFactory Instance;
		public ListCollectionFactory()
		{
			FInstanceTypeHandle = typeof(TActionListCollection).TypeHandle;
			// Follows the same factory pattern as the others, with the parent set to the
			// owned-collection base factory's Instance.
			FClassParent = TOwnedCollection.OwnedCollectionBase.Instance;
		}
		
		static ListCollectionFactory()
		{
			Instance = new TActionListCollection.ListCollectionFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionListCollection).TypeHandle);
		}
		
		public override object CreateInstance(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasTypeAttribute(typeof(TCollectionItem.CollectionItemClass))] TCollectionItem.CollectionItemClass ItemClass)
		{
			object Result = new TActionListCollection(AOwner, ItemClass);
			return Result;
		}
		
	}
	
	static TActionListCollection()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
	}
	
}


#endregion 


}
