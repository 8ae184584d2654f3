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
		Statement,
		Alter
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

		/// <summary>
		/// Defines the output column Position (1-based) of the statement: the CallbackBinder the
		/// caller added to Columns for it keeps the value buffer, its size and type, and the
		/// indicator and length locations. Returns the binder's handle in Define.
		/// </summary>
		public int DefineColumn(ref IntPtr Define, IntPtr errorHandle, uint Position, IntPtr Value, int ValueSize, ushort DataType, IntPtr Indicator, IntPtr Length, uint Mode, IntPtr ReturnCode)
		{
			CallbackBinder Binder = Columns[(int)Position - 1] as CallbackBinder;
			Binder.FirstPointer = Value;
			Binder.FirstSize = (uint)ValueSize;
			Binder.Int16Value = DataType;
			Binder.SecondPointer = Indicator;
			Binder.ArgHandle = Length;
			Define = Binder.Handle;
			return 0;
		}

		/// <summary>
		/// Executes the statement Iterations times. The message layout of a statement execution is
		/// not in this repository, so this raises the direct protocol's "not supported" error.
		/// </summary>
		public int ExecuteQuery(IntPtr errorHandle, uint Iterations, uint Mode)
		{
			OraNetUni.Units.OraNetUni.RaiseNotSupported();
			return -1;
		}

		static NetChannelCompressed()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}
}
