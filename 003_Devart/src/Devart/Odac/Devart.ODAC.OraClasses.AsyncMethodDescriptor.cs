/*
 * Describes one piece of work for MethodInvokerThread. RunMethod is the delegate that thread runs,
 * and hWindow is the window it posts message 0x400 to once RunMethod returns or throws. The
 * remaining members forward object services (freeing, class name and parent queries, and field and
 * method lookup) to TObjectHelper, passing either this instance or the Self argument.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Marshal2 = System.Runtime.InteropServices.Marshal;
using Devart.Odac.Units;
using System;
	
namespace Devart.Odac 
{
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class AsyncMethodDescriptor
	{
		public RunHandler RunMethod;
		public ExceptionHandler EndMethod;
		/// <summary>
		/// Window that receives the completion message posted by MethodInvokerThread.
		/// </summary>
		public uint hWindow;

		public void Free()
			{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
			{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// The static forms take the object as Self and pass it to TObjectHelper unchanged.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(OraObjectFactory Self)
						{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(OraObjectFactory Self, 
			[In] string Name)
						{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(OraObjectFactory Self)
						{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(OraObjectFactory Self)
						{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(OraObjectFactory Self, 
			ClassReference AClass)
						{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(OraObjectFactory Self, 
			[In] string AName)
						{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(OraObjectFactory Self, 
			MemberInfo ACode)
						{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(
			[In] string AName)
						{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
			{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the unit's static initialization before the first descriptor is used.
		/// </summary>
		static AsyncMethodDescriptor()
			{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClasses).TypeHandle);
		}

		public AsyncMethodDescriptor()
			{
		}

	} // AsyncMethodDescriptor
}
