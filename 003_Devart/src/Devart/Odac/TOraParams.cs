/*
 * A typed collection of TOraParam items that can also restore parameter values from the binary
 * "Data" property, which DefineProperties registers with ReadBinaryData as its reader. The
 * indexer, ParamByName and FindParam cast the base results to TOraParam, giving null for any item
 * of another type.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Elrevia.Vcl;

namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.Ora")]
	public class TOraParams : TDAParams
	{
		private const Elrevia.Vcl.TFieldType WideMemoFieldType = (Elrevia.Vcl.TFieldType)52;
		
		/// <summary>
		/// Stream layout: a version byte, then a 2-byte count. Each parameter then has a 1-byte
		/// name length and the name bytes, decoded with the system default encoding, and a 2-byte
		/// data type. Types that carry a value add a 4-byte size (string-like types only), a 2-byte
		/// data length and the data bytes. Every parameter ends with a null-flag byte, a table-flag
		/// byte and a 4-byte length, plus a parameter-type byte from version 2 on.
		/// </summary>
		internal void ReadBinaryData(TStream Stream)
		{
			byte B = default;
			string s = default;
			ushort DataType = default;
			byte[] Buffer = default;
			ushort w = default;
			ushort Count = default;
			byte V = default;
			uint Size = default;
			TOraParam Param = default;
			ushort WC = default;
			byte[] NameBuffer = default;
			nint DataPtr = default;
			Buffer = new byte[2048];
			Stream.ReadBuffer(ref B, 1);
			V = B;
			Stream.ReadBuffer(ref Count, 2);
			for (w = 0; w < Count; w++)
			{
				Stream.ReadBuffer(ref B, 1);
				NameBuffer = new byte[B];
				Stream.ReadBuffer(NameBuffer, B);
				s = System.Text.Encoding.Default.GetString(NameBuffer);
				Param = ParamByName(s);
				Stream.ReadBuffer(ref DataType, 2);
				Param.DataType = TOraDataTypesMap.MetaTOraDataTypesMap.Instance.GetFieldType(DataType);
				// Unknown, blob, memo and cursor types have no value bytes in the stream, so
				// reading goes straight to the flags.
				if (Param.DataType != Elrevia.Vcl.TFieldType.ftUnknown && Param.DataType != Elrevia.Vcl.TFieldType.ftBlob && Param.DataType != Elrevia.Vcl.TFieldType.ftMemo && Param.DataType != Elrevia.Vcl.TFieldType.ftCursor)
				{
					if (Param.DataType == Elrevia.Vcl.TFieldType.ftString || Param.DataType == Elrevia.Vcl.TFieldType.ftBlob || Param.DataType == Elrevia.Vcl.TFieldType.ftMemo || Param.DataType == Elrevia.Vcl.TFieldType.ftFixedChar || Param.DataType == Elrevia.Vcl.TFieldType.ftWideString || Param.DataType == WideMemoFieldType)
					{
						Stream.ReadBuffer(ref Size, 4);
						Param.Size = (int)Size;
					}
					Stream.ReadBuffer(ref WC, 2);
					// The buffer grows to WC + 2 so terminators still fit; for example, WC = 3000
					// gives 3002 bytes. The same buffer is reused for later parameters.
					if (WC + 2 > Buffer.Length)
					{
						Buffer = new byte[WC + 2];
					}
					Stream.ReadBuffer(Buffer, WC);
					// Single-byte string types get one zero terminator after the data, and wide
					// types get two. The bounds checks keep the index inside the buffer; for
					// example, WC = 10 writes Buffer[10] = 0.
					if ((Param.DataType == Elrevia.Vcl.TFieldType.ftString || Param.DataType == Elrevia.Vcl.TFieldType.ftMemo || Param.DataType == Elrevia.Vcl.TFieldType.ftFixedChar) && WC < Buffer.Length - 1)
					{
						Buffer[WC] = 0;
					}
					if (Param.DataType == Elrevia.Vcl.TFieldType.ftWideString || Param.DataType == WideMemoFieldType)
					{
						if (WC < Buffer.Length - 2)
						{
							Buffer[WC] = 0;
							Buffer[WC + 1] = 0;
						}
					}
					// Object-like types (ADT, array, reference, dataset) have their bytes consumed
					// but never assigned to the parameter.
					if (Param.DataType != Elrevia.Vcl.TFieldType.ftADT && Param.DataType != Elrevia.Vcl.TFieldType.ftArray && Param.DataType != Elrevia.Vcl.TFieldType.ftReference && Param.DataType != Elrevia.Vcl.TFieldType.ftDataSet)
					{
						// The whole buffer is copied to unmanaged memory, which is freed
						// as soon as SetData returns.
						DataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(Buffer.Length);
						try
						{
							System.Runtime.InteropServices.Marshal.Copy(Buffer, 0, DataPtr, Buffer.Length);
							Param.SetData(DataPtr);
						}
						finally
						{
							System.Runtime.InteropServices.Marshal.FreeHGlobal(DataPtr);
						}
					}
				}
				Stream.ReadBuffer(ref B, 1);
				// A nonzero flag clears the value that was just loaded.
				if (B != 0)
				{
					Param.Clear();
				}
				Stream.ReadBuffer(ref B, 1);
				Param.Table = B != 0;
				Stream.ReadBuffer(ref Size, 4);
				Param.Length = (int)Size;
				// Streams before version 2 leave the parameter's existing ParamType unchanged.
				if (V >= 2)
				{
					Stream.ReadBuffer(ref B, 1);
					Param.ParamType = (Elrevia.Vcl.TParamType)B;
				}
			}
		}
		
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TOraParam this[int Index]
		{
			get
			{
				TOraParam Result = default;
				Result = GetItem(Index);
				return Result;
			}
			set
			{
				SetItem(Index, value);
			}
		}
		
		internal TOraParam GetItem(int Index)
		{
			TOraParam Result = default;
			Result = base[Index] as Devart.Odac.TOraParam;
			return Result;
		}
		
		internal void SetItem(int Index, TOraParam Value)
		{
			base[Index] = Value;
		}
		
		protected internal override void DefineProperties(TFiler Filer)
		{
			Filer.DefineBinaryProperty("Data", new Elrevia.Vcl.TStreamProc(ReadBinaryData), null, false);
		}
		
		public TOraParams(System.MarshalByRefObject Owner) : base(TOraParam.MetaTOraParam.Instance)
		{
			FNeedsUpdateItem = true;
			FOwner = Owner;
		}
		
		public TOraParam ParamByName([System.Runtime.InteropServices.In] string Value)
		{
			TOraParam Result = default;
			Result = base.ParamByName(Value) as Devart.Odac.TOraParam;
			return Result;
		}
		
		public TOraParam FindParam([System.Runtime.InteropServices.In] string Value)
		{
			TOraParam Result = default;
			Result = base.FindParam(Value) as Devart.Odac.TOraParam;
			return Result;
		}
	}
}
