using System;

namespace Center.Classes
{
    /// <summary>
    /// Ligne saisie dans une liste dynamique (un login nommé) ; gardée dans le ViewState
    /// </summary>
    [Serializable]
    public class DynaInput
    {
        public DynaInput()
        {
        }

        public DynaInput(bool canDelete, string labelResultat, bool showResult)
        {
            CanDelete = canDelete;
            LabelResultat = labelResultat;
            ShowResult = showResult;
        }

        public bool CanDelete { get; set; }

        public string LabelResultat { get; set; }

        public bool ShowResult { get; set; }
    }
}
