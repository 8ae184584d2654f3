/*
 * Declares loading from a variant source, a stream or an XML string, and saving to a variant
 * destination or a stream. It also has an async load state and a setter for an async-load event
 * handler.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
using System.IO;
namespace Elrevia.Vcl
{
    [Guid("2BF4C0F1-096E-11D4-83DA-00C04F60B2DD")]
    public interface IDOMPersist
    {
        int asyncLoadState();
        WordBool load([OleVariant()] object source);
        WordBool loadFromStream([In] TStream stream);
        WordBool loadxml([In] string Value);
        void save([OleVariant()] object destination);
        void saveToStream([In] TStream stream);
        void set_OnAsyncLoad([In] object Sender, TAsyncEventHandler EventHandler);
        /// <summary>
        /// Overloads the TStream loader for System.IO.Stream, and saveToStream is paired the same
        /// way.
        /// </summary>
        WordBool loadFromStream([In] Stream stream);
        void saveToStream([In] Stream stream);
    }
}
