/*
 * Supplies the construction side of a socket layer's class hierarchy. Each stack, socket-list,
 * critical-section, buffer, stream and exception type gets a nested factory with one shared
 * Instance, which records the produced type and links to its base type's factory, and its
 * CreateInstance overloads mirror that type's constructors. Reading a factory's Instance
 * initialises its chain root first; for example, EIdObjectTypeNotSupportedFactory.Instance pulls
 * in EIdTCPConnectionErrorFactory, EIdExceptionFactory and EIdExceptionBaseFactory before its own
 * object exists. Factories for the abstract types build through System.Activator with the type
 * rather than new. The one factory with real behaviour is the socket-list factory: its Select
 * waits on three socket lists through System.Net.Sockets.Socket.Select and reports whether any
 * socket became ready.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;

namespace IdStack {
    [Elrevia.Delphi.TUnitNameAttribute("IdStack")]
    public abstract partial class TIdStack {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TIdStackFactory : Elrevia.Delphi.ClassReference {
            /// <summary>
            /// Root of the stack chain: no new modifier and no FClassParent, because it derives
            /// directly from Elrevia.Delphi.ClassReference.
            /// </summary>
            public static TIdStackFactory Instance;
            public TIdStackFactory() {
                FInstanceTypeHandle = typeof(TIdStack).TypeHandle;
            }

            static TIdStackFactory() {
                Instance = new TIdStackFactory();
                // Called after Instance is set, so the factory is reachable when TIdStack's type
                // initialiser runs; a repeat call for an already initialised type has no effect.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdStack).TypeHandle);
            }

            public virtual object CreateInstance() {
                object result;
                // The true argument lets Activator use a non-public parameterless constructor;
                // TIdStackDotNetFactory overrides this method to build TIdStackDotNet with new
                // instead.
                result = System.Activator.CreateInstance(typeof(TIdStack), true);
                return result;
            }
        }
    }
}

namespace IdException {
    [Elrevia.Delphi.TUnitNameAttribute("IdException")]
    public partial class EIdException : EIdExceptionBase {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EIdExceptionFactory : EIdExceptionBase.EIdExceptionBaseFactory {
            /// <summary>
            /// Hides EIdExceptionBaseFactory.Instance; because the constructor below reads that
            /// field, touching this Instance initialises the base exception factory first.
            /// </summary>
            public static new EIdExceptionFactory Instance;
            public EIdExceptionFactory() {
                FInstanceTypeHandle = typeof(EIdException).TypeHandle;
                FClassParent = EIdExceptionBase.EIdExceptionBaseFactory.Instance;
            }

            static EIdExceptionFactory() {
                Instance = new EIdExceptionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdException).TypeHandle);
            }

            /// <summary>
            /// The three overrides mirror the three EIdException constructors (message only, no
            /// arguments, and message plus inner exception), so code holding only a factory can
            /// build any of these forms.
            /// </summary>
            public override object CreateInstance(string AMsg) {
                object result;
                result = new EIdException(AMsg);
                return result;
            }

            public override object CreateInstance() {
                object result;
                result = new EIdException();
                return result;
            }

            public override object CreateInstance(string message, System.Exception innerException) {
                object result;
                result = new EIdException(message, innerException);
                return result;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdException")]
    public partial class EIdExceptionBase : System.Exception {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EIdExceptionBaseFactory : Elrevia.Delphi.ClassReference {
            /// <summary>
            /// Root of the exception-factory chain; every exception factory in this file reaches it
            /// by following FClassParent links, at most three steps away.
            /// </summary>
            public static EIdExceptionBaseFactory Instance;
            public EIdExceptionBaseFactory() {
                FInstanceTypeHandle = typeof(EIdExceptionBase).TypeHandle;
            }

            static EIdExceptionBaseFactory() {
                Instance = new EIdExceptionBaseFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdExceptionBase).TypeHandle);
            }

            /// <summary>
            /// These three virtual overloads define the CreateInstance slots that every exception
            /// factory below overrides one for one.
            /// </summary>
            public virtual object CreateInstance(string AMsg) {
                object result;
                result = new EIdExceptionBase(AMsg);
                return result;
            }

            public virtual object CreateInstance() {
                object result;
                result = new EIdExceptionBase();
                return result;
            }

            public virtual object CreateInstance(string message, System.Exception innerException) {
                object result;
                result = new EIdExceptionBase(message, innerException);
                return result;
            }
        }
    }
}

namespace IdStackDotNet {
    [Elrevia.Delphi.TUnitNameAttribute("IdStackDotNet")]
    public partial class TIdSocketListDotNet : IdStack.TIdSocketList {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TIdSocketListDotNetFactory : IdStack.TIdSocketList.TIdSocketListFactory {
            /// <summary>
            /// Factory for the concrete .NET socket list; its parent is the abstract TIdSocketList
            /// factory, whose Select it replaces with a real wait.
            /// </summary>
            public static new TIdSocketListDotNetFactory Instance;
            public TIdSocketListDotNetFactory() {
                FInstanceTypeHandle = typeof(TIdSocketListDotNet).TypeHandle;
                FClassParent = IdStack.TIdSocketList.TIdSocketListFactory.Instance;
            }

            static TIdSocketListDotNetFactory() {
                Instance = new TIdSocketListDotNetFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSocketListDotNet).TypeHandle);
            }

            public override object CreateInstance() {
                object result;
                result = new TIdSocketListDotNet();
                return result;
            }

            /// <summary>
            /// Socket.Select edits the three Sockets lists in place and removes every socket that
            /// is not ready, so after the call each list holds only ready sockets and the caller
            /// reads them from the same objects it passed in.
            /// </summary>
            public override bool Select(IdStack.TIdSocketList AReadList, IdStack.TIdSocketList AWriteList, IdStack.TIdSocketList AExceptList, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(-2)] int ATimeout) {
                bool result;
                System.Exception E;
                try {
                    // -2 is the default when the caller gives no timeout; it is mapped to
                    // int.MaxValue microseconds, about 2147 seconds.
                    if (ATimeout == -2) {
                        // Each as cast yields null when a list is not a TIdSocketListDotNet;
                        // reading Sockets on that null throws NullReferenceException, which the
                        // general catch below passes to BuildException.
                        System.Net.Sockets.Socket.Select((AReadList as IdStackDotNet.TIdSocketListDotNet).Sockets, (AWriteList as IdStackDotNet.TIdSocketListDotNet).Sockets, (AExceptList as IdStackDotNet.TIdSocketListDotNet).Sockets, int.MaxValue);
                    }
                    else {
                        // Socket.Select takes microseconds, so ATimeout is treated as
                        // milliseconds: 250 becomes 250000. The checked multiply throws
                        // OverflowException for values above 2147483 instead of wrapping, and that
                        // exception also goes through BuildException.
                        System.Net.Sockets.Socket.Select((AReadList as IdStackDotNet.TIdSocketListDotNet).Sockets, (AWriteList as IdStackDotNet.TIdSocketListDotNet).Sockets, (AExceptList as IdStackDotNet.TIdSocketListDotNet).Sockets, checked(ATimeout * 1000));
                    }
                    // Counts are read after Select has pruned the lists: if two read sockets are
                    // passed and one has data, AReadList ends with one entry and the result is
                    // true.
                    result = ((AReadList as IdStackDotNet.TIdSocketListDotNet).Sockets.Count > 0 || (AWriteList as IdStackDotNet.TIdSocketListDotNet).Sockets.Count > 0) || (AExceptList as IdStackDotNet.TIdSocketListDotNet).Sockets.Count > 0;
                }
                catch (System.ArgumentNullException _E) {
                    // ExceptObject holds the exception while the handler runs and is cleared once
                    // the error has been absorbed.
                    Elrevia.Delphi.Units.System.ExceptObject = _E;
                    result = false;
                    Elrevia.Delphi.Units.System.ExceptObject = null;
                }
                catch (System.Exception _E) {
                    // Every other failure, from the socket call or from the casts, is wrapped by
                    // BuildException and the result is thrown; ExceptObject stays set because
                    // control leaves through the throw.
                    Elrevia.Delphi.Units.System.ExceptObject = _E;
                    E = (_E);
                    throw IdStackDotNet.Units.IdStackDotNet.BuildException(E);
                }
                return result;
            }
        }
    }
}

namespace IdStack {
    [Elrevia.Delphi.TUnitNameAttribute("IdStack")]
    public abstract partial class TIdSocketList : System.IDisposable {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class TIdSocketListFactory : Elrevia.Delphi.ClassReference {
            /// <summary>
            /// Root of the socket-list chain, derived straight from Elrevia.Delphi.ClassReference
            /// with no parent link.
            /// </summary>
            public static TIdSocketListFactory Instance;
            public TIdSocketListFactory() {
                FInstanceTypeHandle = typeof(TIdSocketList).TypeHandle;
            }

            static TIdSocketListFactory() {
                Instance = new TIdSocketListFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSocketList).TypeHandle);
            }

            public virtual object CreateInstance() {
                object result;
                // Same Activator call with nonPublic true as the stack root;
                // TIdSocketListDotNetFactory overrides it with new TIdSocketListDotNet().
                result = System.Activator.CreateInstance(typeof(TIdSocketList), true);
                return result;
            }

            /// <summary>
            /// Base behaviour returns false and leaves all three lists untouched, so calling Select
            /// through this root factory never waits; only the TIdSocketListDotNet override
            /// performs a real wait.
            /// </summary>
            public virtual bool Select(TIdSocketList AReadList, TIdSocketList AWriteList, TIdSocketList AExceptList, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(-2)] int ATimeout) {
                bool result;
                result = false;
                return result;
            }
        }
    }
}

namespace IdGlobal {
    [Elrevia.Delphi.TUnitNameAttribute("IdGlobal")]
    public partial class TIdCriticalSection : TCriticalSection {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TIdCriticalSectionFactory : TCriticalSection.TCriticalSectionFactory {
            /// <summary>
            /// Hides TCriticalSectionFactory.Instance, so code that names this factory gets the
            /// subclass that builds TIdCriticalSection.
            /// </summary>
            public static new TIdCriticalSectionFactory Instance;
            public TIdCriticalSectionFactory() {
                FInstanceTypeHandle = typeof(TIdCriticalSection).TypeHandle;
                // Reading TCriticalSectionFactory.Instance forces that factory's static
                // constructor first, so the parent link is set even when this factory is touched
                // before its parent.
                FClassParent = TCriticalSection.TCriticalSectionFactory.Instance;
            }

            static TIdCriticalSectionFactory() {
                Instance = new TIdCriticalSectionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdCriticalSection).TypeHandle);
            }

            public override object CreateInstance() {
                object result;
                result = new TIdCriticalSection();
                return result;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdGlobal")]
    public partial class TCriticalSection {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class TCriticalSectionFactory : Elrevia.Delphi.ClassReference {
            /// <summary>
            /// Root of the critical-section chain, derived directly from
            /// Elrevia.Delphi.ClassReference.
            /// </summary>
            public static TCriticalSectionFactory Instance;
            public TCriticalSectionFactory() {
                FInstanceTypeHandle = typeof(TCriticalSection).TypeHandle;
            }

            static TCriticalSectionFactory() {
                Instance = new TCriticalSectionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCriticalSection).TypeHandle);
            }

            /// <summary>
            /// TCriticalSection is not abstract, so this root builds with new rather than through
            /// Activator as the abstract roots do.
            /// </summary>
            public virtual object CreateInstance() {
                object result;
                result = new TCriticalSection();
                return result;
            }
        }
    }
}

namespace IdStack {
    [Elrevia.Delphi.TUnitNameAttribute("IdStack")]
    public partial class EIdSocketError : IdException.EIdException {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EIdSocketErrorFactory : IdException.EIdException.EIdExceptionFactory {
            /// <summary>
            /// Sits one level below EIdExceptionFactory; its FClassParent chain runs to
            /// EIdExceptionFactory, then EIdExceptionBaseFactory.
            /// </summary>
            public static new EIdSocketErrorFactory Instance;
            public EIdSocketErrorFactory() {
                FInstanceTypeHandle = typeof(EIdSocketError).TypeHandle;
                FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
            }

            static EIdSocketErrorFactory() {
                Instance = new EIdSocketErrorFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSocketError).TypeHandle);
            }

            /// <summary>
            /// An extra virtual entry point taking an error number, a message and a StackOption,
            /// which defaults to default(StackOption) when omitted. It has no counterpart in
            /// EIdExceptionFactory, so a caller needs an EIdSocketErrorFactory reference to reach
            /// it.
            /// </summary>
            public virtual object CreateWithErrorCode([System.Runtime.InteropServices.In] int AErr, [System.Runtime.InteropServices.In] string AMsg, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(StackOption))] StackOption AOption) {
                object result;
                result = new EIdSocketError(AErr, AMsg, AOption);
                return result;
            }

            /// <summary>
            /// The three inherited forms are still overridden so this factory can stand in wherever
            /// an EIdExceptionFactory is expected and still produce EIdSocketError.
            /// </summary>
            public override object CreateInstance(string AMsg) {
                object result;
                result = new EIdSocketError(AMsg);
                return result;
            }

            public override object CreateInstance() {
                object result;
                result = new EIdSocketError();
                return result;
            }

            public override object CreateInstance(string message, System.Exception innerException) {
                object result;
                result = new EIdSocketError(message, innerException);
                return result;
            }
        }
    }
}

namespace IdException {
    [Elrevia.Delphi.TUnitNameAttribute("IdException")]
    public partial class EIdWrapperException : EIdException {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EIdWrapperExceptionFactory : EIdException.EIdExceptionFactory {
            /// <summary>
            /// Factory for EIdWrapperException, a direct child of EIdException; its parent link is
            /// the shared EIdExceptionFactory.Instance.
            /// </summary>
            public static new EIdWrapperExceptionFactory Instance;
            public EIdWrapperExceptionFactory() {
                FInstanceTypeHandle = typeof(EIdWrapperException).TypeHandle;
                FClassParent = EIdException.EIdExceptionFactory.Instance;
            }

            static EIdWrapperExceptionFactory() {
                Instance = new EIdWrapperExceptionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdWrapperException).TypeHandle);
            }

            /// <summary>
            /// As with the other exception factories, the message-only, empty and
            /// message-plus-inner overloads each call the matching EIdWrapperException constructor.
            /// </summary>
            public override object CreateInstance(string AMsg) {
                object result;
                result = new EIdWrapperException(AMsg);
                return result;
            }

            public override object CreateInstance() {
                object result;
                result = new EIdWrapperException();
                return result;
            }

            public override object CreateInstance(string message, System.Exception innerException) {
                object result;
                result = new EIdWrapperException(message, innerException);
                return result;
            }
        }
    }
}

namespace IdStackDotNet {
    [Elrevia.Delphi.TUnitNameAttribute("IdStackDotNet")]
    public partial class TIdStackDotNet : IdStack.TIdStack {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TIdStackDotNetFactory : IdStack.TIdStack.TIdStackFactory {
            /// <summary>
            /// Concrete stack factory: it replaces the parent's Activator-based construction with
            /// new TIdStackDotNet().
            /// </summary>
            public static new TIdStackDotNetFactory Instance;
            public TIdStackDotNetFactory() {
                FInstanceTypeHandle = typeof(TIdStackDotNet).TypeHandle;
                // Reading TIdStackFactory.Instance here initialises the abstract stack factory
                // first, so FClassParent is set before this constructor returns.
                FClassParent = IdStack.TIdStack.TIdStackFactory.Instance;
            }

            static TIdStackDotNetFactory() {
                Instance = new TIdStackDotNetFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdStackDotNet).TypeHandle);
            }

            public override object CreateInstance() {
                object result;
                result = new TIdStackDotNet();
                return result;
            }
        }
    }
}

namespace IdBuffer {
    [Elrevia.Delphi.TUnitNameAttribute("IdBuffer")]
    public partial class TIdBuffer : System.IDisposable {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TIdBufferFactory : Elrevia.Delphi.ClassReference {
            /// <summary>
            /// Root of the buffer chain, with no parent factory and its own virtual CreateInstance
            /// overloads.
            /// </summary>
            public static TIdBufferFactory Instance;
            public TIdBufferFactory() {
                FInstanceTypeHandle = typeof(TIdBuffer).TypeHandle;
            }

            static TIdBufferFactory() {
                Instance = new TIdBufferFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdBuffer).TypeHandle);
            }

            /// <summary>
            /// The three overloads match the buffer's constructors (default, a
            /// TIdBufferBytesRemoved callback, and an int growth factor), and each forwards its
            /// argument unchanged.
            /// </summary>
            public virtual object CreateInstance() {
                object result;
                result = new TIdBuffer();
                return result;
            }

            public virtual object CreateInstance(TIdBufferBytesRemoved AOnBytesRemoved) {
                object result;
                result = new TIdBuffer(AOnBytesRemoved);
                return result;
            }

            public virtual object CreateInstance(int AGrowthFactor) {
                object result;
                result = new TIdBuffer(AGrowthFactor);
                return result;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdBuffer")]
    public partial class EIdTooMuchDataInBuffer : IdException.EIdException {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EIdTooMuchDataInBufferFactory : IdException.EIdException.EIdExceptionFactory {
            /// <summary>
            /// Factory for EIdTooMuchDataInBuffer, linked under EIdExceptionFactory like the other
            /// buffer and stream exceptions in this file.
            /// </summary>
            public static new EIdTooMuchDataInBufferFactory Instance;
            public EIdTooMuchDataInBufferFactory() {
                FInstanceTypeHandle = typeof(EIdTooMuchDataInBuffer).TypeHandle;
                FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
            }

            static EIdTooMuchDataInBufferFactory() {
                Instance = new EIdTooMuchDataInBufferFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTooMuchDataInBuffer).TypeHandle);
            }

            /// <summary>
            /// Each overload calls the EIdTooMuchDataInBuffer constructor with the same arguments,
            /// so callers working through EIdExceptionFactory still get this subclass.
            /// </summary>
            public override object CreateInstance(string AMsg) {
                object result;
                result = new EIdTooMuchDataInBuffer(AMsg);
                return result;
            }

            public override object CreateInstance() {
                object result;
                result = new EIdTooMuchDataInBuffer();
                return result;
            }

            public override object CreateInstance(string message, System.Exception innerException) {
                object result;
                result = new EIdTooMuchDataInBuffer(message, innerException);
                return result;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdBuffer")]
    public partial class EIdNotEnoughDataInBuffer : IdException.EIdException {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EIdNotEnoughDataInBufferFactory : IdException.EIdException.EIdExceptionFactory {
            /// <summary>
            /// Factory for EIdNotEnoughDataInBuffer; same shape and parent as the too-much-data
            /// factory above.
            /// </summary>
            public static new EIdNotEnoughDataInBufferFactory Instance;
            public EIdNotEnoughDataInBufferFactory() {
                FInstanceTypeHandle = typeof(EIdNotEnoughDataInBuffer).TypeHandle;
                FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
            }

            static EIdNotEnoughDataInBufferFactory() {
                Instance = new EIdNotEnoughDataInBufferFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdNotEnoughDataInBuffer).TypeHandle);
            }

            /// <summary>
            /// Message, empty and message-plus-inner forms map one to one onto
            /// EIdNotEnoughDataInBuffer's constructors.
            /// </summary>
            public override object CreateInstance(string AMsg) {
                object result;
                result = new EIdNotEnoughDataInBuffer(AMsg);
                return result;
            }

            public override object CreateInstance() {
                object result;
                result = new EIdNotEnoughDataInBuffer();
                return result;
            }

            public override object CreateInstance(string message, System.Exception innerException) {
                object result;
                result = new EIdNotEnoughDataInBuffer(message, innerException);
                return result;
            }
        }
    }
}

namespace IdStreamVCL {
    using Elrevia.Vcl;

    [Elrevia.Delphi.TUnitNameAttribute("IdStreamVCL")]
    public partial class TIdStreamVCL : IdStreamVCLDotNET.TIdStreamVCLDotNET {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TIdStreamVCLFactory : IdStreamVCLDotNET.TIdStreamVCLDotNET.TIdStreamVCLDotNETFactory {
            /// <summary>
            /// Bottom of the stream chain: TIdStreamVCL, then TIdStreamVCLDotNET, TIdStreamVCLBase,
            /// TIdStreamRandomAccess and TIdStream, each level's factory pointing to the next one
            /// up.
            /// </summary>
            public static new TIdStreamVCLFactory Instance;
            public TIdStreamVCLFactory() {
                FInstanceTypeHandle = typeof(TIdStreamVCL).TypeHandle;
                FClassParent = IdStreamVCLDotNET.TIdStreamVCLDotNET.TIdStreamVCLDotNETFactory.Instance;
            }

            static TIdStreamVCLFactory() {
                Instance = new TIdStreamVCLFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdStreamVCL).TypeHandle);
            }

            /// <summary>
            /// AFreeStream defaults to false when omitted; the stream and the flag go unchanged to
            /// the TIdStreamVCL constructor.
            /// </summary>
            public override object CreateInstance(Elrevia.Vcl.TStream AStream, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool AFreeStream) {
                object result;
                result = new TIdStreamVCL(AStream, AFreeStream);
                return result;
            }
        }
    }
}

namespace IdStreamVCLDotNET {
    using IdStreamVCLBase;

    [Elrevia.Delphi.TUnitNameAttribute("IdStreamVCLDotNET")]
    public partial class TIdStreamVCLDotNET : IdStreamVCLBase.TIdStreamVCLBase {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TIdStreamVCLDotNETFactory : IdStreamVCLBase.TIdStreamVCLBase.TIdStreamVCLBaseFactory {
            /// <summary>
            /// Middle link of the stream chain, overriding the stream-and-flag overload introduced
            /// by TIdStreamVCLBaseFactory.
            /// </summary>
            public static new TIdStreamVCLDotNETFactory Instance;
            public TIdStreamVCLDotNETFactory() {
                FInstanceTypeHandle = typeof(TIdStreamVCLDotNET).TypeHandle;
                FClassParent = IdStreamVCLBase.TIdStreamVCLBase.TIdStreamVCLBaseFactory.Instance;
            }

            static TIdStreamVCLDotNETFactory() {
                Instance = new TIdStreamVCLDotNETFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdStreamVCLDotNET).TypeHandle);
            }

            /// <summary>
            /// Builds TIdStreamVCLDotNET with new, where the base factory went through Activator.
            /// </summary>
            public override object CreateInstance(Elrevia.Vcl.TStream AStream, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool AFreeStream) {
                object result;
                result = new TIdStreamVCLDotNET(AStream, AFreeStream);
                return result;
            }
        }
    }
}

namespace IdStreamVCLBase {
    using Elrevia.Vcl;

    [Elrevia.Delphi.TUnitNameAttribute("IdStreamVCLBase")]
    public abstract partial class TIdStreamVCLBase : IdStreamRandomAccess.TIdStreamRandomAccess, System.IDisposable {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TIdStreamVCLBaseFactory : IdStreamRandomAccess.TIdStreamRandomAccess.TIdStreamRandomAccessFactory {
            /// <summary>
            /// Introduces the stream-and-flag CreateInstance as a new virtual overload; the
            /// parameterless one inherited from TIdStreamRandomAccessFactory still exists alongside
            /// it.
            /// </summary>
            public static new TIdStreamVCLBaseFactory Instance;
            public TIdStreamVCLBaseFactory() {
                FInstanceTypeHandle = typeof(TIdStreamVCLBase).TypeHandle;
                FClassParent = IdStreamRandomAccess.TIdStreamRandomAccess.TIdStreamRandomAccessFactory.Instance;
            }

            static TIdStreamVCLBaseFactory() {
                Instance = new TIdStreamVCLBaseFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdStreamVCLBase).TypeHandle);
            }

            public virtual object CreateInstance(Elrevia.Vcl.TStream AStream, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool AFreeStream) {
                object result;
                // The stream and the flag are boxed into an object array so Activator can choose a
                // TIdStreamVCLBase constructor by their runtime types.
                result = System.Activator.CreateInstance(typeof(TIdStreamVCLBase), new object[] { AStream, AFreeStream });
                return result;
            }
        }
    }
}

namespace IdStreamRandomAccess {
    [Elrevia.Delphi.TUnitNameAttribute("IdStreamRandomAccess")]
    public abstract partial class TIdStreamRandomAccess : IdStream.TIdStream {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TIdStreamRandomAccessFactory : IdStream.TIdStream.TIdStreamFactory {
            /// <summary>
            /// Factory for the abstract random-access stream, linked under the TIdStream root
            /// factory.
            /// </summary>
            public static new TIdStreamRandomAccessFactory Instance;
            public TIdStreamRandomAccessFactory() {
                FInstanceTypeHandle = typeof(TIdStreamRandomAccess).TypeHandle;
                FClassParent = IdStream.TIdStream.TIdStreamFactory.Instance;
            }

            static TIdStreamRandomAccessFactory() {
                Instance = new TIdStreamRandomAccessFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdStreamRandomAccess).TypeHandle);
            }

            /// <summary>
            /// Overrides the root's parameterless form but still builds through Activator with
            /// nonPublic true, targeting TIdStreamRandomAccess.
            /// </summary>
            public override object CreateInstance() {
                object result;
                result = System.Activator.CreateInstance(typeof(TIdStreamRandomAccess), true);
                return result;
            }
        }
    }
}

namespace IdStream {
    [Elrevia.Delphi.TUnitNameAttribute("IdStream")]
    public abstract partial class TIdStream {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class TIdStreamFactory : Elrevia.Delphi.ClassReference {
            /// <summary>
            /// Root of the stream chain; every stream factory above reaches it through
            /// FClassParent.
            /// </summary>
            public static TIdStreamFactory Instance;
            public TIdStreamFactory() {
                FInstanceTypeHandle = typeof(TIdStream).TypeHandle;
            }

            static TIdStreamFactory() {
                Instance = new TIdStreamFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdStream).TypeHandle);
            }

            /// <summary>
            /// Parameterless and virtual, the first CreateInstance in the stream chain, built
            /// through Activator with nonPublic true.
            /// </summary>
            public virtual object CreateInstance() {
                object result;
                result = System.Activator.CreateInstance(typeof(TIdStream), true);
                return result;
            }
        }
    }
}

namespace IdStreamVCLBase {
    [Elrevia.Delphi.TUnitNameAttribute("IdStreamVCLBase")]
    public partial class EIdEndOfStream : IdException.EIdException {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EIdEndOfStreamFactory : IdException.EIdException.EIdExceptionFactory {
            /// <summary>
            /// Factory for EIdEndOfStream, placed under EIdExceptionFactory rather than under any
            /// stream factory.
            /// </summary>
            public static new EIdEndOfStreamFactory Instance;
            public EIdEndOfStreamFactory() {
                FInstanceTypeHandle = typeof(EIdEndOfStream).TypeHandle;
                FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
            }

            static EIdEndOfStreamFactory() {
                Instance = new EIdEndOfStreamFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdEndOfStream).TypeHandle);
            }

            /// <summary>
            /// The three overloads build EIdEndOfStream with the same arguments the EIdException
            /// forms accept.
            /// </summary>
            public override object CreateInstance(string AMsg) {
                object result;
                result = new EIdEndOfStream(AMsg);
                return result;
            }

            public override object CreateInstance() {
                object result;
                result = new EIdEndOfStream();
                return result;
            }

            public override object CreateInstance(string message, System.Exception innerException) {
                object result;
                result = new EIdEndOfStream(message, innerException);
                return result;
            }
        }
    }
}

namespace IdIntercept {
    [Elrevia.Delphi.TUnitNameAttribute("IdIntercept")]
    public partial class EIdInterceptCircularLink : IdException.EIdException {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EIdInterceptCircularLinkFactory : IdException.EIdException.EIdExceptionFactory {
            /// <summary>
            /// Factory for EIdInterceptCircularLink, another direct child of EIdExceptionFactory.
            /// </summary>
            public static new EIdInterceptCircularLinkFactory Instance;
            public EIdInterceptCircularLinkFactory() {
                FInstanceTypeHandle = typeof(EIdInterceptCircularLink).TypeHandle;
                FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
            }

            static EIdInterceptCircularLinkFactory() {
                Instance = new EIdInterceptCircularLinkFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdInterceptCircularLink).TypeHandle);
            }

            /// <summary>
            /// Each overload calls the matching EIdInterceptCircularLink constructor and returns it
            /// as object, as the overridden signatures require.
            /// </summary>
            public override object CreateInstance(string AMsg) {
                object result;
                result = new EIdInterceptCircularLink(AMsg);
                return result;
            }

            public override object CreateInstance() {
                object result;
                result = new EIdInterceptCircularLink();
                return result;
            }

            public override object CreateInstance(string message, System.Exception innerException) {
                object result;
                result = new EIdInterceptCircularLink(message, innerException);
                return result;
            }
        }
    }
}

namespace IdExceptionCore {
    [Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
    public partial class EIdObjectTypeNotSupported : EIdTCPConnectionError {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EIdObjectTypeNotSupportedFactory : EIdTCPConnectionError.EIdTCPConnectionErrorFactory {
            /// <summary>
            /// Two levels below EIdException: its parent is EIdTCPConnectionErrorFactory, so
            /// FClassParent leads through EIdTCPConnectionErrorFactory and EIdExceptionFactory to
            /// EIdExceptionBaseFactory.
            /// </summary>
            public static new EIdObjectTypeNotSupportedFactory Instance;
            public EIdObjectTypeNotSupportedFactory() {
                FInstanceTypeHandle = typeof(EIdObjectTypeNotSupported).TypeHandle;
                // Reading EIdTCPConnectionErrorFactory.Instance here can trigger, in turn, the
                // static constructors of that factory, EIdExceptionFactory and
                // EIdExceptionBaseFactory, in that order of entry.
                FClassParent = EIdTCPConnectionError.EIdTCPConnectionErrorFactory.Instance;
            }

            static EIdObjectTypeNotSupportedFactory() {
                Instance = new EIdObjectTypeNotSupportedFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdObjectTypeNotSupported).TypeHandle);
            }

            /// <summary>
            /// Overrides the TCP connection error factory's forms, so a caller holding
            /// EIdTCPConnectionErrorFactory.Instance typed as its parent still gets this subclass
            /// only when given this Instance.
            /// </summary>
            public override object CreateInstance(string AMsg) {
                object result;
                result = new EIdObjectTypeNotSupported(AMsg);
                return result;
            }

            public override object CreateInstance() {
                object result;
                result = new EIdObjectTypeNotSupported();
                return result;
            }

            public override object CreateInstance(string message, System.Exception innerException) {
                object result;
                result = new EIdObjectTypeNotSupported(message, innerException);
                return result;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
    public partial class EIdTCPConnectionError : IdException.EIdException {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EIdTCPConnectionErrorFactory : IdException.EIdException.EIdExceptionFactory {
            /// <summary>
            /// Factory for EIdTCPConnectionError; it serves both as a leaf factory and as the
            /// parent that EIdObjectTypeNotSupportedFactory links to.
            /// </summary>
            public static new EIdTCPConnectionErrorFactory Instance;
            public EIdTCPConnectionErrorFactory() {
                FInstanceTypeHandle = typeof(EIdTCPConnectionError).TypeHandle;
                FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
            }

            static EIdTCPConnectionErrorFactory() {
                Instance = new EIdTCPConnectionErrorFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTCPConnectionError).TypeHandle);
            }

            /// <summary>
            /// Message, empty and message-plus-inner forms each build EIdTCPConnectionError
            /// directly.
            /// </summary>
            public override object CreateInstance(string AMsg) {
                object result;
                result = new EIdTCPConnectionError(AMsg);
                return result;
            }

            public override object CreateInstance() {
                object result;
                result = new EIdTCPConnectionError();
                return result;
            }

            public override object CreateInstance(string message, System.Exception innerException) {
                object result;
                result = new EIdTCPConnectionError(message, innerException);
                return result;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
    public partial class EIdMaxCaptureLineExceeded : IdException.EIdException {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EIdMaxCaptureLineExceededFactory : IdException.EIdException.EIdExceptionFactory {
            /// <summary>
            /// Factory for EIdMaxCaptureLineExceeded, a direct child of EIdExceptionFactory with
            /// the usual three overloads.
            /// </summary>
            public static new EIdMaxCaptureLineExceededFactory Instance;
            public EIdMaxCaptureLineExceededFactory() {
                FInstanceTypeHandle = typeof(EIdMaxCaptureLineExceeded).TypeHandle;
                FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
            }

            static EIdMaxCaptureLineExceededFactory() {
                Instance = new EIdMaxCaptureLineExceededFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdMaxCaptureLineExceeded).TypeHandle);
            }

            public override object CreateInstance(string AMsg) {
                object result;
                result = new EIdMaxCaptureLineExceeded(AMsg);
                return result;
            }

            public override object CreateInstance() {
                object result;
                result = new EIdMaxCaptureLineExceeded();
                return result;
            }

            /// <summary>
            /// Last of the three forms; the message and inner exception are passed unchanged to
            /// EIdMaxCaptureLineExceeded's constructor.
            /// </summary>
            public override object CreateInstance(string message, System.Exception innerException) {
                object result;
                result = new EIdMaxCaptureLineExceeded(message, innerException);
                return result;
            }
        }
    }
}
