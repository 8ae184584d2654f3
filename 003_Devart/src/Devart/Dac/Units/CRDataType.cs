/*
 * Declares three static holder types whose static constructors force the type initializers of the
 * classes they depend on to run in a fixed order, then call their own initialization hooks.
 * CRTypes also republishes stream seek origins and System.Xml writer states, formatting modes and
 * node kinds under short names. CRVioHttp holds a command character table and two response
 * prefixes. The runtime runs each type initializer at most once, so a repeated request for an
 * already initialized type does nothing.
 */
namespace Devart.Dac.Units
{
	using System;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System.Xml;

	
	
	using Devart.Dac.Units;
	
	public sealed class CRTypes
	{
		/// <summary>
		/// These three are const, so their values are copied into calling code at compile time,
		/// unlike the static XML fields below, which are read at run time.
		/// </summary>
		public const TSeekOrigin soFromBeginning = TSeekOrigin.soBeginning;
		public const TSeekOrigin soFromCurrent = TSeekOrigin.soCurrent;
		public const TSeekOrigin soFromEnd = TSeekOrigin.soEnd;
		public static WriteState wsAttribute = WriteState.Attribute;

		public static WriteState wsClosed = WriteState.Closed;

		public static WriteState wsContent = WriteState.Content;

		public static WriteState wsElement = WriteState.Element;

		public static WriteState wsStart = WriteState.Start;

		public static Formatting fmtNone = Formatting.None;

		public static Formatting fmtIndented = Formatting.Indented;

		public static XmlNodeType ntNone = XmlNodeType.None;

		public static XmlNodeType ntElement = XmlNodeType.Element;

		public static XmlNodeType ntAttribute = XmlNodeType.Attribute;

		public static XmlNodeType ntEndElement = XmlNodeType.EndElement;

		public static XmlNodeType ntComment = XmlNodeType.Comment;

		public static XmlNodeType ntDeclaration = XmlNodeType.XmlDeclaration;

		public static XmlNodeType ntDocumentType = XmlNodeType.DocumentType;

		public static XmlNodeType ntText = XmlNodeType.Text;

		/// <summary>
		/// Runs the System, Classes and SysUtils initializers before InitializeTypes, so that hook
		/// can rely on them.
		/// </summary>
		static CRTypes()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			InitializeTypes();
		}

		/// <summary>
		/// Has no body, so the static constructor's only effect is the dependency chain above.
		/// </summary>
		public static void InitializeTypes()
		{
		}
	}
	
	public sealed class CRVioHttp
	{
		internal static char[] SScriptCommands;

		internal static string[] SScriptResponseFlags;

		static CRVioHttp()
		{
			// Both tables are filled first, before any dependency initializer is triggered.
			SScriptCommands = new char[6]
			{
				'x',
				'r',
				'w',
				'l',
				'c',
				't'
			};
			// Two three-character prefixes, each ending in a colon.
			SScriptResponseFlags = new string[2]
			{
				"OK:",
				"ER:"
			};
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SyncObjs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Win32Timer).TypeHandle);
			// CRTypes is initialized here, before CRDataBuffer is triggered below.
			RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRVio).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRHttp).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRBase64).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRVioTcp).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRDataBuffer).TypeHandle);
			InitializeVioHttp();
		}

		public static void InitializeVioHttp()
		{
		}
	}


	public sealed class CRDataBuffer
	{
		static CRDataBuffer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			// When reached through CRVioHttp, CRTypes has already been initialized, so this call
			// then has no effect.
			RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
			InitializeDataBuffer();
		}

		public static void InitializeDataBuffer()
		{
		}
	}
}
