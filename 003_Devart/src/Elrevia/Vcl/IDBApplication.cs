/*
 * Declares a managed interface with a fixed Guid and a single method, ProcessMessages.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("FAA0DF76-EC6A-48AA-9754-2D36DF815C0D")]
    public interface IDBApplication
    {
        void ProcessMessages();
    }
}
