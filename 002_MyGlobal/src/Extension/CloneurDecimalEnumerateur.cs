using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MyGlobal.Annexe;

namespace MyGlobal.Extension
{
    /// <summary>
    /// Methodes d'extensions pour permettre de cloner des objets
    /// </summary>
    public static class Cloneur
    {
        /// <summary>Methode d'extension qui cloner un objet</summary>
        /// <typeparam name="T">Type de l'objet original cloné</typeparam>
        /// <param name="original">Référence à l'objet à cloner</param>
        /// <returns>Clone de l'objet</returns>
        public static T Cloner<T>(this T original)
            where T : MyGlobal.Interface.ICopyable<T>
        {
            /* En fait cette méthode permet de cloner un objet ICopyabel<T>,
             * Comme ça il n'est plus besoin d'implanter cette méthode dans 
             * chaque classe ICopyable<T>, cela élimine un risque d'erreur humaine
             * car il est facile d'oublier d'implanter la méthode Copy
             * 
             * Conditions d'utilisation :
             * - L'objet original doit implanter ICopyable
             * - L'objet cloné doit posséder un constructeur par défaut qui puisse s'exéuter sans erreur
             * - L'objet cloné doit implanter la méthode Copy comme il le souhaite, s'il a du
             *   crasher par manque de constructeur par défaut les propriétés qui lui sont alors invisibles
             *   ne peuvent être recopiées.
             * */
            object clone = Activator.CreateInstance(original.GetType());

            ((dynamic)clone).Copy((dynamic)original);

            return (T)clone;
        }
    }

    /// <summary>Extension pour les string, pour pouvoir convertir directement en decimal</summary>
    public static class Decimal
    {
        /// <summary>Conversion string->decimal</summary>
        /// <param name="value">A convertir, ex : "4125.20"</param>
        /// <returns>decimal ou null si conversion impossible</returns>
        public static decimal? ToDecimal(string value)
        {
            decimal result;
            if (decimal.TryParse(value, out result)) return result;
            return null;
        }
    }

    /// <summary>Méthode d'extension pour IEnumerable</summary>
    public static partial class Enumerateur
    {
        /// <summary>Permet d'énumérer la collection en fournissant un Tuple qui comporte un index</summary>
        /// <typeparam name="T">Type de l'objet énuméré</typeparam>
        /// <param name="enumeration">collection à énumérer</param>
        /// <returns>Un énumérable de tuple dont le premier item est l'index de l'objet énuméré, le deuxième est l'objet énuméré</returns>
        public static IEnumerable<Tuple<int, T>> EnumererAvecIndex<T>(this IEnumerable<T> enumeration)
        {
            return enumeration.Select((a, b) => Tuple.Create(b, a));
        }
    }
}
