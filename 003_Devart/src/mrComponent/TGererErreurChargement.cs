namespace mrComponent
{
    // Event: GererErreurChargement. Receives the object being loaded and the message of a
    // problem met while loading it, so loading can go on.
    public delegate void TGererErreurChargement(object Sender, string aMessage);
}
