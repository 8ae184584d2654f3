/*
 * Declares the abstract base for action bar styles; a subclass has to supply only GetStyleName.
 * Every other member forwards to TObjectHelper, passing either this instance or the given class
 * reference unchanged. The static members take the class reference as an explicit Self parameter,
 * so they work with no instance. The static constructor first runs the ActnMan unit's class
 * constructor.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    #pragma warning disable CS1591

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public abstract partial class TActionBarStyle : object
    {
        /// <summary>
        /// Each concrete style returns its name here. This base class keeps no name field of its
        /// own.
        /// </summary>
        public abstract string GetStyleName();

        /// <summary>
        /// Releases the instance through TObjectHelper rather than by any logic in this class.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// Class-level queries like this one receive Self explicitly, so they can be called with a
        /// class reference and no object.
        /// </summary>
        [TMethodAttribute(4)]
        public static string ClassName(ClassReference Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethodAttribute(4)]
        public static bool ClassNameIs(ClassReference Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethodAttribute(4)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
public static Elrevia.Delphi.ClassReference ClassParent(ClassReference Self)
{
    return TObjectHelper.ClassParent(Self);
}
        [TMethodAttribute(4)]
        public static System.Type ClassInfo(ClassReference Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        /// <summary>
        /// Returns the helper's answer for whether Self descends from AClass. No check is made in
        /// this class.
        /// </summary>
        [TMethodAttribute(4)]
        public static bool InheritsFrom(ClassReference Self, Elrevia.Delphi.ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(ClassReference Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethodAttribute(4)]
        public static string MethodName(ClassReference Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Looks up a field by name on this instance through the helper.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        /// <summary>
        /// Message is passed by reference, so the helper may replace the caller's object.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Forces the ActnMan unit's class constructor to run before this type is used.
        /// </summary>
        static TActionBarStyle()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
        }
        public TActionBarStyle()
        {
        }
    }
}
