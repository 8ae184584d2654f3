using System;

namespace Center.Classes
{
    /// <summary>
    /// Ligne de la liste des clés d'activation saisies, avec le résultat de leur contrôle ; gardée
    /// dans le ViewState
    /// </summary>
    [Serializable]
    public class CleEtat : DynaInput
    {
        public string Cle { get; set; }

        public string ImageResultat { get; set; }

        public bool IsError { get; set; }
    }
}
