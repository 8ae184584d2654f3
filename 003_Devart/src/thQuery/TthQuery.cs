using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace thQuery
{
    [TUnitNameAttribute("thQuery")]
    public partial class TthQuery : TThread
    {
        public TDataSet sqlq;
        // Written by the worker thread and polled by the thread that waits for it.
        public volatile TmrStatutQuery Statut;
        public string MessageErreur;

        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class TthQueryFactory : ThreadFactory
        {
            public static TthQueryFactory Instance;
            public TthQueryFactory()
                : base()
            {
                this.FInstanceTypeHandle = typeof(TthQuery).TypeHandle;
                this.FClassParent = ThreadFactory.Instance;
            }
            
            static TthQueryFactory()
            {
                TthQueryFactory.Instance = new TthQuery.TthQueryFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TthQuery).TypeHandle);
            }
            
            public virtual object CreateInstance(bool Suspended, TDataSet asqlq)
            {
                object instance = new TthQuery(Suspended, asqlq);
                return instance;
            }
        }

        /// <summary>
        /// Runs on the worker thread. Any exception from Open is caught and recorded in Statut and
        /// MessageErreur instead of ending the thread, so callers must check Statut rather than
        /// wait for an exception.
        /// </summary>
        protected internal override void Execute()
        {
            try
            {
                this.sqlq.Open();
                this.Statut = TmrStatutQuery.sTermine;
            }
            catch (Exception ex)
            {
                this.Statut = TmrStatutQuery.sErreur;
                this.MessageErreur = ex.Message;
            }
        }
        public TthQuery(bool Suspended, TDataSet asqlq)
            : base(Suspended)
        {
            // The thread is not freed when it finishes, so Statut and MessageErreur stay readable
            // afterwards. Whoever creates the thread must free it.
            this.FreeOnTerminate = false;
            this.sqlq = asqlq;
        }

        static TthQuery()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.thQuery).TypeHandle);
        }
    }
}
