using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Odac;

namespace OraNetUni
{
	/// <summary>The kind of call a statement of the direct protocol makes.</summary>
	internal enum ECallType
	{
		Statement
	}

	/// <summary>
	/// A statement of the direct protocol: its SQL text, kind, column (define) list and the
	/// outcome fields the response reader fills in (NetStreamChannel.ReadResponseDetails).
	/// </summary>
	[TUnitName("OraNetUni")]
	internal partial class NetChannelCompressed : NativeObject
	{
		internal NetStreamChannel Connection;
		internal AnsiString Sql;
		internal ECallType StatementType;
		internal TList Columns;
		internal int BatchSize;
		internal int Status;
		internal uint RowsAffected;
		internal int ExtendedCode;
		internal int ErrorCode;
		internal TRowId81 RowId;

		public NetChannelCompressed(NativeObject Parent) : base(Parent)
		{
			Columns = new TList();
		}

		static NetChannelCompressed()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}
}
