/*
 * Builds or refreshes the language table AStrings for one kind of string, chosen by Propty, by
 * walking the published properties of the owner's components through run-time type information.
 * Each line is a key, the FLangDelim character, and then per-language values; keys join component,
 * property, collection index and sub-property names with dots. For each property the table is
 * scanned for a line starting with its key. A found line is updated through ReplaceStringValue
 * only under the conditions shown. A missing line is added, reusing the values of a
 * FindTmpStringByValue match when there is one. Excluded properties go to RemoveSmartExcl, and
 * font scans keep FCharSets in step.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using DelphiSystem = Elrevia.Delphi.Units.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace raltaLia
{
	[TUnitName("raltaLia")]
	public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, IComponentHost, IPersistentObject
	{
		/// <summary>
		/// Kind set passed to TsiPropInfoList when a component's or collection item's full property
		/// list is needed; each branch then filters the list itself by kind or name.
		/// </summary>
		private const TTypeKinds AllPropertyKinds = (TTypeKinds)261886;
		/// <summary>
		/// Restricts a property listing to class-typed properties; used for the objects behind a
		/// "Properties" property and for the Font check through ObjectHasProperty.
		/// </summary>
		private const TTypeKinds ClassPropertyKinds = TTypeKinds.tkClass;
		/// <summary>
		/// Bit tested against the owner's ComponentState before an existing entry is rewritten;
		/// when the bit is clear, every found entry is left as it is.
		/// </summary>
		private const int DesigningState = 16;

		/// <summary>
		/// Static worker that takes the instance as Self and fills AStrings in one of three ways.
		/// stCollections walks collection items and "Properties" collections. stOtherStrings walks
		/// every string property of the owner and its components. Any other Propty walks the single
		/// property named by PropNames[Propty], or TStrings-like properties for stMultiLines. It
		/// returns nothing; all results are lines added to or changed in AStrings and, for fonts,
		/// FCharSets.
		/// </summary>
		private static void CollectComponentStrings([In] TsiCustomLang Self, Elrevia.Vcl.TStrings AStrings, TStringsType Propty)
		{
			// Declared outside the try so it survives across iterations; when a getter throws, p
			// keeps whatever the previous property left in it.
			string p = default(string);
			try {
				int I, J, k, I2, I3, L, sIdx, cIdx, idx;
				int biCompLoopEnd;
				int biPropListLoopEnd;
				int biPropListLoopEnd2;
				int biPropListLoopEnd3;
				int biItemLoopEnd;
				int biStringsLoopEnd;
				int biLangLoopEnd;
				TsiPropInfoList PropList;
				TsiPropInfoList PropList2;
				TsiPropInfoList PropList3;
				bool found;
				// s and S differ only by case: s holds the charset text built for fonts, S holds
				// the key prefix in the stOtherStrings branch.
				string s, s2, S;
				string compName;
				string localS0;
				// In the collections branch this is Self's owner; in the stOtherStrings branch it
				// is reassigned to the object currently being scanned.
				Component oOwner = null;
				Component o;
				Component comp;
				TCollectionItem tcI;
				TCollection COL;
				TFont font;
				int somethingInt;
				TTypeKind kind;
				Elrevia.Delphi.AnsiString keyA, lineA;
				// Holds the object read from a class-typed property. It is shared by several
				// branches and reset to null before each property in the main branch.
				System.Object varValueToGet = null;
				// Collection mode: every collection reachable from a component, directly or
				// through its "Properties" object, is expanded item by item, and the method
				// returns before the other modes run.
				if (Propty == TStringsType.stCollections)
				{
					oOwner = TComponentHelper.get_Owner(Self);
					biCompLoopEnd = (TComponentHelper.get_ComponentCount(oOwner) - 1);
					for (J = 0; J <= biCompLoopEnd; J++) 
					{
						comp = TComponentHelper.get_Components(oOwner, J);
						// Language components and dispatchers are never scanned, so their own
						// properties don't end up in the table.
						if (!(comp is TsiCustomLang))
						{
							if (!(comp is TsiLangDispatcher))
							{
								compName = TComponentHelper.get_Name(comp);
								// Components listed by name in FDoNotList are skipped entirely.
								if (Self.FDoNotList.IndexOf(compName) < 0)
								{
									// PropList is freed in the finally below, so a break, continue
									// or exception inside still releases it.
									PropList = new TsiPropInfoList(comp, AllPropertyKinds);
									try
									{
										biPropListLoopEnd = (PropList.Count - 1);
										for (I = 0; I <= biPropListLoopEnd; I++) 
										{
											// Only class-typed properties whose current value is a
											// non-null TCollection are expanded; the getter is
											// called again at each use rather than cached.
											if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropList[I])) == TTypeKind.tkClass)
											{
												if (raltaLia.Units.raltaLia.siGetObjectProp(comp, PropList[I]) != null)
												{
													if (raltaLia.Units.raltaLia.siGetObjectProp(comp, PropList[I]) is TCollection)
													{
														// An excluded collection property removes entries
														// through RemoveSmartExcl, using the property name
														// followed by "[" as the prefix shared by all its
														// item keys.
														if (Self.NotHandledProperty(compName, PropList[I].Name))
														{
															Self.RemoveSmartExcl(AStrings, compName, PropList[I].Name + "[", Propty);
														}
														else
														{
															// Count taken once before the loop; an empty
															// collection gives -1, so the item loop doesn't run.
															biItemLoopEnd = (raltaLia.Units.raltaLia.siGetObjectProp(comp, PropList[I]) as TCollection).Count - 1;
															for (k = 0; k <= biItemLoopEnd; k++) 
															{
																tcI = (raltaLia.Units.raltaLia.siGetObjectProp(comp, PropList[I]) as TCollection).get_Items(k);
																PropList2 = new TsiPropInfoList(tcI, AllPropertyKinds);
																try
																{
																	biPropListLoopEnd2 = (PropList2.Count - 1);
																	for (I2 = 0; I2 <= biPropListLoopEnd2; I2++) 
																	{
																		kind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropList2[I2]));
																		// Keeps the property only when the bit for its kind
																		// is set in tkStrings; kinds of 32 or more never
																		// match. For example, a kind with ordinal 5 passes
																		// when bit 1 << 5 of tkStrings is set.
																		if (((uint)(int)kind < 32u ? (int)(uint)raltaLia.Units.raltaLia.tkStrings & 1 << (int)kind : 0) != 0)
																		{
																			if (PropList2[I2] == null)
																			{
																				continue;
																			}
																			if (Self.NotHandledProperty(compName, PropList2[I2].Name))
																			{
																				// The exclusion prefix names the single item, for
																				// example "Grid1.Columns[2]", so only that item's
																				// entry for this sub-property is removed.
																				Self.RemoveSmartExcl(AStrings, SysUtils.Format("%s.%s[%d]", new System.Object[]{compName, PropList[I].Name, k}), PropList2[I2].Name, Propty);
																				continue;
																			}
																			try
																			{
																				p = Self.siGetStrprop(tcI, PropList2[I2]);
																			}
																			catch (System.Exception _predef_ex)
																			{
																				// A getter that throws is not fatal: the exception
																				// is assigned to CurrentException, cleared at once, and
																				// the scan goes on.
																				object E = (_predef_ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) _predef_ex).WrappedException : _predef_ex;
																				DelphiSystem.CurrentException = E;
																				DelphiSystem.CurrentException = null;
																			}
																			found = false;
																			// Key for an item property: compName "Grid1",
																			// collection "Columns", k = 2 and sub-property
																			// "Caption" give "Grid1.Columns[2].Caption".
																			s2 = compName + "." + PropList[I].Name + SysUtils.Format("[%d].", new System.Object[]{k}) + PropList2[I2].Name;
																			biStringsLoopEnd = (AStrings.Count - 1);
																			// Linear scan; only the first line that starts with
																			// the key is considered, and the loop bound is fixed
																			// before any Add below.
																			for (sIdx = 0; sIdx <= biStringsLoopEnd; sIdx++) 
																			{
																				if (SysUtils.AnsiPos(s2, AStrings.get_Strings(sIdx)) == 1)
																				{
																					found = true;
																					// Leaves the found line alone when the owner lacks
																					// the DesigningState bit, when the stored text
																					// already equals p, or when it is empty while
																					// FActLang is not 1 (&& binds before ||). Otherwise
																					// the active language's value is replaced.
																					if (((int)TComponentHelper.get_ComponentState(oOwner) & DesigningState) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), p) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), "") == 0 && Self.FActLang != 1)
																					{
																						break;
																					}
																					Self.ReplaceStringValue(AStrings, p, s2, Self.FActLang);
																					break;
																				}
																			}
																			if (!found)
																			{
																				// A nonempty result is a line whose text after its
																				// first FLangDelim is copied under the new key, so
																				// values found by FindTmpStringByValue are reused
																				// instead of starting blank.
																				localS0 = FindTmpStringByValue(Self, p);
																				if (DelphiSystem.CompareStr(localS0, "") != 0)
																				{
																					localS0 = s2 + DelphiSystem.CharToString((char)Self.FLangDelim) + DelphiSystem.Copy(localS0, SysUtils.AnsiPos(DelphiSystem.CharToString((char)Self.FLangDelim), localS0) + 1, 2147483647);
																					AStrings.Add(localS0);
																					// Skips the blank-entry code below and moves on to
																					// the next item property.
																					continue;
																				}
																				// Builds a new line with the current text followed
																				// by FNumLang delimiters. For example, with FNumLang
																				// = 3, key "Grid1.Columns[2].Caption" and p = "OK",
																				// the line is the key, a delimiter, "OK", then three
																				// more delimiters.
																				biLangLoopEnd = Self.FNumLang;
																				for (L = 1; L <= biLangLoopEnd; L++) 
																				{
																					p = p + DelphiSystem.CharToString((char)Self.FLangDelim);
																				}
																				p = s2 + DelphiSystem.CharToString((char)Self.FLangDelim) + p;
																				AStrings.Add(p);
																			}
																		}
																		// Class-typed item properties are scanned one level
																		// deeper; the cast to MarshalByRefObject yields null
																		// for other values, which are then skipped.
																		if (kind == TTypeKind.tkClass)
																		{
																			varValueToGet = raltaLia.Units.raltaLia.siGetObjectProp(tcI, PropList2[I2]) as System.MarshalByRefObject;
																			if (varValueToGet != null)
																			{
																				// Components that share Self's owner are not
																				// descended into here, because the outer loop over
																				// the owner's components already visits them.
																				if (!(varValueToGet is Component) || !System.Object.Equals(TComponentHelper.get_Owner(varValueToGet as Component), TComponentHelper.get_Owner(Self)))
																				{
																					if (!Self.NotHandledProperty(compName, PropList2[I2].Name))
																					{
																						// A TStrings value is stored as one entry holding
																						// its whole Text, under the same key form as a plain
																						// item property.
																						if (varValueToGet is TStrings)
																						{
																							p = (varValueToGet as TStrings).Text;
																							s2 = compName + "." + PropList[I].Name + SysUtils.Format("[%d].", new System.Object[]{k}) + PropList2[I2].Name;
																							found = false;
																							biStringsLoopEnd = (AStrings.Count - 1);
																							for (sIdx = 0; sIdx <= biStringsLoopEnd; sIdx++) 
																							{
																								if (SysUtils.AnsiPos(s2, AStrings.get_Strings(sIdx)) == 1)
																								{
																									found = true;
																									if (((int)TComponentHelper.get_ComponentState(oOwner) & DesigningState) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), p) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), "") == 0 && Self.FActLang != 1)
																									{
																										break;
																									}
																									Self.ReplaceStringValue(AStrings, p, s2, Self.FActLang);
																									break;
																								}
																							}
																							// Same add logic as for a plain item property,
																							// written as if/else because no further statements
																							// follow inside the loop body.
																							if (!found)
																							{
																								localS0 = FindTmpStringByValue(Self, p);
																								if (DelphiSystem.CompareStr(localS0, "") != 0)
																								{
																									localS0 = s2 + DelphiSystem.CharToString((char)Self.FLangDelim) + DelphiSystem.Copy(localS0, SysUtils.AnsiPos(DelphiSystem.CharToString((char)Self.FLangDelim), localS0) + 1, 2147483647);
																									AStrings.Add(localS0);
																								}
																								else
																								{
																									biLangLoopEnd = Self.FNumLang;
																									for (L = 1; L <= biLangLoopEnd; L++) 
																									{
																										p = p + DelphiSystem.CharToString((char)Self.FLangDelim);
																									}
																									p = s2 + DelphiSystem.CharToString((char)Self.FLangDelim) + p;
																									AStrings.Add(p);
																								}
																							}
																						}
																						else
																						{
																							// Any other object gets a listing limited to the
																							// string kinds in tkStrings, so no kind filter is
																							// needed inside the loop.
																							PropList3 = new TsiPropInfoList(varValueToGet, (TTypeKinds)(int)(uint)DelphiSystem.ConvertSet((uint)raltaLia.Units.raltaLia.tkStrings, 4, 0, 4, 0));
																							try
																							{
																								biPropListLoopEnd3 = (PropList3.Count - 1);
																								for (I3 = 0; I3 <= biPropListLoopEnd3; I3++) 
																								{
																									if (PropList3[I3] != null)
																									{
																										if (Self.NotHandledProperty(compName, PropList3[I3].Name))
																										{
																											// Exclusion prefix goes one level deeper, for
																											// example "Grid1.Columns[2].Title", with the
																											// sub-property name as the property argument.
																											Self.RemoveSmartExcl(AStrings, SysUtils.Format("%s.%s[%d].%s", new System.Object[]{compName, PropList[I].Name, k, PropList2[I2].Name}), PropList3[I3].Name, Propty);
																										}
																										else
																										{
																											try
																											{
																												// The nested object is fetched again through the
																												// getter instead of reusing varValueToGet.
																												p = Self.siGetStrprop(raltaLia.Units.raltaLia.siGetObjectProp(tcI, PropList2[I2]) as System.MarshalByRefObject, PropList3[I3]);
																											}
																											catch (System.Exception _predef_ex2)
																											{
																												object E = (_predef_ex2 is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) _predef_ex2).WrappedException : _predef_ex2;
																												DelphiSystem.CurrentException = E;
																												DelphiSystem.CurrentException = null;
																											}
																											// Four-part key, for example
																											// "Grid1.Columns[2].Title.Caption".
																											s2 = compName + "." + PropList[I].Name + SysUtils.Format("[%d].", new System.Object[]{k}) + PropList2[I2].Name + "." + PropList3[I3].Name;
																											found = false;
																											biStringsLoopEnd = (AStrings.Count - 1);
																											for (sIdx = 0; sIdx <= biStringsLoopEnd; sIdx++) 
																											{
																												if (SysUtils.AnsiPos(s2, AStrings.get_Strings(sIdx)) == 1)
																												{
																													found = true;
																													if (((int)TComponentHelper.get_ComponentState(oOwner) & DesigningState) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), p) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), "") == 0 && Self.FActLang != 1)
																													{
																														break;
																													}
																													Self.ReplaceStringValue(AStrings, p, s2, Self.FActLang);
																													break;
																												}
																											}
																											if (!found)
																											{
																												localS0 = FindTmpStringByValue(Self, p);
																												if (DelphiSystem.CompareStr(localS0, "") != 0)
																												{
																													localS0 = s2 + DelphiSystem.CharToString((char)Self.FLangDelim) + DelphiSystem.Copy(localS0, SysUtils.AnsiPos(DelphiSystem.CharToString((char)Self.FLangDelim), localS0) + 1, 2147483647);
																													AStrings.Add(localS0);
																												}
																												else
																												{
																													biLangLoopEnd = Self.FNumLang;
																													for (L = 1; L <= biLangLoopEnd; L++) 
																													{
																														p = p + DelphiSystem.CharToString((char)Self.FLangDelim);
																													}
																													p = s2 + DelphiSystem.CharToString((char)Self.FLangDelim) + p;
																													AStrings.Add(p);
																												}
																											}
																										}
																									}
																								}
																							}
																							finally
																							{
																								PropList3.Free();
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
																finally
																{
																	PropList2.Free();
																}
															}
														}
													}
												}
											}
										}
										// A component that publishes a "Properties" property also
										// has the collections of that object expanded, with keys
										// that include "Properties." after the component name.
										if (PropList.Find("Properties") != null)
										{
											varValueToGet = raltaLia.Units.raltaLia.siGetObjectProp(comp, TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(comp)), "Properties"));
											// A null "Properties" value ends work on this
											// component; the finally below still frees PropList
											// before the next component.
											if (varValueToGet == null)
											{
												DelphiSystem.CurrentException = null;
												continue;
											}
											// Only class-typed properties of the "Properties"
											// object are listed, and only TCollection values among
											// them are walked.
											PropList3 = new TsiPropInfoList(varValueToGet, ClassPropertyKinds);
											try
											{
												biPropListLoopEnd3 = (PropList3.Count - 1);
												for (I3 = 0; I3 <= biPropListLoopEnd3; I3++) 
												{
													if (raltaLia.Units.raltaLia.siGetObjectProp(varValueToGet, PropList3[I3]) is TCollection)
													{
														COL = raltaLia.Units.raltaLia.siGetObjectProp(varValueToGet, PropList3[I3]) as TCollection;
														biItemLoopEnd = (COL.Count - 1);
														for (k = 0; k <= biItemLoopEnd; k++) 
														{
															tcI = COL.get_Items(k);
															PropList2 = new TsiPropInfoList(tcI, AllPropertyKinds);
															try
															{
																biPropListLoopEnd2 = (PropList2.Count - 1);
																for (I2 = 0; I2 <= biPropListLoopEnd2; I2++) 
																{
																	kind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropList2[I2]));
																	if (((uint)(int)kind < 32u ? (int)(uint)raltaLia.Units.raltaLia.tkStrings & 1 << (int)kind : 0) != 0)
																	{
																		if (PropList2[I2] != null)
																		{
																			try
																			{
																				p = Self.siGetStrprop(tcI, PropList2[I2]);
																			}
																			catch (System.Exception _predef_ex3)
																			{
																				object E = (_predef_ex3 is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) _predef_ex3).WrappedException : _predef_ex3;
																				DelphiSystem.CurrentException = E;
																				DelphiSystem.CurrentException = null;
																			}
																			found = false;
																			// Key form for these items, for example
																			// "Grid1.Properties.Items[0].Caption"; unlike the
																			// direct collection path, no NotHandledProperty
																			// check is made here.
																			s2 = compName + "." + "Properties." + PropList3[I3].Name + SysUtils.Format("[%d].", new System.Object[]{k}) + PropList2[I2].Name;
																			biStringsLoopEnd = (AStrings.Count - 1);
																			for (sIdx = 0; sIdx <= biStringsLoopEnd; sIdx++) 
																			{
																				if (SysUtils.AnsiPos(s2, AStrings.get_Strings(sIdx)) == 1)
																				{
																					found = true;
																					if (((int)TComponentHelper.get_ComponentState(oOwner) & DesigningState) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), p) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), "") == 0 && Self.FActLang != 1)
																					{
																						break;
																					}
																					Self.ReplaceStringValue(AStrings, p, s2, Self.FActLang);
																					break;
																				}
																			}
																			if (!found)
																			{
																				localS0 = FindTmpStringByValue(Self, p);
																				if (DelphiSystem.CompareStr(localS0, "") != 0)
																				{
																					localS0 = s2 + DelphiSystem.CharToString((char)Self.FLangDelim) + DelphiSystem.Copy(localS0, SysUtils.AnsiPos(DelphiSystem.CharToString((char)Self.FLangDelim), localS0) + 1, 2147483647);
																					AStrings.Add(localS0);
																				}
																				else
																				{
																					biLangLoopEnd = Self.FNumLang;
																					for (L = 1; L <= biLangLoopEnd; L++) 
																					{
																						p = p + DelphiSystem.CharToString((char)Self.FLangDelim);
																					}
																					p = s2 + DelphiSystem.CharToString((char)Self.FLangDelim) + p;
																					AStrings.Add(p);
																				}
																			}
																		}
																	}
																}
															}
															finally
															{
																PropList2.Free();
															}
														}
													}
												}
											}
											finally
											{
												PropList3.Free();
											}
										}
									}
									finally
									{
										PropList.Free();
									}
								}
							}
						}
					}
					// Clears CurrentException before returning, as is done after each caught
					// exception.
					DelphiSystem.CurrentException = null;
					// Collection mode ends here; the rest of the method serves the other kinds.
					return;
				}
				// s starts empty and is filled only by the font branch, where it carries the
				// charset text later written to FCharSets.
				s = "";
				// Single-property modes: each component contributes the property named by
				// PropNames[Propty], or, for stMultiLines, its TStrings-like properties.
				if (Propty != TStringsType.stOtherStrings)
				{
					o = TComponentHelper.get_Owner(Self);
					biCompLoopEnd = (TComponentHelper.get_ComponentCount(o) - 1);
					for (J = 0; J <= biCompLoopEnd; J++) 
					{
						comp = TComponentHelper.get_Components(o, J);
						if (!(comp is TsiCustomLang))
						{
							if (!(comp is TsiLangDispatcher))
							{
								compName = TComponentHelper.get_Name(comp);
								if (Self.FDoNotList.IndexOf(compName) < 0)
								{
									PropList = new TsiPropInfoList(comp, AllPropertyKinds);
									try
									{
										biPropListLoopEnd = (PropList.Count - 1);
										for (I = 0; I <= biPropListLoopEnd; I++) 
										{
											// Reset per property so a value read for an earlier
											// property can't satisfy the TStrings test at 421 or
											// 455.
											varValueToGet = null;
											if (Propty == TStringsType.stMultiLines)
											{
												if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropList[I])) == TTypeKind.tkClass)
												{
													varValueToGet = raltaLia.Units.raltaLia.siGetObjectProp(comp, PropList[I]);
												}
											}
											// Matches when the property name equals
											// PropNames[Propty]. For stMultiLines it also matches
											// a class-typed property whose type name equals that
											// entry, passes IsHandledTStrings, or whose value is a
											// TStrings.
											if (DelphiSystem.CompareStr(PropList[I].Name, raltaLia.Units.raltaLia.PropNames[(byte)Propty]) == 0 || (Propty == TStringsType.stMultiLines && TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropList[I])) == TTypeKind.tkClass && (SysUtils.CompareText(TPropInfoHelper.PropType(PropList[I]).Name, raltaLia.Units.raltaLia.PropNames[(byte)Propty]) == 0 || Self.IsHandledTStrings(TPropInfoHelper.PropType(PropList[I]).Name) || varValueToGet != null && varValueToGet is TStrings)))
											{
												// Components with an empty name are skipped, since
												// their key would have no component part.
												if (DelphiSystem.CompareStr(compName, "") != 0)
												{
													// Removes the entry when the property is excluded.
													// In font mode it is also removed for a TControl
													// whose ParentFont property is set, since such a
													// control takes its font from its parent.
													if (Self.NotHandledProperty(compName, PropList[I].Name) || Propty == TStringsType.stFonts && comp is TControl && TypInfo.GetPropInfo(TObjectHelper.ClassInfo(DelphiSystem.GetMetaFromObject(comp)), "ParentFont") != null && TypInfo.GetOrdProp(comp, TypInfo.GetPropInfo(TObjectHelper.ClassInfo(DelphiSystem.GetMetaFromObject(comp)), "ParentFont")) != 0)
													{
														Self.RemoveSmartExcl(AStrings, compName, PropList[I].Name, Propty);
														if (Propty == TStringsType.stFonts)
														{
															// Font removal also drops the matching line from
															// FCharSets so the two tables stay in step.
															Self.RemoveSmartExcl(Self.FCharSets, compName, PropList[I].Name, TStringsType.stCharSets);
														}
													}
													else if (PropList[I] != null)
													{
														if (Propty == TStringsType.stFonts && Self.ObjectHasProperty(comp, "Font", "TFont", ClassPropertyKinds))
														{
															// The font is read through the property matched by
															// name in PropList, and its Name becomes the value
															// to store.
															font = raltaLia.Units.raltaLia.siGetObjectProp(comp, PropList.Find(raltaLia.Units.raltaLia.PropNames[(byte)Propty])) as TFont;
															p = font.Name;
															// Looks up the font's Charset among 19 values and
															// takes the string at the same index from
															// CHARSETSTR; without a match s keeps its previous
															// content.
															for (cIdx = 1; cIdx <= 19; cIdx++) 
															{
																if (raltaLia.Units.raltaLia.CHARSETVALS[cIdx - 1] == (int)font.Charset)
																{
																	s = raltaLia.Units.raltaLia.CHARSETSTR[cIdx - 1];
																	break;
																}
															}
															// Appends FNumLang delimiters to the charset text so
															// it has the same layout as a value list.
															biLangLoopEnd = Self.FNumLang;
															for (L = 1; L <= biLangLoopEnd; L++) 
															{
																s = s + DelphiSystem.CharToString((char)Self.FLangDelim);
															}
														}
														if (Propty == TStringsType.stMultiLines && TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropList[I])) == TTypeKind.tkClass)
														{
															if (SysUtils.CompareText(TPropInfoHelper.PropType(PropList[I]).Name, raltaLia.Units.raltaLia.PropNames[(byte)Propty]) == 0 || Self.IsHandledTStrings(TPropInfoHelper.PropType(PropList[I]).Name) || varValueToGet != null && varValueToGet is TStrings)
															{
																if (Self.NotHandledProperty(compName, PropList[I].Name))
																{
																	continue;
																}
																// A multi-line value is stored as the CommaText of
																// the list, which fits on one line of the table.
																p = (raltaLia.Units.raltaLia.siGetObjectProp(comp, PropList[I]) as TStrings).CommaText;
															}
														}
														if (Propty != TStringsType.stMultiLines && Propty != TStringsType.stFonts)
														{
															try
															{
																// Cleared first so a getter that throws leaves an
																// empty value rather than text from an earlier
																// property.
																p = "";
																p = Self.siGetStrprop(comp, PropList.Find(raltaLia.Units.raltaLia.PropNames[(byte)Propty]));
															}
															catch (System.Exception _predef_ex4)
															{
																object E = (_predef_ex4 is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) _predef_ex4).WrappedException : _predef_ex4;
																DelphiSystem.CurrentException = E;
																DelphiSystem.CurrentException = null;
															}
														}
														// Skips only the case where p is "-", Propty is the
														// enum's zero value and the component's class name
														// is TMenuItem; every other combination continues.
														if (DelphiSystem.CompareStr(p, "-") != 0 || Propty != 0 || DelphiSystem.CompareStr(TObjectHelper.ClassName(DelphiSystem.GetMetaFromObject(comp)), "TMenuItem") != 0)
														{
															// In stMultiLines mode, components whose class name
															// is TFormStorage are not listed.
															if (Propty != TStringsType.stMultiLines || DelphiSystem.CompareStr(TObjectHelper.ClassName(DelphiSystem.GetMetaFromObject(comp)), "TFormStorage") != 0)
															{
																idx = -1;
																biStringsLoopEnd = (AStrings.Count - 1);
																for (sIdx = 0; sIdx <= biStringsLoopEnd; sIdx++) 
																{
																	// Built inside the loop on each pass.
																	// Single-property keys are the component name plus a
																	// delimiter; multi-line keys are
																	// "Component.Property" with no delimiter.
																	if (Propty != TStringsType.stMultiLines)
																	{
																		keyA.Data = DelphiSystem.StringToAnsi(compName + DelphiSystem.CharToString((char)Self.FLangDelim));
																	}
																	else
																	{
																		keyA.Data = DelphiSystem.StringToAnsi(compName + "." + PropList[I].Name);
																	}
																	lineA.Data = DelphiSystem.StringToAnsi(AStrings.get_Strings(sIdx));
																	if (SysUtils.AnsiPos(keyA, lineA) != 1)
																	{
																		continue;
																	}
																	// idx records the first matching line, so the code
																	// after the loop knows an entry exists even when the
																	// loop breaks without replacing.
																	idx = sIdx;
																	if (((int)TComponentHelper.get_ComponentState(o) & DesigningState) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, idx, false), p) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, idx, false), "") == 0 && Self.FActLang != 1)
																	{
																		break;
																	}
																	// The key passed to ReplaceStringValue drops the
																	// trailing delimiter used for matching.
																	if (Propty != TStringsType.stMultiLines)
																	{
																		s2 = compName;
																	}
																	else
																	{
																		s2 = compName + "." + PropList[I].Name;
																	}
																	Self.ReplaceStringValue(AStrings, p, s2, Self.FActLang);
																	break;
																}
																if (idx == -1)
																{
																	// No entry yet: reuse values from a matching
																	// temporary line if there is one, otherwise build a
																	// blank one.
																	localS0 = FindTmpStringByValue(Self, p);
																	if (DelphiSystem.CompareStr(localS0, "") != 0)
																	{
																		if (Propty == TStringsType.stMultiLines)
																		{
																			localS0 = compName + "." + PropList[I].Name + DelphiSystem.CharToString((char)Self.FLangDelim) + DelphiSystem.Copy(localS0, SysUtils.AnsiPos(DelphiSystem.CharToString((char)Self.FLangDelim), localS0) + 1, 2147483647);
																		}
																		else
																		{
																			// For fonts with Charset handled, FActLang is set to
																			// each language in turn before each GetTextFrom call
																			// on FCharSets. The key is the part of localS0
																			// before its first delimiter.
																			if (Propty == TStringsType.stFonts && !Self.NotHandledProperty(compName, "Charset"))
																			{
																				somethingInt = Self.FActLang;
																				p = compName + DelphiSystem.CharToString((char)Self.FLangDelim);
																				biLangLoopEnd = Self.FNumLang;
																				for (L = 1; L <= biLangLoopEnd; L++) 
																				{
																					Self.FActLang = L;
																					p = p + Self.GetTextFrom(Self.FCharSets, DelphiSystem.Copy(localS0, 1, SysUtils.AnsiPos(DelphiSystem.CharToString((char)Self.FLangDelim), localS0) - 1), false) + DelphiSystem.CharToString((char)Self.FLangDelim);
																				}
																				// Restores the active language saved in
																				// somethingInt, so later code and callers see the
																				// language that was active before the loop.
																				Self.FActLang = somethingInt;
																				Self.FCharSets.Add(p);
																			}
																			localS0 = compName + DelphiSystem.CharToString((char)Self.FLangDelim) + DelphiSystem.Copy(localS0, SysUtils.AnsiPos(DelphiSystem.CharToString((char)Self.FLangDelim), localS0) + 1, 2147483647);
																		}
																		// Adds the line when Propty's value is 2 or more or
																		// FOverrideActionsValues is set. Otherwise it is
																		// added when the component is a TControl with no
																		// Action, has no Action property, or its Action
																		// value is not a Component.
																		if ((byte)Propty >= 2u || Self.FOverrideActionsValues || (comp is TControl && ((comp as TControl).Action == null)) || (TypInfo.GetPropInfo(TObjectHelper.ClassInfo(DelphiSystem.GetMetaFromObject(comp)), "Action") == null || !(raltaLia.Units.raltaLia.siGetObjectProp(comp, TypInfo.GetPropInfo(TObjectHelper.ClassInfo(DelphiSystem.GetMetaFromObject(comp)), "Action")) is Component)))
																		{
																			AStrings.Add(localS0);
																		}
																	}
																	else
																	{
																		// Blank line: the current text followed by FNumLang
																		// delimiters, prefixed by the key.
																		biLangLoopEnd = Self.FNumLang;
																		for (L = 1; L <= biLangLoopEnd; L++) 
																		{
																			p = p + DelphiSystem.CharToString((char)Self.FLangDelim);
																		}
																		if (Propty == TStringsType.stMultiLines)
																		{
																			p = compName + "." + PropList[I].Name + DelphiSystem.CharToString((char)Self.FLangDelim) + p;
																		}
																		else
																		{
																			p = compName + DelphiSystem.CharToString((char)Self.FLangDelim) + p;
																		}
																		if ((byte)Propty >= 2u || Self.FOverrideActionsValues || (comp is TControl && ((comp as TControl).Action == null)) || (TypInfo.GetPropInfo(TObjectHelper.ClassInfo(DelphiSystem.GetMetaFromObject(comp)), "Action") == null || !(raltaLia.Units.raltaLia.siGetObjectProp(comp, TypInfo.GetPropInfo(TObjectHelper.ClassInfo(DelphiSystem.GetMetaFromObject(comp)), "Action")) is Component)))
																		{
																			AStrings.Add(p);
																		}
																		// When a charset was found, adds "Name", a
																		// delimiter, the charset text with its FNumLang
																		// trailing delimiters, and one more delimiter to
																		// FCharSets.
																		if (DelphiSystem.CompareStr(s, "") != 0)
																		{
																			Self.FCharSets.Add(compName + DelphiSystem.CharToString((char)Self.FLangDelim) + s + DelphiSystem.CharToString((char)Self.FLangDelim));
																		}
																	}
																}
																else if (Propty == TStringsType.stFonts && !Self.NotHandledProperty(compName, "Charset"))
																{
																	idx = -1;
																	biStringsLoopEnd = (Self.FCharSets.Count - 1);
																	for (cIdx = 0; cIdx <= biStringsLoopEnd; cIdx++) 
																	{
																		keyA.Data = DelphiSystem.StringToAnsi(compName + DelphiSystem.CharToString((char)Self.FLangDelim));
																		lineA.Data = DelphiSystem.StringToAnsi(Self.FCharSets.get_Strings(cIdx));
																		// Unlike the AStrings scans, this match accepts the
																		// key anywhere in the line, not only at its start.
																		if (SysUtils.AnsiPos(keyA, lineA) > 0)
																		{
																			idx = cIdx;
																			break;
																		}
																	}
																	// A charset line is added only when none exists and
																	// a charset string was found.
																	if (idx == -1 && DelphiSystem.CompareStr(s, "") != 0)
																	{
																		Self.FCharSets.Add(compName + DelphiSystem.CharToString((char)Self.FLangDelim) + s + DelphiSystem.CharToString((char)Self.FLangDelim));
																	}
																}
															}
														}
													}
												}
											}
										}
									}
									finally
									{
										PropList.Free();
									}
								}
							}
						}
					}
				}
				else
				{
					// Other-strings mode: index -1 handles the owner itself, keyed by its class
					// name; indexes 0 and up handle each component, keyed by its Name.
					o = TComponentHelper.get_Owner(Self);
					biCompLoopEnd = (TComponentHelper.get_ComponentCount(o) - 1);
					for (J = -1; J <= biCompLoopEnd; J++) 
					{
						if (J == -1)
						{
							oOwner = TComponentHelper.get_Owner(Self);
							S = TObjectHelper.ClassName(DelphiSystem.GetMetaFromObject(oOwner));
						}
						else
						{
							// Language components and dispatchers are skipped, as in the other
							// modes.
							if (TComponentHelper.get_Components(o, J) is TsiCustomLang || TComponentHelper.get_Components(o, J) is TsiLangDispatcher)
							{
								continue;
							}
							oOwner = TComponentHelper.get_Components(o, J);
							S = TComponentHelper.get_Name(oOwner);
						}
						// The FDoNotList check uses the key, so the owner can be excluded by its
						// class name.
						if (Self.FDoNotList.IndexOf(S) < 0)
						{
							PropList = new TsiPropInfoList(oOwner, AllPropertyKinds);
							try
							{
								biPropListLoopEnd = (PropList.Count - 1);
								for (I = 0; I <= biPropListLoopEnd; I++) 
								{
									kind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropList[I]));
									// Every string-kind property except "Name" is collected.
									if (((uint)(int)kind < 32u ? (int)(uint)raltaLia.Units.raltaLia.tkStrings & 1 << (int)kind : 0) != 0 && DelphiSystem.CompareStr(PropList[I].Name, "Name") != 0)
									{
										found = false;
										// Properties whose names match one of the three
										// HookedProps entries (case-insensitive) are left out of
										// this mode.
										for (cIdx = 1; cIdx <= 3; cIdx++) 
										{
											if (SysUtils.CompareText(PropList[I].Name, DelphiSystem.ShortStringToString(raltaLia.Units.raltaLia.HookedProps[cIdx - 1])) == 0)
											{
												found = true;
												break;
											}
										}
										if (!found)
										{
											if (Self.NotHandledProperty(S, PropList[I].Name))
											{
												Self.RemoveSmartExcl(AStrings, S, PropList[I].Name, Propty);
											}
											else if (PropList[I] != null)
											{
												// An empty key is skipped, so an unnamed component
												// adds nothing.
												if (DelphiSystem.CompareStr(S, "") != 0)
												{
													try
													{
														p = Self.siGetStrprop(oOwner, PropList[I]);
													}
													catch (System.Exception _predef_ex5)
													{
														object E = (_predef_ex5 is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) _predef_ex5).WrappedException : _predef_ex5;
														DelphiSystem.CurrentException = E;
														DelphiSystem.CurrentException = null;
													}
													found = false;
													biStringsLoopEnd = (AStrings.Count - 1);
													for (sIdx = 0; sIdx <= biStringsLoopEnd; sIdx++) 
													{
														// The key includes the delimiter, so "Form1.Caption"
														// can't match a line for "Form1.CaptionText".
														if (SysUtils.AnsiPos(S + "." + PropList[I].Name + DelphiSystem.CharToString((char)Self.FLangDelim), AStrings.get_Strings(sIdx)) == 1)
														{
															found = true;
															if (((int)TComponentHelper.get_ComponentState(o) & DesigningState) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), p) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), "") == 0 && Self.FActLang != 1)
															{
																break;
															}
															s2 = S + "." + PropList[I].Name;
															Self.ReplaceStringValue(AStrings, p, s2, Self.FActLang);
															break;
														}
													}
													if (!found)
													{
														localS0 = FindTmpStringByValue(Self, p);
														if (DelphiSystem.CompareStr(localS0, "") != 0)
														{
															localS0 = S + "." + PropList[I].Name + DelphiSystem.CharToString((char)Self.FLangDelim) + DelphiSystem.Copy(localS0, SysUtils.AnsiPos(DelphiSystem.CharToString((char)Self.FLangDelim), localS0) + 1, 2147483647);
															AStrings.Add(localS0);
														}
														else
														{
															// Built as key, delimiter and text, then FNumLang
															// delimiters; for example "Form1.Caption", "Main"
															// and FNumLang = 2 give the key, a delimiter, "Main"
															// and two delimiters.
															p = S + "." + PropList[I].Name + DelphiSystem.CharToString((char)Self.FLangDelim) + p;
															biLangLoopEnd = Self.FNumLang;
															for (L = 1; L <= biLangLoopEnd; L++) 
															{
																p = p + DelphiSystem.CharToString((char)Self.FLangDelim);
															}
															AStrings.Add(p);
														}
													}
												}
											}
										}
									}
									else if (kind == TTypeKind.tkClass && DelphiSystem.CompareStr(PropList[I].Name, "Properties") == 0)
									{
										PropList2 = new TsiPropInfoList(raltaLia.Units.raltaLia.siGetObjectProp(oOwner, PropList[I]), (TTypeKinds)(int)(uint)DelphiSystem.ConvertSet((uint)raltaLia.Units.raltaLia.tkStrings, 4, 0, 4, 0));
										try
										{
											biPropListLoopEnd2 = (PropList2.Count - 1);
											for (I2 = 0; I2 <= biPropListLoopEnd2; I2++) 
											{
												if (PropList2[I2] != null)
												{
													// The exclusion test uses the name of the component
													// at index J with "Properties." before the
													// sub-property name.
													if (Self.NotHandledProperty(TComponentHelper.get_Name(TComponentHelper.get_Components(o, J)), "Properties." + PropList2[I2].Name))
													{
														Self.RemoveSmartExcl(AStrings, TComponentHelper.get_Name(TComponentHelper.get_Components(o, J)), "Properties." + PropList2[I2].Name, Propty);
														continue;
													}
													// Cleared so a failing getter stores an empty value
													// instead of the previous property's text.
													p = "";
													try
													{
														p = Self.siGetStrprop(raltaLia.Units.raltaLia.siGetObjectProp(oOwner, PropList[I]), PropList2[I2]);
													}
													catch (System.Exception _predef_ex6)
													{
														object E = (_predef_ex6 is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) _predef_ex6).WrappedException : _predef_ex6;
														DelphiSystem.CurrentException = E;
														DelphiSystem.CurrentException = null;
													}
													found = false;
													biStringsLoopEnd = (AStrings.Count - 1);
													for (sIdx = 0; sIdx <= biStringsLoopEnd; sIdx++) 
													{
														// Same exact-key match as for direct properties,
														// with the extra "Properties." level.
														if (SysUtils.AnsiPos(S + "." + PropList[I].Name + "." + PropList2[I2].Name + DelphiSystem.CharToString((char)Self.FLangDelim), AStrings.get_Strings(sIdx)) == 1)
														{
															found = true;
															if (((int)TComponentHelper.get_ComponentState(o) & DesigningState) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), p) == 0 || DelphiSystem.CompareStr(Self.GetTextFromByIndex(AStrings, sIdx, false), "") == 0 && Self.FActLang != 1)
															{
																break;
															}
															s2 = S + "." + PropList[I].Name + "." + PropList2[I2].Name;
															Self.ReplaceStringValue(AStrings, p, s2, Self.FActLang);
															break;
														}
													}
													if (!found)
													{
														localS0 = FindTmpStringByValue(Self, p);
														if (DelphiSystem.CompareStr(localS0, "") != 0)
														{
															localS0 = S + "." + PropList[I].Name + "." + PropList2[I2].Name + DelphiSystem.CharToString((char)Self.FLangDelim) + DelphiSystem.Copy(localS0, SysUtils.AnsiPos(DelphiSystem.CharToString((char)Self.FLangDelim), localS0) + 1, 2147483647);
															AStrings.Add(localS0);
														}
														else
														{
															p = S + "." + PropList[I].Name + "." + PropList2[I2].Name + DelphiSystem.CharToString((char)Self.FLangDelim) + p;
															biLangLoopEnd = Self.FNumLang;
															for (L = 1; L <= biLangLoopEnd; L++) 
															{
																p = p + DelphiSystem.CharToString((char)Self.FLangDelim);
															}
															AStrings.Add(p);
														}
													}
												}
											}
										}
										finally
										{
											// PropList2 is freed even when the loop exits through
											// continue or an exception.
											PropList2.Free();
										}
									}
								}
							}
							finally
							{
								PropList.Free();
							}
						}
					}
				}
			}
			catch (System.Exception _predef_ex7)
			{
				// Any exception that escapes the scan ends it silently. AStrings and FCharSets
				// keep whatever lines were added or changed up to that point, and CurrentException
				// is cleared as in the inner handlers.
				object E = (_predef_ex7 is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) _predef_ex7).WrappedException : _predef_ex7;
				DelphiSystem.CurrentException = E;
				DelphiSystem.CurrentException = null;
			}
		}
	}
}
