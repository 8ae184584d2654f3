/*
 * Wraps a single TStrings reference as the struct's only public field.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace mrReporting
{
    struct ZoneListHolder
    {
        public TStrings zoneListe;
    }
}
