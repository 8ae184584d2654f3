/*
 * Exposes a localization component, TsiLang, as a thin public subclass of TsiCustomLang in which
 * every member forwards straight to the inherited one and adds no logic of its own. String-list
 * data comes through get_/set_ method pairs with a stored_ predicate. Scalar settings come through
 * properties tagged Browsable and DefaultValue for designers, and the language-change notification
 * comes through synchronized accessors plus an event. A nested factory builds owned TsiLang
 * instances, and its static constructor forces TsiLang's, which in turn forces the raltaLia unit
 * class's, so first use of the factory also initializes both of those types.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

//TsiLang
namespace raltaLia
{
	/// <summary>
	/// The unit attribute carries the same name as the unit class whose static constructor TsiLang
	/// forces to run.
	/// </summary>
	[TUnitNameAttribute("raltaLia")]
	public class TsiLang : TsiCustomLang
	{
		#region Property Captions

		/// <summary>
		/// Reads the inherited Captions on every call rather than caching it, so the result
		/// reflects the base object's current list; the same get/set/stored triple repeats for each
		/// TStrings-valued member below.
		/// </summary>
		public TStrings get_Captions()
		{
			TStrings result = base.Captions;
			return result;
		}

		public void set_Captions(TStrings Value)
		{
			base.Captions = Value;
		}

		/// <summary>
		/// Calls the base predicate non-virtually and returns its answer unchanged, so changing the
		/// rule for this list means changing TsiCustomLang, not this wrapper.
		/// </summary>
		public bool stored_Captions()
		{
			return base.stored_Captions();
		}

		#endregion Property Captions

		#region Property Hints

		public TStrings get_Hints()
		{
			TStrings result = base.Hints;
			return result;
		}

		public void set_Hints(TStrings Value)
		{
			base.Hints = Value;
		}

		public bool stored_Hints()
		{
			return base.stored_Hints();
		}

		#endregion Property Hints

		#region Property DisplayLabels

		public TStrings get_DisplayLabels()
		{
			TStrings result = base.DisplayLabels;
			return result;
		}

		public void set_DisplayLabels(TStrings Value)
		{
			base.DisplayLabels = Value;
		}

		public bool stored_DisplayLabels()
		{
			return base.stored_DisplayLabels();
		}

		#endregion Property DisplayLabels

		#region Property Strings

		public TStrings get_Strings()
		{
			TStrings result = base.Strings;
			return result;
		}

		public void set_Strings(TStrings Value)
		{
			base.Strings = Value;
		}

		public bool stored_Strings()
		{
			return base.stored_Strings();
		}

		#endregion Property Strings

		#region Property Fonts

		public TStrings get_Fonts()
		{
			TStrings result = base.Fonts;
			return result;
		}

		public void set_Fonts(TStrings Value)
		{
			base.Fonts = Value;
		}

		public bool stored_Fonts()
		{
			return base.stored_Fonts();
		}

		#endregion Property Fonts

		#region Property MultiLines

		public TStrings get_MultiLines()
		{
			TStrings result = base.MultiLines;
			return result;
		}

		public void set_MultiLines(TStrings Value)
		{
			base.MultiLines = Value;
		}

		public bool stored_MultiLines()
		{
			return base.stored_MultiLines();
		}

		#endregion Property MultiLines

		#region Property DlgsCaptions

		public TStrings get_DlgsCaptions()
		{
			TStrings result = base.DlgsCaptions;
			return result;
		}

		public void set_DlgsCaptions(TStrings Value)
		{
			base.DlgsCaptions = Value;
		}

		public bool stored_DlgsCaptions()
		{
			return base.stored_DlgsCaptions();
		}

		#endregion Property DlgsCaptions

		#region Property OtherStrings

		public TStrings get_OtherStrings()
		{
			TStrings result = base.OtherStrings;
			return result;
		}

		public void set_OtherStrings(TStrings Value)
		{
			base.OtherStrings = Value;
		}

		public bool stored_OtherStrings()
		{
			return base.stored_OtherStrings();
		}

		#endregion Property OtherStrings

		#region Property Locales

		public TStrings get_Locales()
		{
			TStrings result = base.Locales;
			return result;
		}

		public void set_Locales(TStrings Value)
		{
			base.Locales = Value;
		}

		public bool stored_Locales()
		{
			return base.stored_Locales();
		}

		#endregion Property Locales

		#region Property CharSets

		public TStrings get_CharSets()
		{
			TStrings result = base.CharSets;
			return result;
		}

		public void set_CharSets(TStrings Value)
		{
			base.CharSets = Value;
		}

		public bool stored_CharSets()
		{
			return base.stored_CharSets();
		}

		#endregion Property CharSets

		#region Property Collections

		public TStrings get_Collections()
		{
			TStrings result = base.Collections;
			return result;
		}

		public void set_Collections(TStrings Value)
		{
			base.Collections = Value;
		}

		public bool stored_Collections()
		{
			return base.stored_Collections();
		}

		#endregion Property Collections

		#region Property NumOfLanguages

		/// <summary>
		/// DefaultValue only tells designers and serializers which value counts as the default; it
		/// does not initialize the property, whose starting value comes from the base class.
		/// </summary>
		[DefaultValue(1)]
		[Browsable(true)]
		public int NumOfLanguages
		{
		get
		{
			int result = base.NumOfLanguages;
			return result;
		}
		set
		{
			base.NumOfLanguages = value;
		}
		}

		#endregion Property NumOfLanguages

		#region Property ActiveLanguage

		/// <summary>
		/// Forwards exactly like NumOfLanguages; no check between ActiveLanguage and NumOfLanguages
		/// is done here, so any such check lives in the base setter.
		/// </summary>
		[DefaultValue(1)]
		[Browsable(true)]
		public int ActiveLanguage
		{
		get
		{
			int result = base.ActiveLanguage;
			return result;
		}
		set
		{
			base.ActiveLanguage = value;
		}
		}

		#endregion Property ActiveLanguage

		#region Property ChangeLocales

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool ChangeLocales
		{
		get
		{
			bool result = base.ChangeLocales;
			return result;
		}
		// The In attribute only affects interop marshaling; ordinary managed callers see a plain
		// setter.
		[param: In]
		set
		{
			base.ChangeLocales = value;
		}
		}

		#endregion Property ChangeLocales

		#region Property LangDispatcher

		[Browsable(true)]
		public TsiLangDispatcher LangDispatcher
		{
		get
		{
			TsiLangDispatcher result = base.LangDispatcher;
			return result;
		}
		[param: In]
		set
		{
			base.LangDispatcher = value;
		}
		}

		#endregion Property LangDispatcher

		#region Property OnChangeLanguage

		/// <summary>
		/// Synchronized on an instance method locks on this object, so this getter, the setter
		/// below and the event's add and remove accessors all serialize against each other per
		/// TsiLang instance.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChangeLanguage()
		{
			TNotifyEvent result = base. get_OnChangeLanguage();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnChangeLanguage(TNotifyEvent Value)
		{
			base. set_OnChangeLanguage(Value);
		}

		/// <summary>
		/// Adding a handler combines it into the base event and removing it takes it off there, so
		/// the handler is registered on the base event itself, not on a separate list in this
		/// class.
		/// </summary>
		public event TNotifyEvent OnChangeLanguage
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				base.OnChangeLanguage += value;
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnChangeLanguage -= value;
			}
		}

		#endregion Property OnChangeLanguage

		#region Property LangDelim

		[Browsable(true)]
		[DefaultValue((short)9)]
		public byte LangDelim
		{
			get
			{
				byte result = base.LangDelim;
				return result;
			}
			set
			{
				base.LangDelim = value;
			}
		}

		#endregion Property LangDelim

		#region Property DoNotTranslate

		public TStrings get_DoNotTranslate()
		{
			TStrings result = base.DoNotTranslate;
			return result;
		}

		public void set_DoNotTranslate(TStrings Value)
		{
			base.DoNotTranslate = Value;
		}

		public bool stored_DoNotTranslate()
		{
			return base.stored_DoNotTranslate();
		}

		#endregion Property DoNotTranslate

		#region Property LangNames

		[Browsable(true)]
		public TStrings LangNames
		{
		get
		{
			TStrings result = base.LangNames;
			return result;
		}
		[param: In]
		set
		{
			base.LangNames = value;
		}
		}

		#endregion Property LangNames

		#region Property Language

		/// <summary>
		/// The string Language sits beside the numeric ActiveLanguage; both simply forward, so any
		/// link between them is kept by the base class.
		/// </summary>
		[Browsable(true)]
		public String Language
		{
			get
			{
				String result = base.Language;
				return result;
			}
			[param: In]
			set
			{
				base.Language = value;
			}
		}

		#endregion Property Language

		#region Property TranslateType

		[DefaultValue((short)0)]
		[Browsable(true)]
		public TTranslateType TranslateType
		{
			get
			{
				TTranslateType result = base.TranslateType;
				return result;
			}
			set
			{
				base.TranslateType = value;
			}
		}

		#endregion Property TranslateType

		#region Property Options

		[Browsable(true)]
		[DefaultValue((short)0)]
		public TsiLangOptions Options
		{
			get
			{
				TsiLangOptions result = base.Options;
				return result;
			}
			[param: In]
			set
			{
				base.Options = value;
			}
		}

		#endregion Property Options

		#region Property NeedAllDlgs

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool NeedAllDlgs
		{
			get
			{
				bool result = base.NeedAllDlgs;
				return result;
			}
			[param: In]
			set
			{
				base.NeedAllDlgs = value;
			}
		}

		#endregion Property NeedAllDlgs

		#region Property ChangingCursor

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public TCursor ChangingCursor
		{
			get
			{
				TCursor result = base.ChangingCursor;
				return result;
			}
			set
			{
				base.ChangingCursor = value;
			}
		}

		#endregion Property ChangingCursor

		#region Property ExcludedProperties

		public TStrings get_ExcludedProperties()
		{
			TStrings result = base.ExcludedProperties;
			return result;
		}

		public void set_ExcludedProperties(TStrings Value)
		{
			base.ExcludedProperties = Value;
		}

		public bool stored_ExcludedProperties()
		{
			return base.stored_ExcludedProperties();
		}

		#endregion Property ExcludedProperties

		#region Property DoRaiseExceptions

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool DoRaiseExceptions
		{
			get
			{
				bool result = base.DoRaiseExceptions;
				return result;
			}
			set
			{
				base.DoRaiseExceptions = value;
			}
		}

		#endregion Property DoRaiseExceptions

		#region Property ExtendedTranslations

		/// <summary>
		/// Unlike the other list members this one carries TsiExtendedItems, and the In attribute on
		/// the setter's parameter only matters for interop marshaling.
		/// </summary>
		public TsiExtendedItems get_ExtendedTranslations()
		{
			TsiExtendedItems result = base.ExtendedTranslations;
			return result;
		}

		public void set_ExtendedTranslations([In] TsiExtendedItems Value)
		{
			base.ExtendedTranslations = Value;
		}

		public bool stored_ExtendedTranslations()
		{
			return base.stored_ExtendedTranslations();
		}

		#endregion Property ExtendedTranslations

		#region MetaClass of TsiLang

		/// <summary>
		/// Per-class factory object: it records TsiLang's type handle and a parent factory, and
		/// creates TsiLang instances through CreateComponent; the attributes hide it from COM and
		/// mark it not CLS-compliant.
		/// </summary>
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class LanguageComponentFactory : TsiCustomLang.ClassFactory
		{
			/// <summary>
			/// Assigned by the static constructor, which the runtime runs before this field can
			/// first be read.
			/// </summary>
			public static LanguageComponentFactory Instance;

			/// <summary>
			/// FInstanceTypeHandle ties this factory to TsiLang, and FClassParent links it to a
			/// factory member of TsiCustomLang.ClassFactory, mirroring the TsiLang-to-TsiCustomLang
			/// inheritance.
			/// </summary>
			public LanguageComponentFactory()
			{
				FInstanceTypeHandle = typeof(TsiLang).TypeHandle;
				FClassParent = TsiCustomLang.ClassFactory.Instance2;
			}

			/// <summary>
			/// Builds the singleton first, then forces TsiLang's static constructor, which itself
			/// forces the raltaLia unit class's; RunClassConstructor does nothing for a type
			/// already initialized, so reaching this chain repeatedly causes no second
			/// initialization.
			/// </summary>
			static LanguageComponentFactory()
			{
				Instance = new TsiLang.LanguageComponentFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TsiLang).TypeHandle);
			}

			/// <summary>
			/// Returns a new TsiLang owned by AOwner, typed as object to match the base factory
			/// signature; the owner passes through TsiLang's constructor to TsiCustomLang
			/// unchanged.
			/// </summary>
			public override System.Object CreateComponent(Component AOwner)
			{
				System.Object result = new TsiLang(AOwner);
				return result;
			}
		}

		#endregion

		/// <summary>
		/// Forces the static constructor of the raltaLia unit class to run before any TsiLang member
		/// is first used.
		/// </summary>
		static TsiLang()
		{
		// RunClassConstructor runs a static constructor at most once, so this call is a no-op when
		// the unit class was already initialized, for example through another type.
		RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
		}
		/// <summary>
		/// The body is empty: all setup, including whatever AOwner is used for, happens in the
		/// TsiCustomLang constructor.
		/// </summary>
		public TsiLang(Component AOwner) : base(AOwner)
		{
		}
	}
}

//TsiLang
