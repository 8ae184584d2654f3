using System;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public abstract partial class TCustomLiteCollationDesc : IDisposable
    {
        public partial class CustomLiteCollationDescFactory : Elrevia.Delphi.ClassReference
        {
            public static CustomLiteCollationDescFactory Instance;
            /// <summary>
            /// This is the root of the collation descriptor factories. It sets no FClassParent, and
            /// the three concrete collation factories name this Instance as their parent.
            /// </summary>
            public CustomLiteCollationDescFactory()
            {
                FInstanceTypeHandle = typeof(TCustomLiteCollationDesc).TypeHandle;
            }

            /// <summary>
            /// The concrete collation factories read this Instance in their constructors. That read
            /// runs this static constructor first if it has not run yet.
            /// </summary>
            static CustomLiteCollationDescFactory()
            {
                Instance = new CustomLiteCollationDescFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteCollationDesc).TypeHandle);
            }

            public virtual object CreateCustomLiteCollationDesc(
                                                                TCRConnection Connection, 
                                                                String Name
                                                               ) 
                                                               { 
                                                                object result = Activator.CreateInstance(typeof(TCustomLiteCollationDesc), new object[] { Connection, Name }); 
                                                                return result; 
                                                               }
            public virtual object CreateCustomLiteCollationDesc() { object result = Activator.CreateInstance(typeof(TCustomLiteCollationDesc)); return result; }
        }
    }
}
