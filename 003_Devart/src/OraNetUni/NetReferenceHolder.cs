/*
 * Counts references to one shared object and frees it through TObjectHelper when the holder is
 * released. The count starts at 1 and AddReference raises it. Free lowers the count and frees the
 * object and the holder when it reaches zero. Release frees the object at once and then lowers the
 * count. Assigned reports whether the object is still held.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace OraNetUni
{
	internal partial class NetReferenceHolder
	{
		
		public NetReferenceHolder(object Ref)
		{
			this.RefCount = 1;
			this.Instance = Ref;
		}
		
		/// <summary>
		/// Example: after one AddReference the count is 2; the first Free leaves 1 with Instance
		/// kept, and the second frees Instance and then the holder. At count 0 the call does
		/// nothing.
		/// </summary>
		public void Free()
		{
			if (this != null)
			{
			  if (this.RefCount > 0)
			  {
			    this.RefCount--;
			    if (this.RefCount == 0)
			    {
			      if (this.Instance != null)
			      {
			        Elrevia.Delphi.TObjectHelper.Free(this.Instance);
			        this.Instance = null;
			      }
			      Elrevia.Delphi.TObjectHelper.Free(this);
			    }
			  }
			}
		}
		
		/// <summary>
		/// Unlike Free, any call made while the count is positive frees the object. With count 2,
		/// Release frees Instance and sets it to null, leaving count 1 and Assigned false.
		/// </summary>
		public void Release()
		{
			if (this != null)
			{
			  if (this.RefCount > 0)
			  {
			    if (this.Instance != null)
			    {
			      Elrevia.Delphi.TObjectHelper.Free(this.Instance);
			      this.Instance = null;
			    }
			    this.RefCount--;
			    if (this.RefCount == 0)
			    {
			      Elrevia.Delphi.TObjectHelper.Free(this);
			    }
			  }
			}
		}
		
		/// <summary>
		/// There is no upper check; each call needs a matching later Free or Release before the
		/// holder can reach zero.
		/// </summary>
		public void AddReference()
		{
			this.RefCount++;
		}
		
		[Browsable(false)]
		public bool Assigned
		{
			get
			{
				bool Result;
				Result = this.IsAssigned(); return Result;
			}
		}
		internal int RefCount;
		public object Instance;
		
		internal bool IsAssigned()
		{
			bool Result = false;
			Result = this.Instance != null;
			return Result;
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(NetReferenceHolderFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(NetReferenceHolderFactory Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(NetReferenceHolderFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(NetReferenceHolderFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(NetReferenceHolderFactory Self, ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(NetReferenceHolderFactory Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(NetReferenceHolderFactory Self, MemberInfo ACode)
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
