/*
 * Supplies fixed default answers to a set of virtual queries: property get and set report an
 * assertion failure carrying the property number and return false, the connect mode is 1, database
 * history is off, and the five enabled checks all return true. Each of these answers is virtual,
 * so a subclass can replace any of them on its own. The static helpers take the nested
 * ConnectDialogServiceFactory as Self, and the instance helpers take this; both kinds forward to
 * TObjectHelper. The static constructor runs the UniProvider unit's initialisation first.
 */
namespace Devart.UniDac
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [Elrevia.Delphi.TUnitName("Devart.UniDac.UniProvider")]
    public partial class TConnectDialogService
    {
        /// <summary>
        /// Any property id that reaches this base version is handled as unsupported. The id is
        /// turned into text and passed to AssertionFailed with a source location, Value is ignored,
        /// and if that call returns, the method gives back false.
        /// </summary>
        public virtual bool SetProp(int Prop, [System.Runtime.InteropServices.In, Elrevia.Vcl.Variant] object Value)
        {
            Elrevia.Delphi.Units.System.AssertionFailed(SysUtils.IntToStr(Prop), @"D:\Projects\Delphi\Dac\UniDac\Source\UniProvider.pas", 0x266);
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// Follows the same pattern as SetProp: the id is reported through AssertionFailed, Value
        /// is never assigned, and false is returned if control gets past the assertion.
        /// </summary>
        public virtual bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value)
        {
            Elrevia.Delphi.Units.System.AssertionFailed(SysUtils.IntToStr(Prop), @"D:\Projects\Delphi\Dac\UniDac\Source\UniProvider.pas", 0x260);
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// The base class answers with the fixed mode 1, and only an override changes it.
        /// </summary>
        public virtual int GetConnectMode()
        {
            int Result = 1;
            return Result;
        }

        /// <summary>
        /// Database history stays off unless a subclass overrides this to return true.
        /// </summary>
        public virtual bool UseDatabaseHistory()
        {
            bool Result = false;
            return Result;
        }

        public virtual string GetDefaultDatabase()
        {
            string Result = "";
            return Result;
        }

        /// <summary>
        /// All five of the Enabled queries answer true here, so each input they cover stays enabled
        /// until a subclass turns it off.
        /// </summary>
        public virtual bool UsernameEnabled()
        {
            bool Result = true;
            return Result;
        }

        public virtual bool PasswordEnabled()
        {
            bool Result = true;
            return Result;
        }

        public virtual bool ServerEnabled()
        {
            bool Result = true;
            return Result;
        }

        public virtual bool DatabaseEnabled()
        {
            bool Result = true;
            return Result;
        }

        public virtual bool PortEnabled()
        {
            bool Result = true;
            return Result;
        }

        /// <summary>
        /// The static helpers from here on accept a ConnectDialogServiceFactory as Self instead of
        /// an object instance and hand it straight to the matching TObjectHelper call.
        /// </summary>
        [TMethod(0x4)]
        public static string ClassName(ConnectDialogServiceFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(0x4)]
        public static bool ClassNameIs(ConnectDialogServiceFactory Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(0x4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ConnectDialogServiceFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(0x4)]
        public static Type ClassInfo(ConnectDialogServiceFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(0x4)]
        public static bool InheritsFrom(ConnectDialogServiceFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(0x4)]
        public static MemberInfo MethodAddress(ConnectDialogServiceFactory Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(0x4)]
        public static string MethodName(ConnectDialogServiceFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// The instance helpers below pass this instead of a factory, so they can only be called on
        /// a live object.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        static TConnectDialogService()
        {
            // Running the UniProvider unit's class constructor here makes its initialisation
            // happen before the first use of this type, whichever member is touched first.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
        }
    }
}
