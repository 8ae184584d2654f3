/*
 * Holds the per-column value descriptors of one row together with the byte buffer their offsets
 * point into. The constructor makes one TMySqlBind for each column up front, so Binds has no null
 * entries; the buffer is set separately through Buffer.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlBindUni")]
	public partial class TMySqlBinds : System.IDisposable
	{
		protected internal TMySqlBind[] FBinds;
		protected internal byte[] FBuffer;

		/// <summary>One bind for each of Len columns.</summary>
		public TMySqlBinds(int Len)
		{
			// A negative count gives an empty array rather than an exception, as zero does.
			FBinds = new TMySqlBind[Len < 0 ? 0 : Len];
			for (int i = 0; i < FBinds.Length; i++)
				FBinds[i] = new TMySqlBind();
		}

		/// <summary>The binds hold managed memory only.</summary>
		public virtual void Dispose()
		{
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		/// <summary>
		/// Returns the array itself, so changes callers make to the binds are seen here.
		/// </summary>
		public TMySqlBind[] Binds
		{
			get { return FBinds; }
		}

		/// <summary>The row buffer the binds' offsets point into.</summary>
		public byte[] Buffer
		{
			get { return FBuffer; }
			set { FBuffer = value; }
		}

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class BindsFactory : Elrevia.Delphi.ClassReference
		{
			public static BindsFactory Instance;
			public BindsFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySqlBinds).TypeHandle;
			}
			
			static BindsFactory()
			{
				BindsFactory.Instance = new Devart.MyDac.TMySqlBinds.BindsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySqlBinds).TypeHandle);
			}
			
			public virtual System.Object CreateInstance(int Len)
			{
				System.Object Result;
				Result = new TMySqlBinds(Len);
				return Result;
			}
		}
	}
}
