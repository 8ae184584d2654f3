// Stand-in for the runtime library's DBClient/Provider/DSIntf types that callers name, which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// In-memory dataset component. Only its field and field-definition lists are used here.
	/// </summary>
	[TUnitName("Elrevia.Vcl.DBClient")]
	public partial class TClientDataSet : TDataSet
	{
		public TClientDataSet(Component AOwner) : base(AOwner)
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ClientDataSetFactory : TDataSet.DataSetFactory
		{
			public static ClientDataSetFactory Instance;
			public ClientDataSetFactory() { FInstanceTypeHandle = typeof(TClientDataSet).TypeHandle; FClassParent = TDataSet.DataSetFactory.Instance; }
			static ClientDataSetFactory() { Instance = new TClientDataSet.ClientDataSetFactory(); RuntimeHelpers.RunClassConstructor(typeof(TClientDataSet).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TClientDataSet(AOwner); }
		}
	}

	/// <summary>
	/// Node of the provider's tree of pending updates (no members are used).
	/// </summary>
	[TUnitName("Elrevia.Vcl.Provider")]
	public class TUpdateTree
	{
	}

	[TUnitName("Elrevia.Vcl.Provider")]
	public class TCustomPacketWriter
	{
	}

	[TUnitName("Elrevia.Vcl.Provider")]
	public class TDataPacketWriter : TCustomPacketWriter
	{
	}

	[TUnitName("Elrevia.Vcl.Provider")]
	public class TLocalAppServer
	{
	}

	public interface IProviderContainer
	{
	}

	[TUnitName("Elrevia.Vcl.Provider")]
	public class EDSWriter : Exception
	{
		public EDSWriter([In] string Message) : base(Message)
		{
		}
	}

	/// <summary>
	/// Records of the data-store interfaces (IDSBase, IDSCursor, IDSWriter); their fields are
	/// not used here.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct DSProps
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct DSIDXDesc
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct DSFLDDesc
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TDSDataPacketFldDesc
	{
	}

	/// <summary>
	/// Key buffer of a client dataset: native key data, the exclusive-range flag and the number
	/// of key fields.
	/// </summary>
	public struct TKeyBuffer
	{
		public IntPtr Data;
		public bool Exclusive;
		public int FieldCount;
	}

	/// <summary>
	/// Header written before a constraint's message and filter data: message length at 0, field
	/// index at 4, required flag at 8.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct FieldHeader
	{
		public int MessageLength;
		public int FieldIndex;
		public byte Required;
	}

	/// <summary>
	/// Holds a constraint or filter expression for the client dataset; FilterData is the
	/// expression's ANSI text followed by a zero byte.
	/// </summary>
	[TUnitName("Elrevia.Vcl.DBClient")]
	public class TExprParser
	{
		internal byte[] FFilterData = new byte[0];
		internal string FText = "";
		internal TFilterOptions FOptions;
		internal TParserOptions FParserOptions;
		internal string FFieldName = "";

		public void SetExprParams([In] string Text, TFilterOptions Options, TParserOptions ParserOptions, [In] string FieldName)
		{
			FText = Text ?? "";
			FOptions = Options;
			FParserOptions = ParserOptions;
			FFieldName = FieldName ?? "";
			byte[] text = Encoding.Default.GetBytes(FText);
			FFilterData = new byte[text.Length + 1];
			Array.Copy(text, FFilterData, text.Length);
		}

		public byte[] FilterData { get { return FFilterData; } }
		public int DataSize { get { return FFilterData.Length; } }
	}
}

namespace Elrevia.Vcl.Units
{
	using System.Runtime.InteropServices;

	public sealed partial class Provider
	{
		/// <summary>
		/// The Provider unit's SQL-info record (its fields are not used here). It sits in the unit class
		/// because an Elrevia.Vcl.TSQLInfo would make the data-access library's own TSQLInfo ambiguous
		/// wherever both namespaces are imported.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct TSQLInfo
		{
		}
	}
}
