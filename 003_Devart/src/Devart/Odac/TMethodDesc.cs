/*
 * Describes one asynchronous call: the method to run, a completion method, and the window that
 * receives the completion message. The other members give the class the usual object services by
 * forwarding to TObjectHelper. The static ones take a MethodDescFactory class reference as Self in
 * place of an instance.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Devart.Odac
{
    [TUnitName("Devart.Odac.OraClassesUni")]
    public partial class TMethodDesc
    {
        /// <summary>
        /// MethodThread.Execute invokes this with no arguments on the worker thread.
        /// </summary>
        public TRunMethod RunMethod;
        public TEndMethod EndMethod;
        /// <summary>
        /// MethodThread posts its completion message to this window whether the call succeeded or
        /// threw.
        /// </summary>
        public uint hWindow;
        /// <summary>
        /// MethodThread.Destroy calls this on the descriptor it was given, so the thread owns that
        /// descriptor.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
            
        }
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static string ClassName(TMethodDesc.MethodDescFactory @Self)
        {
            return TObjectHelper.ClassName(@Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(TMethodDesc.MethodDescFactory @Self, string Name)
        {
            return TObjectHelper.ClassNameIs(@Self, Name);
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TMethodDesc.MethodDescFactory @Self)
        {
            return TObjectHelper.ClassParent(@Self);
        }
        
        [TMethod(4u)]
        public static System.Type ClassInfo(TMethodDesc.MethodDescFactory @Self)
        {
            return TObjectHelper.ClassInfo(@Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(TMethodDesc.MethodDescFactory @Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(@Self, AClass);
        }
        
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TMethodDesc.MethodDescFactory @Self, string AName)
        {
            return TObjectHelper.MethodAddress(@Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(TMethodDesc.MethodDescFactory @Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(@Self, ACode);
        }
        
        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces the OraClassesUni unit's static initialization to run before any member of this
        /// class is used.
        /// </summary>
        static TMethodDesc()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClassesUni).TypeHandle);
        }
    }
}
