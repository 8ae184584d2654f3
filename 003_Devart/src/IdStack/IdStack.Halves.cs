// The halves of the classes whose class references (factories) are in IdStack.cs: constructors, Dispose,
// and the members their callers use.
namespace IdStack {
    public abstract partial class TIdStack {
        /// <summary>
        /// The IP addresses of this host.
        /// </summary>
        public abstract Elrevia.Vcl.TStrings LocalAddresses { get; }
    }

    public abstract partial class TIdSocketList : System.IDisposable {
        public virtual void Dispose() {
        }
    }
}

namespace IdStackDotNet {
    public partial class TIdSocketListDotNet : IdStack.TIdSocketList {
        protected internal System.Collections.ArrayList FSockets = new System.Collections.ArrayList();

        /// <summary>
        /// The sockets of the list, as Socket.Select takes them.
        /// </summary>
        public System.Collections.ArrayList Sockets {
            get { return FSockets; }
        }
    }

    public partial class TIdStackDotNet : IdStack.TIdStack {
        protected internal Elrevia.Vcl.TStringList FLocalAddresses = new Elrevia.Vcl.TStringList();

        /// <summary>
        /// The IPv4 addresses of this host's name, read again at each call.
        /// </summary>
        public override Elrevia.Vcl.TStrings LocalAddresses {
            get {
                FLocalAddresses.Clear();
                foreach (System.Net.IPAddress Address in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName())) {
                    if (Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) {
                        FLocalAddresses.Add(Address.ToString());
                    }
                }
                return FLocalAddresses;
            }
        }
    }
}

namespace IdBuffer {
    public partial class TIdBuffer : System.IDisposable {
        protected internal TIdBufferBytesRemoved FOnBytesRemoved;
        protected internal int FGrowthFactor;

        public TIdBuffer() {
        }

        public TIdBuffer(TIdBufferBytesRemoved AOnBytesRemoved) {
            FOnBytesRemoved = AOnBytesRemoved;
        }

        public TIdBuffer(int AGrowthFactor) {
            FGrowthFactor = AGrowthFactor;
        }

        public virtual void Dispose() {
        }
    }
}

namespace IdStreamVCLBase {
    public abstract partial class TIdStreamVCLBase : IdStreamRandomAccess.TIdStreamRandomAccess, System.IDisposable {
        protected internal Elrevia.Vcl.TStream FVCLStream;
        protected internal bool FFreeStream;

        protected TIdStreamVCLBase(Elrevia.Vcl.TStream AStream, bool AFreeStream) {
            FVCLStream = AStream;
            FFreeStream = AFreeStream;
        }

        /// <summary>
        /// Frees the stream when it was given to be freed with this object.
        /// </summary>
        public virtual void Dispose() {
            if (FFreeStream && FVCLStream != null) {
                FVCLStream.Free();
                FVCLStream = null;
            }
        }
    }
}

namespace IdStreamVCLDotNET {
    public partial class TIdStreamVCLDotNET : IdStreamVCLBase.TIdStreamVCLBase {
        public TIdStreamVCLDotNET(Elrevia.Vcl.TStream AStream, bool AFreeStream) : base(AStream, AFreeStream) {
        }
    }
}

namespace IdStreamVCL {
    public partial class TIdStreamVCL : IdStreamVCLDotNET.TIdStreamVCLDotNET {
        public TIdStreamVCL(Elrevia.Vcl.TStream AStream, bool AFreeStream) : base(AStream, AFreeStream) {
        }
    }
}
