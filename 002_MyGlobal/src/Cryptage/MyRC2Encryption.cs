/*
 * Encrypts text to RC2 bytes and decrypts those bytes back to text, using a key and initialisation
 * vector fixed when the object is built. The constructor checks both strings and turns them into
 * ASCII bytes. Encrypter UTF-8 encodes the text and writes it through an encrypting CryptoStream
 * into a memory buffer; Decrypter runs the same path with a decryptor. Both methods share one
 * provider, key and vector, so bytes from Encrypter decrypt only with an instance built from the
 * same key and iv.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MyGlobal.Cryptage
{
    /// <summary>Chiffrement et déchiffrement de texte avec l'algorithme RC2</summary>
    public class MyRC2Encryption
    {
        private RC2CryptoServiceProvider _fournisseur;
        private byte[] _cle;
        private byte[] _vecteur;

        /// <param name="key">Clé de chiffrement</param>
        /// <param name="iv">Vecteur d'initialisation, de même longueur que la clé</param>
        public MyRC2Encryption(string key, string iv)
        {
            // Null, empty or unequal-length key and iv throw an ArgumentException with no message;
            // for example, key "abcd" with iv "abc" throws.
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(iv) || key.Length != iv.Length) throw new ArgumentException();
            this._fournisseur = new RC2CryptoServiceProvider();
            this._cle = Encoding.ASCII.GetBytes(key);
            this._vecteur = Encoding.ASCII.GetBytes(iv);
        }

        public byte[] Encrypter(string input)
        {
            byte[] donnees = Encoding.UTF8.GetBytes(input);
            using (MemoryStream flux = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(flux, this._fournisseur.CreateEncryptor(this._cle, this._vecteur), CryptoStreamMode.Write))
                {
                    crypto.Write(donnees, 0, donnees.Length);
                    // FlushFinalBlock writes the padded last block before the buffer is read;
                    // without it the output would lack that block.
                    crypto.FlushFinalBlock();
                    return flux.ToArray();
                }
            }
        }

        public string Decrypter(byte[] input)
        {
            // Null or empty input returns an empty string instead of going through the decryptor.
            if (input == null || input.Length == 0) return string.Empty;
            using (MemoryStream flux = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(flux, this._fournisseur.CreateDecryptor(this._cle, this._vecteur), CryptoStreamMode.Write))
                {
                    crypto.Write(input, 0, input.Length);
                    crypto.FlushFinalBlock();
                    return Encoding.UTF8.GetString(flux.ToArray());
                }
            }
        }
    }
}
