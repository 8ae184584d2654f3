/*
 * Stores the same key/value content as its base isolated-storage persistence, but passes it
 * through RC2 encryption on every write and decryption on every read. The base class decides when
 * these overrides run; each one encrypts or decrypts the entire content as one block.
 */
using MyGlobal.Cryptage;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MyGlobal.Persistance
{
    public class CryptedIsolatedStoragePersistance : IsolatedStoragePersistance
    {
        #region "Variables et Propriétés"

        private MyRC2Encryption _MyRC2Encryption;

        #endregion

        #region "Methodes d'instances"

        public CryptedIsolatedStoragePersistance(string localisationinfos, string cleCryptageV5RC2)
            : base(localisationinfos)
        {
            // The RC2 helper receives the key string and the same string reversed as its second
            // argument, so one secret sets up both.
            _MyRC2Encryption = new MyRC2Encryption(cleCryptageV5RC2, new string(cleCryptageV5RC2.ToCharArray().Reverse().ToArray()));
        }

        protected override string LireFichier(Stream stream)
        {
            string contenu = string.Empty;

            using (var br = new BinaryReader(stream))
            {
                // Reads the whole stream in one call; the length cast to int limits a file to
                // int.MaxValue bytes.
                contenu = _MyRC2Encryption.Decrypter(br.ReadBytes((int)stream.Length));
            }

            return contenu;
        }

        protected override void EcrireFichier(Stream stream, List<KeyValuePair<string, string>> valeurs)
        {
            // Each pair is formatted with the base class's write format and the results are joined
            // with no separator before being encrypted together.
            var bytes = _MyRC2Encryption.Encrypter(string.Concat(valeurs.Select(element => string.Format(_RegexFormatWriteValue, element.Key, element.Value))));
            stream.Write(bytes, 0, bytes.Length);
        }

        protected override void ImplementationModifierFichier(Stream stream, string contenu)
        {
            var bytes = _MyRC2Encryption.Encrypter(contenu);
            stream.Write(bytes, 0, bytes.Length);
        }

        #endregion

    }
}
