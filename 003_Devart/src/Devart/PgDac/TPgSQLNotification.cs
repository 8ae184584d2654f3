/*
 * Holds one notification's PID, Name and Message, and exposes object-style members that each
 * forward unchanged to TObjectHelper. Instance members pass this, while the static ones take a
 * NotificationClass as Self. The static constructor makes sure PgClassesUni has been initialised
 * before any member here runs.
 */
namespace Devart.PgDac
{
    using Elrevia.Delphi;
    using Devart.PgDac.Units;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLNotification
    {
        public int PID;
        public string Name;
        public string Message;

        /// <summary>
        /// Free hands this instance to TObjectHelper; the three fields are not cleared here.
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

        /// <summary>
        /// The static forms take Self explicitly, so they can be called with a NotificationClass
        /// and no instance; each returns whatever TObjectHelper returns.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(NotificationClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(NotificationClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(NotificationClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(NotificationClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(NotificationClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(NotificationClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(NotificationClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by reference, so TObjectHelper may replace the caller's object.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TPgSQLNotification()
        {
            // RunClassConstructor runs PgClassesUni's static initializer at most once, so anything
            // it sets up exists before this class is used.
            RuntimeHelpers.RunClassConstructor(typeof(PgClassesUni).TypeHandle);
        }
    }
}
