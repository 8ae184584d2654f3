namespace IdThread
{
    /// <summary>
    /// The thread class of the networking library, which its thread events name.
    /// </summary>
    [Elrevia.Delphi.TUnitName("IdThread")]
    public partial class TIdThread : Elrevia.Vcl.TThread
    {
        public TIdThread(bool ACreateSuspended) : base(ACreateSuspended)
        {
        }
    }
}
