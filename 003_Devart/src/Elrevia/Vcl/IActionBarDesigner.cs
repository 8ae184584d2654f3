/*
 * Declares a plain managed interface, with a fixed Guid but no COM import, for editing an action,
 * marking an action bar modified, setting the active menu and setting selections.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("7CFC301B-1C59-11D4-8184-00C04F6BB89F")]
    public interface IActionBarDesigner
    {
        void EditAction(TContainedAction Action);
        void Modified(TCustomActionBar ActionBar);
        void SetActiveMenu(TCustomActionBar Menu);
        /// <summary>
        /// Because of params, callers may pass any number of TActionClient items, and passing none
        /// arrives as an empty array.
        /// </summary>
        void SetItemSelection([In] params TActionClient[] Items);
        void SetSelection(MarshalByRefObject APersistent);
    }
}
