using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.ServiceModel.Channels;

internal sealed class WcfCenter_
{
    public WcfCenter_() { }
}

internal sealed class MessageVersionConverter : System.ComponentModel.TypeConverter
{
    public MessageVersionConverter() { }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        if (typeof(string) == sourceType)
        {
            return true;
        }
        return base.CanConvertFrom(context, sourceType);
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        if (typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) == destinationType)
        {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        if (value is string)
        {
            string s = (string)value;
            switch (s)
            {
                case "Soap11WSAddressing10":
                    return MessageVersion.Soap11WSAddressing10;
                case "Soap12WSAddressing10":
                    return MessageVersion.Soap12WSAddressing10;
                case "Soap11WSAddressingAugust2004":
                    return MessageVersion.Soap11WSAddressingAugust2004;
                case "Soap12WSAddressingAugust2004":
                    return MessageVersion.Soap12WSAddressingAugust2004;
                case "Soap11":
                    return MessageVersion.Soap11;
                case "Soap12":
                    return MessageVersion.Soap12;
                case "None":
                    return MessageVersion.None;
                case "Default":
                    return MessageVersion.Default;
            }
            throw new System.ArgumentOutOfRangeException("The value passed is not a valid MessageVersion!");
        }
        return base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        if (typeof(string) == destinationType && value is MessageVersion)
        {
            string s = null;
            MessageVersion enumValue = (MessageVersion)value;
            if (enumValue == MessageVersion.Default)
                s = "Default";
            else if (enumValue == MessageVersion.Soap11WSAddressing10)
                s = "Soap11WSAddressing10";
            else if (enumValue == MessageVersion.Soap12WSAddressing10)
                s = "Soap12WSAddressing10";
            else if (enumValue == MessageVersion.Soap11WSAddressingAugust2004)
                s = "Soap11WSAddressingAugust2004";
            else if (enumValue == MessageVersion.Soap12WSAddressingAugust2004)
                s = "Soap12WSAddressingAugust2004";
            else if (enumValue == MessageVersion.Soap11)
                s = "Soap11";
            else if (enumValue == MessageVersion.Soap12)
                s = "Soap12";
            else if (enumValue == MessageVersion.None)
                s = "None";
            else
                throw new System.ArgumentOutOfRangeException("The value passed is not a valid MessageVersion!");
            return s;
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}

[DebuggerNonUserCode()]
[GeneratedCode("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "10.0.0.0")]
internal sealed partial class Resources2
{
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources2()
    {
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (object.ReferenceEquals(resourceMan, null))
            {
                ResourceManager temp = new ResourceManager("Valnolio.mobinav.DAL", System.Reflection.Assembly.Load(StringResources.GetString(-38089971)));
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal static CultureInfo Culture
    {
        get { return resourceCulture; }
        set { resourceCulture = value; }
    }

    internal static string Text001
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089961), resourceCulture); }
    }

    internal static string Text002
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089882), resourceCulture); }
    }

    internal static string Text003
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089865), resourceCulture); }
    }

    internal static string Text004
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089903), resourceCulture); }
    }

    internal static string Text005
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090591), resourceCulture); }
    }

    internal static string Text006
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090613), resourceCulture); }
    }

    internal static string Text007
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090520), resourceCulture); }
    }

    internal static string Text008
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090497), resourceCulture); }
    }

    internal static string Text009
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090545), resourceCulture); }
    }

    internal static string Text010
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090711), resourceCulture); }
    }

    internal static string Text011
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090700), resourceCulture); }
    }

    internal static string Text012
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090721), resourceCulture); }
    }

    internal static string Text013
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090627), resourceCulture); }
    }

    internal static string Text014
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090685), resourceCulture); }
    }

    internal static string Text015
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090332), resourceCulture); }
    }

    internal static string Text016
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090363), resourceCulture); }
    }

    internal static string Text017
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090261), resourceCulture); }
    }

    internal static string Text018
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090251), resourceCulture); }
    }

    internal static string Text019
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090285), resourceCulture); }
    }

    internal static string Text020
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090459), resourceCulture); }
    }

    internal static string Text021
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090472), resourceCulture); }
    }

    internal static string Text022
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090370), resourceCulture); }
    }

    internal static string Text023
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38090412), resourceCulture); }
    }

    internal static string Text024
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089035), resourceCulture); }
    }

    internal static string Text025
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089070), resourceCulture); }
    }

    internal static string Text026
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088973), resourceCulture); }
    }

    internal static string Text027
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089007), resourceCulture); }
    }

    internal static string Text028
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089165), resourceCulture); }
    }

    internal static string Text029
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089213), resourceCulture); }
    }

    internal static string Text030
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089119), resourceCulture); }
    }

    internal static string Text031
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089142), resourceCulture); }
    }

    internal static string Text032
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089132), resourceCulture); }
    }

    internal static string Text033
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088770), resourceCulture); }
    }

    internal static string Text034
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088829), resourceCulture); }
    }

    internal static string Text035
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088728), resourceCulture); }
    }

    internal static string Text036
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088707), resourceCulture); }
    }

    internal static string Text037
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088740), resourceCulture); }
    }

    internal static string Text038
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088900), resourceCulture); }
    }

    internal static string Text039
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088934), resourceCulture); }
    }

    internal static string Text040
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088836), resourceCulture); }
    }

    internal static string Text041
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088865), resourceCulture); }
    }

    internal static string Text042
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089552), resourceCulture); }
    }

    internal static string Text043
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089584), resourceCulture); }
    }

    internal static string Text044
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089487), resourceCulture); }
    }

    internal static string Text045
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089520), resourceCulture); }
    }

    internal static string Text046
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089665), resourceCulture); }
    }

    internal static string Text047
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089700), resourceCulture); }
    }

    internal static string Text048
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089626), resourceCulture); }
    }

    internal static string Text049
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089639), resourceCulture); }
    }

    internal static string Text050
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089301), resourceCulture); }
    }

    internal static string Text051
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089333), resourceCulture); }
    }

    internal static string Text052
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089236), resourceCulture); }
    }

    internal static string Text053
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089227), resourceCulture); }
    }

    internal static string Text054
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089256), resourceCulture); }
    }

    internal static string Text055
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089414), resourceCulture); }
    }

    internal static string Text056
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089441), resourceCulture); }
    }

    internal static string Text057
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089351), resourceCulture); }
    }

    internal static string Text058
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38089381), resourceCulture); }
    }

    internal static string Text059
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088008), resourceCulture); }
    }

    internal static string Text060
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088050), resourceCulture); }
    }

    internal static string Text061
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088045), resourceCulture); }
    }

    internal static string Text062
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087944), resourceCulture); }
    }

    internal static string Text063
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087988), resourceCulture); }
    }

    internal static string Text064
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087971), resourceCulture); }
    }

    internal static string Text065
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088130), resourceCulture); }
    }

    internal static string Text066
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088178), resourceCulture); }
    }

    internal static string Text067
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088087), resourceCulture); }
    }

    internal static string Text068
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088116), resourceCulture); }
    }

    internal static string Text069
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088107), resourceCulture); }
    }

    internal static string Text070
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087757), resourceCulture); }
    }

    internal static string Text071
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087791), resourceCulture); }
    }

    internal static string Text072
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087682), resourceCulture); }
    }

    internal static string Text073
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087728), resourceCulture); }
    }

    internal static string Text074
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087874), resourceCulture); }
    }

    internal static string Text075
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087909), resourceCulture); }
    }

    internal static string Text076
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087838), resourceCulture); }
    }

    internal static string Text077
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087859), resourceCulture); }
    }

    internal static string Text078
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088533), resourceCulture); }
    }

    internal static string Text079
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088567), resourceCulture); }
    }

    internal static string Text080
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088557), resourceCulture); }
    }

    internal static string Text081
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088453), resourceCulture); }
    }

    internal static string Text082
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088510), resourceCulture); }
    }

    internal static string Text083
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088494), resourceCulture); }
    }

    internal static string Text084
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088670), resourceCulture); }
    }

    internal static string Text085
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088692), resourceCulture); }
    }

    internal static string Text086
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088686), resourceCulture); }
    }

    internal static string Text087
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088605), resourceCulture); }
    }

    internal static string Text088
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088639), resourceCulture); }
    }

    internal static string Text089
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088617), resourceCulture); }
    }

    internal static string Text090
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088263), resourceCulture); }
    }

    internal static string Text091
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088296), resourceCulture); }
    }

    internal static string Text092
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088217), resourceCulture); }
    }

    internal static string Text093
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088241), resourceCulture); }
    }

    internal static string Text094
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088407), resourceCulture); }
    }

    internal static string Text095
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088440), resourceCulture); }
    }

    internal static string Text096
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088341), resourceCulture); }
    }

    internal static string Text097
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38088330), resourceCulture); }
    }

    internal static string Text098
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086998), resourceCulture); }
    }

    internal static string Text099
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087030), resourceCulture); }
    }

    internal static string Text100
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087020), resourceCulture); }
    }

    internal static string Text101
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086968), resourceCulture); }
    }

    internal static string Text102
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086946), resourceCulture); }
    }

    internal static string Text103
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087119), resourceCulture); }
    }

    internal static string Text104
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087148), resourceCulture); }
    }

    internal static string Text105
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087050), resourceCulture); }
    }

    internal static string Text106
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087077), resourceCulture); }
    }

    internal static string Text107
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086752), resourceCulture); }
    }

    internal static string Text108
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086774), resourceCulture); }
    }

    internal static string Text109
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086766), resourceCulture); }
    }

    internal static string Text110
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086685), resourceCulture); }
    }

    internal static string Text111
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086670), resourceCulture); }
    }

    internal static string Text112
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086694), resourceCulture); }
    }

    internal static string Text113
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086875), resourceCulture); }
    }

    internal static string Text114
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086900), resourceCulture); }
    }

    internal static string Text115
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086896), resourceCulture); }
    }

    internal static string Text116
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086789), resourceCulture); }
    }

    internal static string Text117
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086822), resourceCulture); }
    }

    internal static string Text118
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087514), resourceCulture); }
    }

    internal static string Text119
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087539), resourceCulture); }
    }

    internal static string Text120
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087448), resourceCulture); }
    }

    internal static string Text121
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087479), resourceCulture); }
    }

    internal static string Text122
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087465), resourceCulture); }
    }

    internal static string Text123
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087669), resourceCulture); }
    }

    internal static string Text124
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087575), resourceCulture); }
    }

    internal static string Text125
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087555), resourceCulture); }
    }

    internal static string Text126
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087613), resourceCulture); }
    }

    internal static string Text127
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087595), resourceCulture); }
    }

    internal static string Text128
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087261), resourceCulture); }
    }

    internal static string Text129
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087285), resourceCulture); }
    }

    internal static string Text130
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087280), resourceCulture); }
    }

    internal static string Text131
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087174), resourceCulture); }
    }

    internal static string Text132
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087178), resourceCulture); }
    }

    internal static string Text133
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087382), resourceCulture); }
    }

    internal static string Text134
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087373), resourceCulture); }
    }

    internal static string Text135
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087419), resourceCulture); }
    }

    internal static string Text136
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087314), resourceCulture); }
    }

    internal static string Text137
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087308), resourceCulture); }
    }

    internal static string Text138
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38087342), resourceCulture); }
    }

    internal static string Text139
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085966), resourceCulture); }
    }

    internal static string Text140
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085987), resourceCulture); }
    }

    internal static string Text141
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085893), resourceCulture); }
    }

    internal static string Text142
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085925), resourceCulture); }
    }

    internal static string Text143
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086083), resourceCulture); }
    }

    internal static string Text144
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086131), resourceCulture); }
    }

    internal static string Text145
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086035), resourceCulture); }
    }

    internal static string Text146
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086028), resourceCulture); }
    }

    internal static string Text147
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086055), resourceCulture); }
    }

    internal static string Text148
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085721), resourceCulture); }
    }

    internal static string Text149
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085756), resourceCulture); }
    }

    internal static string Text150
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085652), resourceCulture); }
    }

    internal static string Text151
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085648), resourceCulture); }
    }

    internal static string Text152
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085672), resourceCulture); }
    }

    internal static string Text153
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085850), resourceCulture); }
    }

    internal static string Text154
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085874), resourceCulture); }
    }

    internal static string Text155
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085870), resourceCulture); }
    }

    internal static string Text156
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085786), resourceCulture); }
    }

    internal static string Text157
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085770), resourceCulture); }
    }

    internal static string Text158
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085802), resourceCulture); }
    }

    internal static string Text159
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086490), resourceCulture); }
    }

    internal static string Text160
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086517), resourceCulture); }
    }

    internal static string Text161
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086505), resourceCulture); }
    }

    internal static string Text162
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086402), resourceCulture); }
    }

    internal static string Text163
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086461), resourceCulture); }
    }

    internal static string Text164
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086621), resourceCulture); }
    }

    internal static string Text165
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086646), resourceCulture); }
    }

    internal static string Text166
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086628), resourceCulture); }
    }

    internal static string Text167
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086560), resourceCulture); }
    }

    internal static string Text168
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086542), resourceCulture); }
    }

    internal static string Text169
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086568), resourceCulture); }
    }

    internal static string Text170
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086235), resourceCulture); }
    }

    internal static string Text171
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086267), resourceCulture); }
    }

    internal static string Text172
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086175), resourceCulture); }
    }

    internal static string Text173
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086194), resourceCulture); }
    }

    internal static string Text174
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086360), resourceCulture); }
    }

    internal static string Text175
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086349), resourceCulture); }
    }

    internal static string Text176
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086369), resourceCulture); }
    }

    internal static string Text177
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086287), resourceCulture); }
    }

    internal static string Text178
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38086319), resourceCulture); }
    }

    internal static string Text179
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38084953), resourceCulture); }
    }

    internal static string Text180
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38084937), resourceCulture); }
    }

    internal static string Text181
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38084974), resourceCulture); }
    }

    internal static string Text182
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38084871), resourceCulture); }
    }

    internal static string Text183
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38084926), resourceCulture); }
    }

    internal static string Text184
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085076), resourceCulture); }
    }

    internal static string Text185
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085058), resourceCulture); }
    }

    internal static string Text186
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085096), resourceCulture); }
    }

    internal static string Text187
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085010), resourceCulture); }
    }

    internal static string Text188
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085008), resourceCulture); }
    }

    internal static string Text189
    {
        get { return ResourceManager.GetString(StringResources.GetString(-38085055), resourceCulture); }
    }
}

internal static class Decoder
{
    public static byte[] cry(byte[] baKen, byte[] bas)
    {

        byte first = baKen[1];
        int len = bas.Length;
        byte second = unchecked((byte)(len + 11 ^ first + 7));
        uint rand = unchecked((uint)(baKen[0] | baKen[2] << 8) + (uint)(second << 3));
        ushort s = 0;
        for (int i = 0; i < len; ++i)
        {
            if ((i & 1) == 0)
            {
                rand = unchecked(rand * 214013u + 2531011u);
                s = unchecked((ushort)(rand >> 16));
            }
            byte sh = unchecked((byte)s);
            s >>= 8;
            byte current = bas[i];
            bas[i] = unchecked((byte)((byte)(current ^ first) ^ ((byte)(second + 3)) ^ sh));
            second = current;
        }

        return bas;
    }
}
