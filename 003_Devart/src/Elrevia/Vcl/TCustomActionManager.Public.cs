/*
 * Builds and maintains a tree of action bars and their client items, and saves and restores that
 * tree through a component stream or a file. The constructor creates the bar collection and a
 * priority schedule whose integer values are cached in the list's Objects. The add, delete and
 * find methods edit or search that tree. The find methods first set shared search fields and then
 * walk every client. LoadFromStream keeps a copy of the bars as they were before loading, so a
 * failed load can be rolled back and ResetActionBar can restore one bar later.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{

	public partial class TCustomActionManager
	{
		public TCustomActionManager(Component AOwner) : base(AOwner)
		{
			// Clearing csInheritable in the component style flags stops this component from being
			// treated as inheritable.
			TComponentHelper.set_FComponentStyle(this,TComponentHelper.get_FComponentStyle(this) & ~TComponentStyle.csInheritable);
			FActionBars = CreateActionBars();
			FPrioritySchedule = new TStringList();
			// Each schedule line has the form name=value. The loop below caches the integer value
			// of each line in Objects, where GetUsage reads it. A line whose value is not an
			// integer makes StrToInt raise here.
			FPrioritySchedule.Text = ActnMan.cDefaultSchedule;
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
			// A default style is chosen only for a new component dropped in the designer. While a
			// form is loading, the style comes from the stream through ReadStyleProp.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 &&
				(TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && (ActnMan.ActionBarStyles != 
				null))
				FStyle = ActnMan.ActionBarStyles[ActnMan.ActionBarStyles.IndexOf(ActnMan.DefaultActnBarStyle) ];
		}

		public override void Destroy()
		{
			// Disposed_ makes a second call do nothing. Each owned collection is set to null after
			// it is freed, so nothing keeps a reference to a freed object.
			if (!(Disposed_))
			{
				FPrioritySchedule?.Free();
				FPrioritySchedule = null;
				FActionBars?.Free();
				FActionBars = null;
				FDefaultActionBars?.Free();
				FDefaultActionBars = null;
				if (FLinkedActionLists != null)
				{
					FLinkedActionLists.Free();
					FLinkedActionLists = null;
				}
				base.Destroy();
				Disposed_ = true;
			}
		}

		public virtual TActionClientItem.TActionClientItemFactory GetActionClientItemClass()
		{
			TActionClientItem.TActionClientItemFactory Result = TActionClientItem.TActionClientItemFactory.Instance;
			// The handler can swap in another factory. If it returns null, the default factory is
			// used, so callers never receive null.
			if (FOnGetClientItemClass != null)
				FOnGetClientItemClass.Invoke(this,ref Result);
			if (Result == null)
				Result = TActionClientItem.TActionClientItemFactory.Instance;
			return Result;
		}

		public TActionClientItem AddAction(TCustomAction AnAction, TActionClient AClient, [DefaultParameterValue(true)] bool After)
		{
			TActionClientItem _result = null;
			// The result is null when the client is null or is not in a collection. The new item
			// goes directly after the client when After is true and otherwise takes the client's
			// own index. For example, with a client at index 2, the item lands at 3, or at 2 if
			// After is false.
			if (AClient != null && AClient.Collection != null)
			{
				_result = AClient.Collection.Add() as TActionClientItem;
				_result.Index = AClient.Index + (After ? 1 : 0);
				_result.Action = AnAction;
			}
			return _result;
		}

		public TActionClientItem AddCategory(string ACategory, TActionClient AClient, [DefaultParameterValue(true)] bool After)
		{
			int i, iLimit1, iLimit;
			TActionClientItem _result = null;
			TContainedAction[] Actions = default(TContainedAction[]);
			// The actions of the category are gathered from this manager first and then from each
			// linked list, in that order. The new item gets one child per gathered action, in the
			// same order.
			if (AClient != null)
			{
				ActnMan.AddActions(ref Actions,this,ACategory);
				int _iv = 0;
				iLimit1 = LinkedActionLists.Count - 1;
				i = _iv;
				if (iLimit1 >= i)
				{
					iLimit1++;
					do
					{
						ActnMan.AddActions(ref Actions,LinkedActionLists[i].ActionList,ACategory);
						i++;
					}
					while (i != iLimit1);
				}
				_result = GetActionClientItemClass().CreateInstance(null) as TActionClientItem;
				_result.Caption = ACategory;
				_result.Collection = AClient.Collection;
				_result.Index = AClient.Index + (After ? 1 : 0);
				int _iv1 = 0;
				iLimit = (Actions != null ? Actions.Length : 0) - 1;
				i = _iv1;
				if (iLimit >= i)
				{
					iLimit++;
					do
					{
						_result.Items.Add().Action = Actions[i];
						i++;
					}
					while (i != iLimit);
				}
				_result.Control.Enabled = true;
			}
			return _result;
		}

		public TActionClientItem AddSeparator(TActionClientItem AnItem, [DefaultParameterValue(true)] bool After)
		{
			TActionClientItem _result = null;
			// The new item has the caption "|". It is placed in the item list of AnItem's parent,
			// beside AnItem. The result is null if AnItem is null or not in a collection.
			if (AnItem != null && AnItem.ActionClients != null)
			{
				_result = new TActionClientItem(null);
				_result.Caption = "|";
				_result.Collection = AnItem.ParentItem.Items;
				_result.Index = AnItem.Index + (After ? 1 : 0);
			}
			return _result;
		}

		public override void Assign(MarshalByRefObject Source)
		{
			base.Assign(Source);
			if (Source is TCustomActionManager)
			{
				ActionBars.Assign((Source as TCustomActionManager).ActionBars);
				FileName = (Source as TCustomActionManager).FileName;
				// Images are copied only when this manager already has an image list.
				if (Images != null)
					Images.Assign((Source as TCustomActionManager).Images);
				PrioritySchedule.Assign((Source as TCustomActionManager).PrioritySchedule);
				// The source's field is tested directly so that its lazy getter does not create an
				// empty collection just to be copied. This manager's collection is created on
				// demand by LinkedActionLists.
				if ((Source as TCustomActionManager).FLinkedActionLists != null)
					LinkedActionLists.Assign((Source as TCustomActionManager).LinkedActionLists);
			}
		}

		// just a shorthand for deleting an action
		public void DeleteActionItems(params TCustomAction[] Actions)
		{
			int i = 0;
			TActionClientItem _item;
			// A null or empty array makes the loop run zero times. For each action, only the first
			// item found is freed.
			int iLimit1 = (Actions != null ? Actions.Length : 0) - 1;
			int iLimit = i;
			if (iLimit1 >= iLimit)
			{
				iLimit1++;
				do
				{
					_item = FindItemByAction(Actions[i]);
					_item?.Free();
					i++;
				}
				while (i != iLimit1);
			}
		}

		// just a shorthand for deleting an item
		public void DeleteItem(string Caption)
		{
			TActionClientItem _item;
			FFoundClient = null;
			FCompareCaption = Caption;
			_item = FindItemByCaption(Caption);
			_item?.Free();
		}

		public TActionClientItem FindItemByCaption(string ACaption)
		{
			// The callback and its target are stored in fields before FindItem runs, because
			// FindClient reads them during the walk.
			FCompareProc = new TActionProc(CompareCaption);
			FCompareCaption = ACaption;
			TActionClientItem _result = FindItem();
			return _result;
		}

		public TActionClientItem FindItemByAction(TCustomAction Action)
		{
			FCompareProc = new TActionProc(CompareAction);
			FAction = Action;
			TActionClientItem _result = FindItem();
			return _result;
		}

		public void LoadFromFile([In] string Filename)
		{
			TFileStream S = new TFileStream(Filename,(ushort)(SysUtils.fmOpenRead | SysUtils.fmShareDenyWrite));
			try 
			{
				try 
				{
					LoadFromStream(S);
				}
				catch (Exception)
				{
					// The stream is freed and set to null here, so that the finally block does not
					// free it a second time. The error is then shown to the user and not rethrown.
					// Answering Yes deletes the settings file that could not be read.
					S.Free();
					S = null;
					if (Dialogs.MessageDlg(SysUtils.Format(Consts.SErrorLoadingFile,new object[] { Filename }),
						TMsgDlgType.mtError, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo,0) == Controls.mrYes)
						SysUtils.DeleteFile(Filename);
				  }
			}
			finally
			{
				S?.Free();
			}
		}

		public void LoadFromStream(TStream S)
		{
			// The whole source stream is copied into memory before the component is read from it.
			TMemoryStream TempStream = new TMemoryStream();
			// FLoading stays set while reading, so Loaded does not load the file again or repeat
			// its session setup.
			FLoading = true;
			try 
			{
				// The snapshot is taken before reading. It serves to roll back on failure, and
				// ResetActionBar and Notification use it afterwards.
				FDefaultActionBars = CreateActionBars();
				FDefaultActionBars.Assign(ActionBars);
				try 
				{
					TempStream.LoadFromStream(S);
					TempStream.Position = 0;
					TempStream.ReadComponent(this);
					base.Loaded();
					SetupActionBars(ActionBars);
				}
				catch (Exception)
				{
					// The bars are restored from the snapshot before the exception is passed on to
					// the caller.
					FActionBars.Assign(FDefaultActionBars);
					throw; // throw the exception
				}
			}
			finally
			{
				 FLoading = false;
				 TempStream.Free();
			}
		}

		public void ResetActionBar(int Index)
		{
			if (FDefaultActionBars != null)
			{
				// The bar control is detached during Assign and then reattached, so the item takes
				// the default contents but stays bound to the same control. Nothing happens before
				// a stream has been loaded.
				TCustomActionBar _tempActionBar = FActionBars[Index].ActionBar;
				FActionBars[Index].ActionBar = null;
				FActionBars.get_Items(Index).Assign(FDefaultActionBars.get_Items(Index));
				FActionBars[Index].ActionBar = _tempActionBar;
			}
		}

		public void ResetUsageData()
		{
			ActionBars.IterateClients(ActionBars,new TActionProc(ResetClientUsageData));
		}

		public void SaveToFile([In] string Filename)
		{
			// Any failure, whether opening the file or writing to it, is caught by the outer
			// handler. It shows a message and does not rethrow.
			State = TActionListState.asNormal;
			try 
			{
				TStream S;
				var FullName = System.IO.Path.GetFullPath(Filename);
				S = new TFileStream(FullName,Classes.fmCreate);
				try 
				{
					// Errors while writing are passed on, so they show the same message as a
					// failure to create the file.
					SaveToStream(S);
				}
				catch (Exception)
				{
					throw;
				}
				finally
				{
					S.Free();
				}
			}
			catch (Exception)
			{
				Dialogs.ShowMessage(Consts.SUnableToSaveSettings);
			}
		}

		public void SaveToStream(TStream S)
		{
			TMemoryStream TempStream = new TMemoryStream();
			try 
			{
				// The component is written to memory first and then copied, so S receives nothing
				// if writing the component fails.
				TempStream.WriteComponent(this);
				TempStream.Position = 0;
				S.CopyFrom(TempStream,TempStream.Size);
			}
			finally
			{
				TempStream.Free();
			}
		}

		public TActionBars ActionBars
		{
			get
			{
				TActionBars _result = FActionBars;
				return _result;
			}
			[param: In]
			set { SetActionBars(value); }
		}

		/// <summary>
		/// The stored_ methods tell the streaming system whether to write the matching property.
		/// </summary>
		public bool stored_ActionBars()
		{
			bool _result = IsActionBarsStored();
			return _result;
		}

		[BrowsableAttribute(false)]
		public TActionBars DefaultActionBars
		{
			get 
			{
				// This stays null until LoadFromStream has run.
				TActionBars _result = FDefaultActionBars;
				return _result;
			}
		}

		public TActionListCollection LinkedActionLists
		{
			get
			{
				TActionListCollection _result = GetLinkedActionLists();
				return _result;
			}
			[param: In]
			set { SetLinkedActionLists(value); }
		}

		public bool stored_LinkedActionLists() 
		{
			bool _result = IsLinkedActionListsStored();
			return _result;
		}

		[BrowsableAttribute(false)]
		public string FileName
		{
			[return: TFileName]
			get { return GetFileName(); }
			[param: TFileName]
			set { SetFileName(value); }
		}

		[BrowsableAttribute(false)]
		public TCustomImageList Images
		{
			get { return base.Images; }
			set { base.Images = value; }
		}

		public TStringList PrioritySchedule
		{
			get
			{
				TStringList _result = FPrioritySchedule;
				return _result;
			}
			[param: In]
			set { SetPrioritySchedule(value); }
		}

		public bool stored_PrioritySchedule()
		{
			bool _result = IsPriorityScheduleStored();
			return _result;
		}

		[BrowsableAttribute(false)]
		public TActionBarStyle Style
		{
			get 
			{
				TActionBarStyle _result = FStyle;
				return _result;
			}
			[param: In]
			set { SetStyle(value); }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TStyleChanged get_OnStyleChanged()
		{
			TStyleChanged _result = FOnStyleChanged;
			return _result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStyleChanged(TStyleChanged Value)
		{
			FOnStyleChanged = Value;
		}

		[BrowsableAttribute(false)]
		public event TStyleChanged OnStyleChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { set_OnStyleChanged(value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnStyleChanged(), value)) set_OnStyleChanged(null); }
		}

		static TCustomActionManager()
		{
			// Forces the static initializer of ActnMan to run, so its default schedule and style
			// list are ready before any instance uses them.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
		}
	}	// ~TCustomActionManager
}
