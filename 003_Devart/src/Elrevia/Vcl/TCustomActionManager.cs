/*
 * Holds the state and helpers behind the action manager's bar tree. Searches share a set of
 * fields: FindItemByCaption or FindItemByAction sets a compare callback and a target, FindItem
 * clears the result, and FindClient calls the callback for each client until one matches. Style
 * changes rebuild every bar's controls. Loaded restores saved settings and advances the session
 * counter that GetUsage compares against the priority schedule. Notification removes references to
 * actions, bars and action lists as they are destroyed, and saves the settings once when the
 * application terminates.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{

	public partial class TCustomActionManager : TCustomActionList
	{
		/// <summary>
		/// FAction, FCompareCaption, FCompareProc and FFoundClient are per-search state. They are
		/// overwritten by each search, so two searches cannot overlap.
		/// </summary>
		internal TCustomAction FAction;
		internal string FCompareCaption;
		internal TActionProc FCompareProc;
		internal TActionClientItem FFoundClient;
		internal string FFileName;
		internal bool FLoading;
		internal TStringList FPrioritySchedule;
		/// <summary>
		/// FSaved makes the save on termination happen only once.
		/// </summary>
		internal bool FSaved;
		internal TStyleChanged FOnStyleChanged;
		internal TActionBarStyle FStyle;

		internal void CompareCaption(TActionClient AClient)
		{
			if (AClient is TActionClientItem)
			{
				TActionClientItem ClientItem = (TActionClientItem)AClient;
				int _compareResult;
				string ClientItemCaption = ClientItem.Caption;
				string CompareCaption = FCompareCaption;
				// The comparison ignores case, so "File" matches "FILE".
				_compareResult = String.Compare(ClientItemCaption,CompareCaption,true);
				if (_compareResult == 0)
					FFoundClient = (AClient as TActionClientItem);
			}
		}

		internal void CompareAction(TActionClient AClient)
		{
			if (AClient is TActionClientItem)
			{
				TActionClientItem ClientItem = (TActionClientItem)AClient;
				if (object.Equals(ClientItem.Action, FAction))
					FFoundClient = (AClient as TActionClientItem);
			}
		}

		/// <summary>
		///  let's find that item that has matching caption/action!
		/// </summary>
		/// <returns>
		/// If found return the client, else nil.
		/// </returns>
		internal TActionClientItem FindItem() 
		{
			// The result is reset before the walk. FindClient stops calling the compare proc once
			// a match is set, so the first match in walk order is kept, and null means no match.
			FFoundClient = null;
			ActionBars.IterateClients(ActionBars,new TActionProc(this.FindClient));
			TActionClientItem _result = FFoundClient;
			return _result;
		}

		internal void SetActionBars([In] TActionBars Value)
		{
			FActionBars.Assign(Value);
		}

		/// <summary>
		/// Schedule lines have the form "name=value" with integer parts. When the schedule being
		/// assigned is blank, the user is asked: OK restores the default text and Cancel clears it. Either
		/// way the list is then sorted and its Objects cache is rebuilt.
		/// </summary>
		internal void SetPrioritySchedule([In] TStringList Value)
		{
			// A null or whitespace-only text counts as blank.
			if ((SysUtils.Trim(Value.Text)?.Length ?? 0) == 0)
			{
				if (Dialogs.MessageDlg(Consts.SRestoreDefaultSchedule,TMsgDlgType.mtConfirmation,TMsgDlgButtons.mbOK | TMsgDlgButtons.mbCancel,0) == Controls.mrOk)
					FPrioritySchedule.Text = ActnMan.cDefaultSchedule;
				else
					FPrioritySchedule.Clear();
			}
			else
			{
				// just generate exceptions that make sense
				SysUtils.StrToInt(Value.get_Names(0));
				// Only the first line is checked here. A later line that is not an integer raises
				// from the cache loop below, after the text has been assigned.
				SysUtils.StrToInt(Value.get_Values(Value.get_Names(0)));
				FPrioritySchedule.Assign(Value);
			}
			// The Objects cache is rebuilt after sorting, so each line keeps the number parsed
			// from its own value.
			FPrioritySchedule.CustomSort(new TStringListSortCompare(ActnMan.PrioritySort));
			int i = 0;
			int iLimit1 = FPrioritySchedule.Count - 1;
			int iLimit = i;
			if (iLimit1 >= iLimit)
			{
				iLimit1++;
				do
				{
					var Schedule = FPrioritySchedule;
					Schedule.set_Objects(i, SysUtils.StrToInt(Schedule.get_Values(Schedule.get_Names(i))) );
					i++;
				}
				while (i != iLimit1);
			}
		}

		internal bool IsPriorityScheduleStored()
		{
			int _compareResult;
			bool _result;
			string ThisScheduleText = FPrioritySchedule.Text;
			// The schedule is stored only when it differs from the default text, ignoring case.
			_compareResult = String.Compare(ActnMan.cDefaultSchedule,ThisScheduleText,true);
			_result = _compareResult != 0;
			return _result;
		}

		internal void SetLinkedActionLists([In] TActionListCollection Value)
		{
			if (FLinkedActionLists == null)
				FLinkedActionLists = new TActionListCollection(this,TActionListItem.TActionListItemFactory.Instance);
			FLinkedActionLists.Assign(Value);
		}

		internal bool IsLinkedActionListsStored()
		{
			// The field is tested first so that the lazy getter does not create a collection just
			// to count it.
			bool _result = (FLinkedActionLists != null) && (LinkedActionLists.Count > 0);
			return (_result);
		}

		internal bool IsActionBarsStored()
		{
			bool _result = ActionBars.Count > 0;
			return _result;
		}

		internal TActionListCollection GetLinkedActionLists()
		{
			if (FLinkedActionLists == null)
				FLinkedActionLists = new TActionListCollection(this,TActionListItem.TActionListItemFactory.Instance);
			TActionListCollection _result = FLinkedActionLists;
			return _result;
		}

		[return: TFileName]
		internal string GetFileName() 
		{
			string _result = FFileName;
			return _result;
		}

		internal void ReadStyleProp(TReader Reader)
		{
			string StyleName = Reader.ReadString();
			// An empty name leaves the style unchanged. A name that is not registered fails in the
			// lookup. At design time that failure is reported and swallowed, so loading goes on;
			// at run time it is rethrown.
			if (!string.IsNullOrEmpty(StyleName))
			{
				{
					try
					{
						Style = ActnMan.ActionBarStyles[ActnMan.ActionBarStyles.IndexOf(StyleName)];
					}
					catch (Exception e)
					{
						if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
						{
							if (Classes.ApplicationHandleException != null)
							{
								Classes.ApplicationHandleException.Invoke(e);
							}
							else
								SysUtils.ShowException(e, IntPtr.Zero);
						}
						else
							throw;
					}
				}
			}
		}

		internal void WriteStyleProp(TWriter Writer)
		{
			TActionBarStyle LStyle;
			// When no style is set, the first registered style's name is written.
			if (Style != null)
				LStyle = Style;
			else
				LStyle = ActnMan.ActionBarStyles[0];
			Writer.WriteString(LStyle.GetStyleName());
		}

		internal void SetStyle([In] TActionBarStyle Value)
		{
			// Assigning the style that is already set does nothing. Otherwise each bar that has a
			// control rebuilds it. A color map equal to the bar's default map is cleared to null,
			// while a different map is kept. Then the event fires and the designer is notified.
			if (!object.Equals(Style, Value))
			{
				FStyle = Value;
				int i = 0;
				int iLimit1 = ActionBars.Count - 1;
				int iLimit = i;
				if (iLimit1 >= iLimit)
				{
					iLimit1++;
					do
					{
						if (ActionBars[i].ActionBar != null)
						{
							ActionBars[i].ActionBar.RecreateControls();
							if (object.Equals(ActionBars[i].ActionBar.ColorMap, ActionBars[i].ActionBar.FDefaultColorMap))
								ActionBars[i].ActionBar.ColorMap = null;
							ActionBars[i].ActionBar.Invalidate();
						}
						i++;
					}
					while (i != iLimit1);
				}
				if (FOnStyleChanged != null)
					FOnStyleChanged.Invoke(this);
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
					ActnMan.NotifyDesigner(null);
			}
		}

		internal void ResetClientUsageData(TActionClient AClient)
		{
			if (AClient is TActionClientItem)
			{
				TActionClientItem ClientItem = (TActionClientItem)AClient;
				ClientItem.UsageCount = 0;
				// LastSession is set to the current session, so SessionsPassed in GetUsage starts
				// again from 0.
				ClientItem.LastSession = ActionBars.SessionCount;
			}
		}

		internal void SetFileName([TFileName] string Value) 
		{
			// Null and the empty string count as the same name.
			if ((Value ?? "") != (FFileName ?? ""))
				FFileName = Value;
		}

		protected internal override void Change()
		{
			base.Change();
			if (ActionBars != null)
				ActionBars.IterateClients(ActionBars,null);
		}

		protected internal TActionBars CreateActionBars() 
		{
			TActionBars _result = GetActionBarsClass().CreateInstance(this,GetActionBarItemClass()) as TActionBars;
			return _result;
		}

		protected internal override void DefineProperties(TFiler Filer)
		{
			{
				base.DefineProperties(Filer);
				// The style name is written when it differs from the ancestor's style. Without an
				// ancestor, it is written whenever a style is set.
				Filer.DefineProperty("StyleName",new TReaderProc(ReadStyleProp),new TWriterProc(WriteStyleProp),
					(Filer.Ancestor != null) ? !object.Equals(Style, (Filer.Ancestor as TCustomActionManager).Style) : Style != null);
			}
		}

		protected internal TActionClientItem FindActionClient(TContainedAction AnAction, [DefaultParameterValue(null)] TActionClientsCollection Clients)
		{
			int i, iLimit;
			TActionClientItem _result = null;
			// The search is depth-first: each client is tested before its children. The first
			// match stops all levels, because each recursive call breaks the parent loop on a
			// non-null result. A null Clients starts the search from ActionBars.
			if (Clients == null)
				Clients = ActionBars;
			int _iv = 0;
			iLimit = Clients.Count - 1;
			i = _iv;
			if (iLimit >= i)
			{
				iLimit++;
				do
				{
					if ((Clients[i] is TActionClientItem) && object.Equals((Clients[i] as TActionClientItem).Action, AnAction))
					{
						_result = (Clients[i] as TActionClientItem);
						break;
					}
					if (Clients[i].HasItems)
					{
						_result = FindActionClient(AnAction,Clients[i].Items);
						if (_result != null)
							break;
					}
					i++;
				}
				while (i != iLimit);
			}
			return _result;
		}

		protected internal TActionClient FindActionBar(TCustomActionBar ActionBar, [DefaultParameterValue(null)] TActionClientsCollection Clients)
		{
			int i, iLimit;
			TActionClient _result = null;
			if (Clients == null)
				Clients = ActionBars;
			int _iv = 0;
			iLimit = Clients.Count - 1;
			i = _iv;
			if (iLimit >= i)
			{
				iLimit++;
				do
				{
					// The search for a bar follows the same depth-first order as FindActionClient,
					// but it matches any client whose bar control is ActionBar.
					if (object.Equals(Clients[i].ActionBar, ActionBar))
					{
						_result = Clients[i];
						break;
					}
					if (Clients[i].HasItems)
					{
						_result = FindActionBar(ActionBar,Clients[i].Items);
						if (_result != null)
							break;
					}
					i++;
				}
				while (i != iLimit);
			}
			return _result;
		}

		/// <summary>
		/// just a helper
		/// </summary>
		protected internal void FindClient(TActionClient AClient)
		{
			if (AClient != null && FCompareProc != null && FFoundClient == null)
				FCompareProc.Invoke(AClient);
		}

		protected internal virtual TActionBars.ActionBarsFactory GetActionBarsClass()
		{
			TActionBars.ActionBarsFactory Result = TActionBars.ActionBarsFactory.Instance;
			if (FOnGetBarsClass != null)
				FOnGetBarsClass.Invoke(this,ref Result);
			if (Result == null)
				Result = TActionBars.ActionBarsFactory.Instance;
			return Result;
		}

		protected internal virtual TActionBarItem.TActionBarItemFactory GetActionBarItemClass()
		{
			TActionBarItem.TActionBarItemFactory Result = TActionBarItem.TActionBarItemFactory.Instance;
			if (FOnGetBarItemClass != null)
				FOnGetBarItemClass.Invoke(this,ref Result);
			if (Result == null)
				Result = TActionBarItem.TActionBarItemFactory.Instance;
			return Result;
		}

		protected internal virtual TActionClients.ClientsFactory GetActionClientsClass()
		{
			TActionClients.ClientsFactory Result = TActionClients.ClientsFactory.Instance;
			if (FOnGetClientsClass != null)
				FOnGetClientsClass.Invoke(this,ref Result);
			if (Result == null)
				Result = TActionClients.ClientsFactory.Instance;
			return Result;
		}

		protected internal virtual bool GetUsage(TActionClientItem AnItem)
		{
			int i;
			// A UsageCount of -1 or an empty schedule always counts as used.
			bool _result = (AnItem.UsageCount == -1) || (PrioritySchedule.Count == 0);
			if (!(_result))
			{
				int SessionsPassed = ActionBars.SessionCount - AnItem.LastSession;
				i = 0;
				// i ends at the smaller of UsageCount and Count. If it reaches Count, it drops
				// back to the last row. For example, with 3 rows, UsageCount 1 selects row 1, and
				// UsageCount 5 selects row 2. The item counts as used while the sessions since
				// LastSession stay below that row's cached number.
				for (; i < PrioritySchedule.Count && AnItem.UsageCount > i; i++) ;
				if (i == PrioritySchedule.Count)
					--i;
				_result = SessionsPassed < (int)PrioritySchedule.get_Objects(i);
			}
			return _result;
		}

		protected internal bool HasLinkedActionLists() 
		{
			// The field is tested, so calling this never creates the collection.
			bool _result = FLinkedActionLists != null;
			return _result;
		}

		protected internal override void Loaded()
		{
			int i, iLimit;
			base.Loaded();
			if (!(FLoading))
			{
				// At run time, an existing settings file replaces the streamed bars. Otherwise the
				// streamed bars are only wired to their controls. The session count goes up once
				// per run-time load, and GetUsage measures from it.
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && System.IO.File.Exists(FFileName))
					LoadFromFile(FFileName);
				else
					SetupActionBars(FActionBars);
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
					ActionBars.FSessionCount++;
				int _iv = 0;
				iLimit = ActionBars.Count - 1;
				i = _iv;
				if (iLimit >= i)
				{
					iLimit++;
					do
					{
						if ((ActionBars[i].ActionBar != null) && object.Equals(ActionBars[i].ActionBar.ColorMap, ActionBars[i].ActionBar.FDefaultColorMap))
							ActionBars[i].ActionBar.ColorMap = null;
						i++;
					}
					while (i != iLimit);
				}
			}
		}

		protected internal void LoadMenu(TActionClients Clients, TMenuItem AMenu)
		{
			int i, iLimit;
			TActionClientItem Item;
			int _iv = 0;
			iLimit = AMenu.Count - 1;
			i = _iv;
			if (iLimit >= i)
			{
				iLimit++;
				do
				{
					Item = Clients.Add();
					Item.Caption = AMenu.get_Items(i).Caption;
					// Each menu item becomes a client item with the same caption and action. Each
					// action is moved into this manager's list, and submenus are copied
					// recursively into the item's children.
					Item.Action = (AMenu.get_Items(i).Action as TContainedAction);
					if (Item.Action != null)
						Item.Action.ActionList = this;
					if (AMenu.get_Items(i).Count > 0)
						LoadMenu(Item.Items,AMenu.get_Items(i));
					i++;
				}
				while (i != iLimit);
			}
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent,Operation);
			// This check runs on every notification, so the first one after the application has
			// terminated saves the settings to FFileName.
			if (Forms.Application.Terminated && ((FFileName?.Length ?? 0) > 0) && !(FSaved))
			{
				SaveToFile(FFileName);
				FSaved = true;
			}
			if (Operation == TOperation.opRemove && (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
			{
				if (AComponent is TContainedAction)
				{
					TActionClientItem Item = FindActionClient(AComponent as TContainedAction, null);
					TList LPositions = new TList();
					try
					{
						// FindActionClient is called again after each delete until no item uses
						// the action, so every item with that action is removed, not just the
						// first.
						if (Item != null)
						{
							do
							{
								if (Item.ActionClients.ParentItem.ActionBar != null)
								{
									// Each affected bar has alignment disabled before its item is
									// deleted. The finally block calls EnableAlign once for each
									// entry added, so a bar added several times is re-enabled the
									// same number of times.
									Item.ActionClients.ParentItem.ActionBar.DisableAlign();
									LPositions.Add(Item.ActionClients.ParentItem.ActionBar);
								}
								Item.ActionClients.Delete(Item.Index);
								Item = FindActionClient(AComponent as TContainedAction, null);
							}
							while (Item != null);
						}
					}
					finally 
					{
						int i = 0;
						int iLimit1 = LPositions.Count - 1;
						int iLimit = i;
						if (iLimit1 >= iLimit)
						{
							iLimit1++;
							do
							{
								if (LPositions.get_Items(i) != null)
									(LPositions.get_Items(i) as TCustomActionBar).EnableAlign();
								i++;
							}
							while (i != iLimit1);
						}
						LPositions.Free();
					}
				}
				else if (AComponent is TCustomActionBar)
				{
					// The destroyed bar is unlinked from both the live tree and the default
					// snapshot. FindActionBar falls back to ActionBars when FDefaultActionBars is
					// null.
					TActionClient LActionClient = FindActionBar(AComponent as TCustomActionBar,FActionBars);
					if (LActionClient != null)
						LActionClient.FActionBar = null;
					LActionClient = FindActionBar(AComponent as TCustomActionBar,FDefaultActionBars);
					if (LActionClient != null)
						LActionClient.FActionBar = null;
				}
				else if ((AComponent is TCustomActionList) && (FLinkedActionLists != null))
				{
					// The list is scanned from the end, and only the first entry that points to
					// the removed action list is deleted.
					int i = LinkedActionLists.Count - 1;
					if (i >= 0)
					{
						do
						{
							if (object.Equals(FLinkedActionLists[i].ActionList, AComponent))
							{
								FLinkedActionLists.Delete(i);
								break;
							}
							i--;
						}
						while (i != -1);
					}
				}
			}
		}

		/// <summary>
		/// The parameter hides the ActionBars property of the same name, so only the collection
		/// passed in is set up. An empty collection does nothing. Each client with a bar control
		/// links that control to the client, then resizes, aligns and takes the client's
		/// visibility.
		/// </summary>
		protected internal void SetupActionBars(TActionClientsCollection ActionBars)
		{
			if (ActionBars.Count != 0)
			{
				int i = 0;
				int iLimit1 = ActionBars.Count - 1;
				int iLimit = i;
				if (iLimit1 >= iLimit)
				{
					iLimit1++;
					do
					{
						if (ActionBars[i].ActionBar != null)
						{
							ActionBars.InternalRethinkHotkeys(true);
							ActionBars[i].ActionBar.ActionClient = ActionBars[i];
							ActionBars[i].ActionBar.Resize();
							ActionBars[i].ActionBar.RequestAlign();
							ActionBars[i].ActionBar.Visible = ActionBars[i].Visible;
						}
						i++;
					}
					while (i != iLimit1);
				}
			}
		}

		protected internal override void SetImages(TCustomImageList Value)
		{
			int i, j, jLimit1, iLimit1;
			// Whether the images really change is decided before the base call, because afterwards
			// Images already equals Value. Nothing is recalculated while the component is being
			// destroyed. Only the controls of the items directly under each bar get CalcBounds.
			bool _compareResult = !object.Equals(Value, Images) && (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0;
			base.SetImages(Value);
			if (_compareResult == true)
			{
				int _iv = 0;
				iLimit1 = ActionBars.Count - 1;
				i = _iv;
				if (iLimit1 >= i)
				{
					iLimit1++;
					do
					{
						int _iv1 = 0;
						jLimit1 = ActionBars[i].Items.Count - 1;
						j = _iv1;
						if (jLimit1 >= j)
						{
							jLimit1++;
							do
							{
								if (ActionBars[i].Items[j].Control != null)
									ActionBars[i].Items[j].Control.CalcBounds();
								j++;
							}
							while (j != jLimit1);
						}
						i++;
					}
					while (i != iLimit1);
				}
			}
		}

		protected internal bool Loading
		{
			// True only while LoadFromStream is running.
			get { return FLoading; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TGetBarItemClassEvent get_OnGetBarItemClass()
		{
			TGetBarItemClassEvent _result = FOnGetBarItemClass;
			return _result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnGetBarItemClass(TGetBarItemClassEvent Value)
		{
			FOnGetBarItemClass = Value;
		}

		[BrowsableAttribute(false)]
		protected internal event TGetBarItemClassEvent OnGetBarItemClass
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { set_OnGetBarItemClass(value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnGetBarItemClass(), value)) set_OnGetBarItemClass(null); }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TGetBarsClassEvent get_OnGetBarsClass()
		{
			TGetBarsClassEvent _result = FOnGetBarsClass;
			return _result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnGetBarsClass(TGetBarsClassEvent Value)
		{
			FOnGetBarsClass = Value;
		}

		[BrowsableAttribute(false)]
		protected internal event TGetBarsClassEvent OnGetBarsClass
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { set_OnGetBarsClass(value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnGetBarsClass(), value)) set_OnGetBarsClass(null); }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TGetClientsClassEvent get_OnGetClientsClass()
		{
			TGetClientsClassEvent _result = FOnGetClientsClass;
			return _result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnGetClientsClass(TGetClientsClassEvent Value)
		{
			FOnGetClientsClass = Value;
		}

		[BrowsableAttribute(false)]
		protected internal event TGetClientsClassEvent OnGetClientsClass
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { set_OnGetClientsClass(value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnGetClientsClass(), value)) set_OnGetClientsClass(null); }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TGetClientItemClassEvent get_OnGetClientItemClass()
		{
			TGetClientItemClassEvent _result = FOnGetClientItemClass;
			return _result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnGetClientItemClass(TGetClientItemClassEvent Value)
		{
			FOnGetClientItemClass = Value;
		}

		[BrowsableAttribute(false)]
		protected internal event TGetClientItemClassEvent OnGetClientItemClass
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { set_OnGetClientItemClass(value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnGetClientItemClass(), value)) set_OnGetClientItemClass(null); }
		}
	} // ~TCustomActionManager
}
