/*
 * Prunes stored language entries whose component or property no longer resolves on the owner, or
 * whose property type kind does not suit the list's TStringsType, and finds a temporary line by
 * its text. PruneLanguageEntries parses each line according to Propty and resolves the component
 * through Self's owner. It then checks the property, following at most one dotted level into a
 * sub-object, and deletes failing lines from AStrings in place while iterating.
 * FindTmpStringByValue only reads FTmpStrings.
 */
namespace raltaLia {
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System.Runtime.InteropServices;

    [TUnitNameAttribute("raltaLia")]
    public partial class TsiCustomLang: global::System.ComponentModel.Component, global::System.IDisposable, IComponentHost, IPersistentObject {
        // Property type kinds that are looked up when checking the stored entries.
        private const global::Elrevia.Vcl.TTypeKinds PropertyTypeKinds = (global::Elrevia.Vcl.TTypeKinds)0x3FEFE;

        /// <summary>
        /// Every surviving line names a component reachable from the owner and a property found by
        /// TsiPropInfoList whose kind passes the test. Lines failing any step are removed, so
        /// AStrings shrinks in place.
        /// </summary>
        private static void PruneLanguageEntries([In] global::raltaLia.TsiCustomLang Self, Elrevia.Vcl.TStrings AStrings, global::raltaLia.TStringsType Propty) {
            // Count is re-read on each pass, so the loop stays in range as lines are deleted.
            for (int index = 0; index <= AStrings.Count - 1; ++index) {
                string componentName;
                string propName;
                if (Propty == global::raltaLia.TStringsType.stMultiLines || Propty == global::raltaLia.TStringsType.stOtherStrings) {
                    // Example with D as the FLangDelim character: for "Button1.Hint" + D + "text",
                    // dotPos is 8 and delimPos is 13. That gives componentName "Button1" and
                    // propName Copy(s, 9, 4) = "Hint". With no ".", the count is -1 and
                    // componentName becomes empty.
                    componentName = global::Elrevia.Delphi.Units.System.Copy(AStrings.get_Strings(index), 1, global::Elrevia.Vcl.Units.SysUtils.AnsiPos(".", AStrings.get_Strings(index)) - 1);
                    int dotPos = global::Elrevia.Vcl.Units.SysUtils.AnsiPos(".", AStrings.get_Strings(index));
                    int delimPos = global::Elrevia.Vcl.Units.SysUtils.AnsiPos(global::Elrevia.Delphi.Units.System.Chr((char)Self.FLangDelim), AStrings.get_Strings(index));
                    propName = global::Elrevia.Delphi.Units.System.Copy(AStrings.get_Strings(index), dotPos + 1, delimPos - dotPos - 1);
                }
                else {
                    // Without the delimiter the whole line is the component name; otherwise the
                    // text before the first delimiter is used. The property name comes from
                    // PropNames indexed by the list type.
                    if (global::Elrevia.Vcl.Units.SysUtils.AnsiPos(global::Elrevia.Delphi.Units.System.Chr((char)Self.FLangDelim), AStrings.get_Strings(index)) <= 0) {
                        componentName = global::Elrevia.Delphi.Units.System.Copy(AStrings.get_Strings(index), 1, int.MaxValue);
                    }
                    else {
                        componentName = global::Elrevia.Delphi.Units.System.Copy(AStrings.get_Strings(index), 1, global::Elrevia.Vcl.Units.SysUtils.AnsiPos(global::Elrevia.Delphi.Units.System.Chr((char)Self.FLangDelim), AStrings.get_Strings(index)) - 1);
                    }
                    propName = global::raltaLia.Units.raltaLia.PropNames[(byte)Propty];
                    // Collection lines override both names. For example, "ListView1.Columns[0]"
                    // gives componentName "ListView1" and propName "Columns", the text between the
                    // first "." and the first "[".
                    if (Propty == global::raltaLia.TStringsType.stCollections) {
                        componentName = global::Elrevia.Delphi.Units.System.Copy(AStrings.get_Strings(index), 1, global::Elrevia.Vcl.Units.SysUtils.AnsiPos(".", AStrings.get_Strings(index)) - 1);
                        propName = global::Elrevia.Delphi.Units.System.Copy(AStrings.get_Strings(index), global::Elrevia.Vcl.Units.SysUtils.AnsiPos(".", AStrings.get_Strings(index)) + 1, int.MaxValue);
                        propName = global::Elrevia.Delphi.Units.System.Copy(propName, 1, global::Elrevia.Vcl.Units.SysUtils.AnsiPos("[", propName) - 1);
                    }
                }
                // An empty component name cannot be resolved, so the line is dropped. Decrementing
                // index makes the loop's ++index revisit the same slot, which now holds the next
                // line.
                if (global::Elrevia.Delphi.Units.System.CompareStr(componentName, "") == 0) {
                    AStrings.Delete(index);
                    index--;
                }
                else {
                    global::raltaLia.TsiPropInfoList propList;
                    // The owner itself is matched by either its Name or its class name. Any other
                    // name is looked up with FindComponent on the owner.
                    if (global::Elrevia.Delphi.Units.System.CompareStr(componentName, global::Elrevia.Vcl.TComponentHelper.get_Name(global::Elrevia.Vcl.TComponentHelper.get_Owner(Self))) == 0 || global::Elrevia.Delphi.Units.System.CompareStr(componentName, global::Elrevia.Delphi.TObjectHelper.ClassName(global::Elrevia.Vcl.TComponentHelper.get_Owner(Self))) == 0) {
                        propList = new global::raltaLia.TsiPropInfoList(global::Elrevia.Vcl.TComponentHelper.get_Owner(Self), PropertyTypeKinds);
                    }
                    else {
                        propList = new global::raltaLia.TsiPropInfoList(global::Elrevia.Vcl.TComponentHelper.FindComponent(global::Elrevia.Vcl.TComponentHelper.get_Owner(Self), componentName), PropertyTypeKinds);
                    }
                    try {
                        global::System.ComponentModel.Component component;
                        // The same test picks the component object that siGetObjectProp needs in
                        // the dotted branch below.
                        if (global::Elrevia.Delphi.Units.System.CompareStr(componentName, global::Elrevia.Vcl.TComponentHelper.get_Name(global::Elrevia.Vcl.TComponentHelper.get_Owner(Self))) == 0 || global::Elrevia.Delphi.Units.System.CompareStr(componentName, global::Elrevia.Delphi.TObjectHelper.ClassName(global::Elrevia.Vcl.TComponentHelper.get_Owner(Self))) == 0) {
                            component = global::Elrevia.Vcl.TComponentHelper.get_Owner(Self);
                        }
                        else {
                            component = global::Elrevia.Vcl.TComponentHelper.FindComponent(global::Elrevia.Vcl.TComponentHelper.get_Owner(Self), componentName);
                        }
                        string subPropName;
                        global::System.Reflection.MemberInfo propInfo;
                        // A dotted property such as "Font.Name" is split into propName "Font" and
                        // subPropName "Name". Only the first dot splits it, so any deeper path
                        // stays in subPropName.
                        if (global::Elrevia.Delphi.Units.System.Pos(".", propName) > 0) {
                            subPropName = propName;
                            global::Elrevia.Delphi.Units.System.Delete(ref subPropName, 1, global::Elrevia.Delphi.Units.System.Pos(".", subPropName));
                            global::Elrevia.Delphi.Units.System.Delete(ref propName, global::Elrevia.Delphi.Units.System.Pos(".", propName), int.MaxValue);
                            // The sub-list is built from the object held by the head property, so
                            // the sub-property is searched on that object rather than on the
                            // component.
                            global::raltaLia.TsiPropInfoList subPropList = new global::raltaLia.TsiPropInfoList(global::raltaLia.Units.raltaLia.siGetObjectProp(component, propList.Find(propName)), PropertyTypeKinds);
                            try {
                                propInfo = subPropList.Find(subPropName);
                                bool keep = false;
                                if (propInfo != null) {
                                    global::Elrevia.Vcl.TTypeKind kind = global::Elrevia.Vcl.TTypeInfoHelper.Kind(global::Elrevia.Vcl.TPropInfoHelper.PropType(propInfo));
                                    // A kind counts only if it is below 32 and its bit is set in
                                    // GetPropTypeKinds(Propty); the bound keeps the shift inside an int.
                                    // Collection entries skip the kind test, so for them only the
                                    // property's existence matters.
                                    keep = ((uint)kind < 32u && ((int)GetPropTypeKinds(Propty) & (1 << (int)kind)) != 0) || Propty == global::raltaLia.TStringsType.stCollections;
                                }
                                // A missing sub-property or a rejected kind deletes the line. The
                                // index step-back works the same way as for empty names.
                                if (!keep) {
                                    AStrings.Delete(index);
                                    index--;
                                }
                            }
                            finally {
                                // The sub-list is freed even if the lookup raises.
                                subPropList.Free();
                            }
                        }
                        else {
                            propInfo = propList.Find(propName);
                            bool keep = false;
                            if (propInfo != null) {
                                global::Elrevia.Vcl.TTypeKind kind = global::Elrevia.Vcl.TTypeInfoHelper.Kind(global::Elrevia.Vcl.TPropInfoHelper.PropType(propInfo));
                                // This uses the same kind rule as the dotted branch, applied to
                                // the component's own property.
                                keep = ((uint)kind < 32u && ((int)GetPropTypeKinds(Propty) & (1 << (int)kind)) != 0) || Propty == global::raltaLia.TStringsType.stCollections;
                            }
                            if (!keep) {
                                AStrings.Delete(index);
                                index--;
                            }
                        }
                    }
                    finally {
                        // The component's property list is freed on every path, including when a
                        // deletion or lookup raises.
                        propList.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Scans FTmpStrings in order and returns the full stored line of the first entry whose
        /// text, as extracted by GetTextFromByIndex, equals NewValue. Later duplicates are never
        /// reached.
        /// </summary>
        private static string FindTmpStringByValue([In] global::raltaLia.TsiCustomLang Self, string NewValue) {
            string result = "";
            for (int index = 0; index <= Self.FTmpStrings.Count - 1; ++index) {
                // CompareStr is case-sensitive, so "Ok" does not match "OK".
                if (global::Elrevia.Delphi.Units.System.CompareStr(Self.GetTextFromByIndex(Self.FTmpStrings, index, true), NewValue) == 0) {
                    result = Self.FTmpStrings.get_Strings(index);
                    break;
                }
            }
            // Returns an empty string when nothing matches or FTmpStrings is empty. A caller
            // cannot tell this apart from a stored line that is itself empty.
            return result;
        }

    }
}
