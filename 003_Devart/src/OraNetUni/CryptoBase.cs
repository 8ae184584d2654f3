/*
 * Abstract base for a keyed data transform bound to one NetStreamChannel. Subclasses supply the
 * transform, block writing, key and identity setup and size queries over raw buffers. The base
 * keeps the channel, its Packet settings and a working byte array. The constructor seeds the
 * random generator and runs the virtual Reset before it stores the channel.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace OraNetUni
{
	internal abstract partial class CryptoBase
	{
		protected internal abstract byte[] Transform(AnsiString keyText, AnsiString extraText, AnsiString dataText, bool flag);
		
		protected internal abstract void WriteBlock(byte kind, AnsiString keyText, AnsiString extraText, AnsiString dataText, uint length);
		
		protected internal abstract int ApplyKeyByte(byte kind, IntPtr buffer);
		
		public abstract void SetKey(AnsiString keyText, int length);
		
		public abstract int GetKeySize(IntPtr buffer);
		
		public abstract void SetIdentity(AnsiString keyText, AnsiString extraText, int length);
		
		public abstract int GetBlockLength(IntPtr buffer);
		
		/// <summary>
		/// Returns whatever Engine.ReadResponse returns for this buffer; channel is null when the
		/// caller omits it.
		/// </summary>
		protected internal int ReadData(IntPtr buffer, [DefaultParameterValue(null)] NetChannelCompressed channel)
		{
			int Result;
			Result = this.Engine.ReadResponse(buffer, channel); return Result;
		}
		
		/// <summary>
		/// The result comes from Engine.ReadSimpleResponse with the same buffer and channel.
		/// </summary>
		protected internal int WriteData(IntPtr buffer, [DefaultParameterValue(null)] NetChannelCompressed channel)
		{
			int Result;
			Result = this.Engine.ReadSimpleResponse(buffer, channel); return Result;
		}
		/// <summary>
		/// Set once in the constructor; every ReadData and WriteData call goes through it.
		/// </summary>
		internal NetStreamChannel Engine;
		internal NetConnectionHandle Settings;
		/// <summary>
		/// Working bytes for subclasses; Reset replaces it with a new array.
		/// </summary>
		protected internal byte[] Buffer;
		
		public CryptoBase(NetStreamChannel engine)
		{
			Elrevia.Delphi.Units.System.Randomize();
			// Reset runs before Engine is assigned, so an override of Reset must not use Engine or
			// Settings.
			this.Reset();
			this.Engine = engine;
			// Settings is read from the channel's Packet, so engine must be non-null or
			// construction fails here.
			this.Settings = this.Engine.Packet;
		}
		
		public virtual void Reset()
		{
			byte[] tmp = this.Buffer;
			var arr = new byte[0];
			byte[] target = arr;
			if (tmp != null)
			{
			  int c;
			  // Any positive length is forced back to zero, so nothing is copied and Buffer always
			  // ends up as a new empty array.
			  if ((c = tmp.Length) > 0)
			  {
			    c = 0;
			  }
			  if (c > 0)
			  {
			    System.Array.Copy(tmp, target, c);
			  }
			}
			this.Buffer = arr;
		}
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// The members below forward to TObjectHelper; the static ones take the class reference as
		/// Self instead of an instance.
		/// </summary>
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(CryptoBaseClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(CryptoBaseClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(CryptoBaseClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(CryptoBaseClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(CryptoBaseClass Self, ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(CryptoBaseClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(CryptoBaseClass Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
