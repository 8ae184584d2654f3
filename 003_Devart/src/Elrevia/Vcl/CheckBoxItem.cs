/*
 * Keeps the state of one checkable list entry: a TCheckBoxState value, disabled and header flags,
 * and an untyped data slot. Checked is a boolean view over State. The class-level methods forward
 * to TObjectHelper, passing the instance or the metaclass given as Self, to give the item
 * Delphi-style object and metaclass behaviour.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	
	internal partial class CheckBoxItem
	{
		/// <summary>
		/// Maps true to cbChecked and false to cbUnchecked, overwriting whatever value State held
		/// before.
		/// </summary>
		internal void SetChecked(bool Check) 
		{
			if (Check)
			{
				this.FState = TCheckBoxState.cbChecked;
			}
			else
			{
				this.FState = TCheckBoxState.cbUnchecked;
			}
			return;
		}
		
		/// <summary>
		/// True only for cbChecked; every other State value reads as unchecked.
		/// </summary>
		internal bool GetChecked()
		{
			bool result = this.FState == TCheckBoxState.cbChecked;
			return result;
		}
		
		/// <summary>
		/// Static, so it can be called without an instance; always returns cbUnchecked.
		/// </summary>
		public static TCheckBoxState GetDefaultState()
		{
			TCheckBoxState result = TCheckBoxState.cbUnchecked;
			return result;
		}
		
		[Browsable(false)]
		public bool Checked
		{
			get
			{
				bool result = this.GetChecked();
				return result;
			}
			set
			{
				this.SetChecked(value);
				return;
			}
		}
		
		/// <summary>
		/// Raw access to FState, unlike Checked, which reduces it to a boolean.
		/// </summary>
		[Browsable(false)]
		public TCheckBoxState State
		{
			get
			{
				TCheckBoxState result = this.FState;
				return result;
			}
			set
			{
				this.FState = value;
				return;
			}
		}
		
		[Browsable(false)]
		public bool Disabled
		{
			get
			{
				bool result = this.FDisabled;
				return result;
			}
			set
			{
				this.FDisabled = value;
				return;
			}
		}
		
		[Browsable(false)]
		public bool Header
		{
			get
			{
				bool result = this.FHeader;
				return result;
			}
			set
			{
				this.FHeader = value;
				return;
			}
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
			return;
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		
		/// <summary>
		/// Class-level methods take the metaclass as Self instead of an instance and pass it
		/// straight to TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(CheckBoxMetaClass Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(CheckBoxMetaClass Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(CheckBoxMetaClass Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(CheckBoxMetaClass Self)
		{
			System.Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(CheckBoxMetaClass Self, ClassReference AClass) 
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(CheckBoxMetaClass Self, [In] string AName) 
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethod(4u)]
		public static string MethodName(
		CheckBoxMetaClass Self, 
		MemberInfo ACode) 
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		/// <summary>
		/// Instance-level lookup: returns whatever TObjectHelper finds for AName, typed as object.
		/// </summary>
		public object FieldAddress([In] string AName) 
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		/// <summary>
		/// Message is passed by ref, so TObjectHelper may replace the caller's object.
		/// </summary>
		public void Dispatch(ref object Message) 
		{
			TObjectHelper.Dispatch(this, ref Message);
			return ;
		}

		/// <summary>
		/// Forces the CheckLst unit's class constructor to run before this class is first used.
		/// </summary>
		static CheckBoxItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.CheckLst).TypeHandle);
		}
		
		internal object FData;

		/// <summary>
		/// Backing field for both State and Checked; because it is internal, other code in the
		/// assembly can set it directly without going through the properties.
		/// </summary>
		internal TCheckBoxState FState;

		internal bool FDisabled;

		internal bool FHeader;

	}
}
