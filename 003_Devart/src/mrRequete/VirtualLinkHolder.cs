/*
 * Wraps one TmrLienVirtuelList reference as the struct's only public field.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using mrChamp;
using mrChampBI;
using mrJointure;

namespace mrRequete
{
    struct VirtualLinkHolder
    {
        public TmrLienVirtuelList aLienVirtuelList;
    }
}
