using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Sdac
{
    /// <summary>
    /// The worker thread of a TCRThreadWrapper. It starts suspended, signals FStartEvent when it
    /// runs, and hands its events, its exception and its end to the wrapper.
    /// </summary>
    public partial class TCRThread
    {
        protected internal TCRThreadWrapper FOwner;
        protected internal TEvent FStartEvent;

        public TCRThread(TCRThreadWrapper Owner) : base(true)
        {
            FOwner = Owner;
            FStartEvent = new TEvent(IntPtr.Zero, true, false, "", false);
        }

        public override void Dispose()
        {
            base.Dispose();
            if (FStartEvent != null)
                FStartEvent.Free();
            FStartEvent = null;
        }

        protected internal override void Execute()
        {
            FStartEvent.SetEvent();
            try {
                try {
                    if (!Terminated)
                        InternalExecute();
                }
                catch (Exception E) {
                    FOwner.DoException(E);
                }
            }
            finally {
                FOwner.DoTerminate();
            }
        }

        /// <summary>The work of the thread; subclasses override it.</summary>
        protected internal virtual void InternalExecute()
        {
        }

        /// <summary>Queues Event for the wrapper's OnPostEvent and goes on.</summary>
        public void PostEvent(object Event)
        {
            FOwner.DoPostEvent(Event);
        }

        /// <summary>Waits until the wrapper's OnSendEvent has handled Event on the owner's thread.</summary>
        public void SendEvent(int Event)
        {
            FOwner.DoSendEvent(Event);
        }
    }
}
