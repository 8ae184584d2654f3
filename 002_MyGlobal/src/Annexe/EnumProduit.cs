/*
 * Lists the product variants as enum members, numbered from zero in declaration order.
 */
using System;
using MyGlobal.Helpers;

namespace MyGlobal.Annexe
{
    public enum EnumProduit
    {
        Data,Datarun,Datarunwin,
        Builder,Viewer,Messenger,Messengerrun,Messengerrunwin ,Server,Console,Page,Center,Express,CenterPlus
    }
}
