/*
 * Holds a list of upplets together with a modification flag and two ETL dates, DateDernierETL and
 * DateDernierETLOK, which this class only stores and returns. Every constructor creates
 * FmrUppletList, which is exposed read-only through mrUppletList. Liberer frees each upplet, then
 * the list itself, and only then runs the base teardown. The nested factory builds instances
 * through the component class-info hierarchy, with one CreateInstance overload per constructor.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace mrInstantane
{
	
	/// <summary>
	/// TmrInstantane
	/// </summary>
	[TUnitName("mrInstantane")]
	public partial class TmrInstantane : mrComponent.TmrComponent
	{
		/// <summary>
		/// Owned list: Liberer frees its items together with the list.
		/// </summary>
		protected internal mrInstantane.TmrUppletList FmrUppletList;
		/// <summary>
		/// In this class, only the IsModified setter changes this flag.
		/// </summary>
		protected internal bool FIsModified;
		protected internal TDateTime FDateDernierETL;
		protected internal TDateTime FDateDernierETLOK;

		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)] [CLSCompliant(false)] public partial class TmrInstantaneFactory : mrComponent.TmrComponent.ComponentClass
		{
			/// <summary>
			/// Shared factory, created once by the static constructor below.
			/// </summary>
			public static TmrInstantaneFactory Instance;
			
			public TmrInstantaneFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(mrInstantane.TmrInstantane).TypeHandle;
				this.FClassParent = mrComponent.TmrComponent.ComponentClass.componentClass;
			}
			
			
			static TmrInstantaneFactory() 
			{
				Instance = new mrInstantane.TmrInstantane.TmrInstantaneFactory();
				// Forces the class constructor of TmrInstantane, and through it the unit's, to run
				// once Instance exists.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrInstantane.TmrInstantane).TypeHandle);
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object tmpnamedresult = new mrInstantane.TmrInstantane(aOwner);
				return tmpnamedresult;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList)
			{
				object tmpnamedresult = new mrInstantane.TmrInstantane(aOwner, aList);
				return tmpnamedresult;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom)
			{
				object tmpnamedresult = new mrInstantane.TmrInstantane(aOwner, aList, aNom);
				return tmpnamedresult;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
			{
				object tmpnamedresult = new mrInstantane.TmrInstantane(aOwner, aList, aNom, aTraductionListCommaText);
				return tmpnamedresult;
			}
			
			public override object CreateInstance()
			{
				object tmpnamedresult = new mrInstantane.TmrInstantane();
				return tmpnamedresult;
			}
		}
		
		/// <summary>
		/// This constructor and the constructors below all create FmrUppletList, which
		/// mrUppletList and Liberer both use.
		/// </summary>
		public TmrInstantane(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			this.FmrUppletList = new mrInstantane.TmrUppletList();
		}
		
		public override void Liberer()
		{
			int w;
			// Frees items from the last index down to 0. With Count 3, items 2, 1 and 0 are freed
			// and the loop stops at -1; an empty list gives -1 and skips the loop.
			w = this.FmrUppletList.Count - 1;
			if (w >= 0)
			{
				do
				{
					this.FmrUppletList[w].Free();
					--w;
				}
				while (w != -1);
			}
			// The list is freed only after its items, and base teardown runs last.
			this.FmrUppletList.Free();
			base.Liberer();
		}
		
		/// <summary>
		/// mrUppletList: TmrUppletList
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public mrInstantane.TmrUppletList mrUppletList
		{
			get
			{
				mrInstantane.TmrUppletList tmpnamedresult = this.FmrUppletList;
				return tmpnamedresult;
			}
		}
		
		/// <summary>
		/// IsModified: boolean
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool IsModified
		{
			get
			{
				bool tmpnamedresult = this.FIsModified;
				return tmpnamedresult;
			}
			set
			{
				this.FIsModified = value;
			}
		}
		
		/// <summary>
		/// DateDernierETL: TDateTime
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TDateTime DateDernierETL
		{
			get
			{
				TDateTime tmpnamedresult = this.FDateDernierETL;
				return tmpnamedresult;
			}
			set
			{
				this.FDateDernierETL = value;
			}
		}
		
		/// <summary>
		/// DateDernierETLOK: TDateTime
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TDateTime DateDernierETLOK
		{
			get
			{
				TDateTime tmpnamedresult = this.FDateDernierETLOK;
				return tmpnamedresult;
			}
			set
			{
				this.FDateDernierETLOK = value;
			}
		}
		
		static TmrInstantane() 
		{
			// Runs the unit's class constructor before this type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrInstantane.Units.mrInstantane).TypeHandle);
		}
		
		public TmrInstantane(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
		{
			this.FmrUppletList = new mrInstantane.TmrUppletList();
		}
		
		public TmrInstantane(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
			this.FmrUppletList = new mrInstantane.TmrUppletList();
		}
		
		public TmrInstantane(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
			this.FmrUppletList = new mrInstantane.TmrUppletList();
		}
		
		public TmrInstantane() : base()
		{
			this.FmrUppletList = new mrInstantane.TmrUppletList();
		}
	}
}
