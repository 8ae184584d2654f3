/*
 * Holds three strings, a culture name, an image path and a language label, set once by the
 * constructor and exposed only through getters, so an instance cannot change after creation; the
 * Serializable attribute lets the runtime serialize its private fields.
 */
using System;

namespace Center.Classes
{
    [Serializable]
    public class MyCultureInfo
    {
        private string _CultureName;
        private string _CheminImage;
        private string _LabelLangue;

        public MyCultureInfo(string culture, string cheminimage, string labellangue)
        {
            this._CultureName = culture;
            this._CheminImage = cheminimage;
            this._LabelLangue = labellangue;
        }

        public string CultureName
        {
            get
            {
                return _CultureName;
            }
        }

        public string CheminImage
        {
            get
            {
                return _CheminImage;
            }
        }

        public string LabelLangue
        {
            get
            {
                return _LabelLangue;
            }
        }
    }
}
