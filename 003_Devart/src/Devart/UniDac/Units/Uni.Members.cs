namespace Devart.UniDac.Units
{
    public sealed partial class Uni
    {
        /// <summary>
        /// Set by a unit that provides a connect dialog; null when there is none.
        /// </summary>
        public static TConnectDialogClassProc DefConnectDialogClassProc;
    }
}
