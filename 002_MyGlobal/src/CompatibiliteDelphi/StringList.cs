using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace MyGlobal.CompatibiliteDelphi
{
    /// <summary>
    /// C'est pour reproduire le comportement du même objet Delphi, notamment au niveau des propriétés CommaText et DelimitedText
    /// </summary>
    public class StringList : List<string>
    {
        /// <summary>
        /// Delimiteur
        /// </summary>
        private char _delimiteur = ',';

        /// <summary>
        /// Quote
        /// </summary>
        private char _quote = '\"';

        /// <summary>
        /// Séparateur nom/valeur
        /// </summary>
        private char _sep = '=';

        /// <summary>
        /// Add, Remove and the indexer are List&lt;string&gt;'s own, so they do not go through the
        /// name/value separator.
        /// </summary>
        public StringList()
            : base()
        { }

        #region "Propriétés"
        /// <summary>
        /// Spécifie si les mots dans la chaÚne sont délimités par une virgule ou par un espace.
        /// </summary>
        public char Delimiter { get { return this._delimiteur; } set { this._delimiteur = value; } }
        #endregion

        /// <summary>
        /// Affects DelimitedText, GetName and GetValue. CommaText and Text keep their fixed
        /// characters.
        /// </summary>
        public void ConvertirPourCommentaire()
        {
            this._delimiteur = '\n';
            this._quote = '~';
            this._sep = ':';
        }

        /// <summary>
        /// Pour fabriquer un dif text
        /// </summary>
        /// <param name="delimiteur">Séparateur entre strings</param>
        /// <param name="quote">caractère pour isoler un string qui contient un espace</param>
        /// <returns></returns>
        private string Convertir(char delimiteur, string quote)
        {
            // An item is quoted when it holds a double quote or the delimiter, and quote
            // characters inside it are doubled. For example, a | b,c | x"y gives a,"b,c","x""y".
            StringBuilder texte = new StringBuilder();
            for (int i = 0; i < base.Count; i++)
            {
                if (i != 0) texte.Append(delimiteur.ToString());
                // An empty quote (Text) joins items unchanged.
                if (quote != string.Empty)
                {
                    if (base[i].Contains("\"") || base[i].Contains(delimiteur.ToString()))
                    {
                        texte.Append(quote + base[i].Replace(quote.ToString(), quote + quote) + quote);
                        continue;
                    }
                }
                texte.Append(base[i]);
            }
            return texte.ToString();
        }

        private void Convertir(string value, char delimiteur, string quote, string sep)
        {
            bool flag = false;
            StringBuilder texte = new StringBuilder();
            // Replaces the whole current content.
            Clear();
            for (int i = 0; i < value.Length; i++)
            {
                char ch = value[i];
                // The flag flips on every quote character, so delimiters between quotes stay
                // inside the item.
                if (ch == delimiteur && !flag)
                {
                    string str = texte.ToString();
                    if (quote != string.Empty)
                    {
                        // Drops the first and last characters and halves doubled quotes, e.g.
                        // "b,c" gives b,c.
                        if (str.Contains("\"") || str.Contains(delimiteur.ToString())) str = str.Substring(1, str.Length - 2).Replace(quote + quote, quote);
                    }
                    Add(str);
                    texte = new StringBuilder();
                }
                else
                {
                    texte.Append(ch);
                    if (ch.ToString() == quote) flag = !flag;
                }
            }
            string dernier = texte.ToString();
            if (quote != string.Empty)
            {
                if (dernier.Contains("\"") || dernier.Contains(delimiteur.ToString())) dernier = dernier.Substring(1, dernier.Length - 2).Replace(quote + quote, quote);
            }
            // The last piece is always added: "" yields one empty item, and a trailing delimiter
            // yields a trailing empty item.
            Add(dernier);
        }

        /// <summary>
        /// Ecrit ou lis la StringList
        /// </summary>
        public string DelimitedText
        {
            get
            {
                return Convertir(this._delimiteur, this._quote.ToString());
            }
            set
            {
                Convertir(value, this._delimiteur, this._quote.ToString(), this._sep.ToString());
            }
        }

        /// <summary>
        /// Ecrit ou lis la StringList
        /// </summary>
        public string CommaText
        {
            // Always comma and double quote, whatever Delimiter is set to.
            get
            {
                return Convertir(',', '\"'.ToString());
            }
            set
            {
                Convertir(value, ',', '\"'.ToString(), '='.ToString());
            }
        }

        /// <summary>
        /// Ecrit ou lis la StringList
        /// </summary>
        public string Text
        {
            get
            {
                // Splitting "a\r\nb" leaves "a\r" as the first item.
                return Convertir('\n', string.Empty);
            }
            set
            {
                Convertir(value, '\n', string.Empty, this._sep.ToString());
            }
        }

        /// <summary>
        /// Retourne index a partir du nom 
        /// </summary>
        /// <param name="name">Libellé</param>
        /// <returns>Index</returns>
        public int IndexOfName(string name)
        {
            for (int i = 0; i < base.Count; i++)
            {
                // Returns the first match. Items without a separator have the name "", so
                // IndexOfName("") finds the first such item.
                if (GetName(i) == name) return i;
            }
            return -1;
        }

        /// <summary>
        /// Retourne la partie libéllée
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Libellé</returns>
        public string GetName(int index)
        {
            if (!base[index].Contains(this._sep.ToString())) return string.Empty;
            return base[index].Split(this._sep)[0];
        }

        /// <summary>
        /// Retourne la valeur correspondant au nom 
        /// </summary>
        /// <param name="name">Libellé</param>
        /// <returns>Valeur</returns>
        public string GetValue(string name)
        {
            int i = IndexOfName(name);
            if (i == -1) return string.Empty;
            // The value is everything after the first separator: "a=b=c" gives "b=c".
            return base[i].Substring(base[i].IndexOf(this._sep) + 1);
        }

        /// <summary>
        /// Changer la valeur
        /// </summary>
        /// <param name="name">Libellé</param>
        /// <param name="valeur">Valeur</param>
        public void SetValue(string name, string valeur)
        {
            int i = IndexOfName(name);
            // An empty value removes an existing entry. For an absent name, "name=" is appended
            // below instead.
            if (valeur == string.Empty && i != -1)
            {
                Remove(base[i]);
                return;
            }
            if (i == -1)
            {
                Add(name + this._sep + valeur);
                return;
            }
            base[i] = name + this._sep + valeur;
        }

        /// <summary>
        /// Retourne la valeur a l'index
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Valeur</returns>
        public string GetValueFromIndex(int index)
        {
            // An item without a separator is returned whole.
            if (!base[index].Contains(this._sep.ToString())) return base[index];
            return base[index].Substring(base[index].IndexOf(this._sep) + 1);
        }

        /// <summary>
        /// Change la valeur d'une string à un index précis
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="valeur">Valeur</param>
        public void SetValueFromIndex(int index, string valeur)
        {
            // Past the end, valeur is appended bare, without name or separator. A negative index
            // makes the indexer throw.
            if (index > Count - 1)
            {
                Add(valeur);
                return;
            }
            base[index] = GetName(index) + this._sep + valeur;
        }
    }
}
