/*
 * Owns one unmanaged block of 20 pointer-sized slots whose address is exposed as StatusVector, and
 * frees that block on the first Dispose. The remaining members forward class-identity queries,
 * method and field lookup, and message dispatch to TObjectHelper without adding any logic.
 */
namespace Elrevia.Vcl
{
	internal partial class TIBStatusVector : System.IDisposable
	{
		internal System.IntPtr FStatusVector;
		
		protected internal bool Disposed_;
		
		/// <summary>
		/// The block is not zeroed, and it stays valid until Dispose.
		/// </summary>
		public unsafe TIBStatusVector()
		{
			this.FStatusVector = System.Runtime.InteropServices.Marshal.AllocHGlobal(20 * sizeof(System.IntPtr));
		}
		
		/// <summary>
		/// Disposed_ makes a second call do nothing, so the block is never freed twice.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(this.FStatusVector);
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Returns the raw address, which is no longer valid after Dispose.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.IntPtr StatusVector
		{
			get
			{
				System.IntPtr Result;
				Result = this.FStatusVector;
				return Result;
			}
		}
		
		/// <summary>
		/// Forwards to TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Each static class method takes the class reference as Self, casts it to ClassReference
		/// and forwards it to TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TIBStatusVectorClass Self)
		{
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TIBStatusVectorClass Self, [System.Runtime.InteropServices.In] string Name)
		{
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TIBStatusVectorClass Self)
		{
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TIBStatusVectorClass Self)
		{
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TIBStatusVectorClass Self, Elrevia.Delphi.ClassReference AClass)
		{
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TIBStatusVectorClass Self, [System.Runtime.InteropServices.In] string AName)
		{
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TIBStatusVectorClass Self, System.Reflection.MemberInfo ACode)
		{
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
		}

		/// <summary>
		/// FieldAddress and Dispatch pass the instance itself to TObjectHelper.
		/// </summary>
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the IB unit's static constructor before this type is used.
		/// </summary>
		static TIBStatusVector()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IB).TypeHandle);
		}
	}
}
