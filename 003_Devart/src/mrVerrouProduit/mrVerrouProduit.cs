using Elrevia.Delphi.System;

namespace mrVerrouProduit
{
    // External event: AfterChangerGamme
    public delegate void TAfterChangerGamme(object Sender);
}
