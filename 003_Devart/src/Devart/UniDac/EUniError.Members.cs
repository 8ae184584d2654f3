namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Devart.Dac;

    /// <summary>
    /// The error a provider raised, wrapped so that callers see one error class whatever the
    /// provider. Code, message and component are the inner error's; the wrapper owns it.
    /// </summary>
    public partial class EUniError
    {
        internal EDAError FInnerError;
        protected internal bool Disposed_;

        static EUniError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
        }

        public EUniError(EDAError AInnerError) : base(AInnerError.ErrorCode, AInnerError.Message)
        {
            FInnerError = AInnerError;
            Component = AInnerError.Component;
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (FInnerError != null)
                    FInnerError.Free();
                Disposed_ = true;
            }
        }

        public override bool IsFatalError()
        {
            return FInnerError.IsFatalError();
        }

        public override bool IsKeyViolation()
        {
            return FInnerError.IsKeyViolation();
        }
    }
}
