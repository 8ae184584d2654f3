/*
 * Extends the filter group for report filters with recursive queries over its child list
 * FmrFiltreList. Each method walks the children in index order, calls itself on nested
 * TmrFiltreReportGroupe children, and inspects TmrFiltreReport children by their Choix (cListe,
 * cInvite or cZone), IsActif and IsNouvelle. The Get...List_ methods append matches to a list the
 * caller supplies, in depth-first order. CountComboNouvelle_ sums a count across the whole tree,
 * and the Has... methods stop at the first match. The nested factory creates instances through the
 * class-info hierarchy, with one CreateInstance overload per constructor, each forwarding to the
 * constructor with the same parameters.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace mrFiltreReport
{
	
	/// <summary>
	/// TmrFiltreReportGroupe
	/// </summary>
	[TUnitName("mrFiltreReport")]
	public partial class TmrFiltreReportGroupe : mrFiltre.TmrFiltreGroupe
	{
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)] [CLSCompliant(false)] public partial class TmrFiltreReportGroupeFactory : mrFiltre.TmrFiltreGroupe.GroupeClassInfo
		{
			/// <summary>
			/// Shared factory, created once by the static constructor below and reachable without
			/// building a group first.
			/// </summary>
			public static TmrFiltreReportGroupeFactory Instance;
			
			public TmrFiltreReportGroupeFactory() : base()
			{
				// Records the concrete type this factory builds and chains to the base group's
				// class info, so the factory hierarchy follows the class hierarchy.
				this.FInstanceTypeHandle = typeof(mrFiltreReport.TmrFiltreReportGroupe).TypeHandle;
				this.FClassParent = mrFiltre.TmrFiltreGroupe.GroupeClassInfo.Instance;
			}
			
			
			static TmrFiltreReportGroupeFactory() 
			{
				Instance = new mrFiltreReport.TmrFiltreReportGroupe.TmrFiltreReportGroupeFactory();
				// Forces the static constructor of TmrFiltreReportGroupe to run, which in turn
				// runs the unit's class constructor, so unit-level setup is done once Instance
				// exists.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltreReport.TmrFiltreReportGroupe).TypeHandle);
			}
			
			/// <summary>
			/// The result is typed object, so callers cast it to the group type they expect.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object tmpnamedresult = new mrFiltreReport.TmrFiltreReportGroupe(aOwner);
				return tmpnamedresult;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrFiltre.TmrFiltreGroupe aFiltreGroupeParent, string aNom)
			{
				object tmpnamedresult = new mrFiltreReport.TmrFiltreReportGroupe(aOwner, aFiltreGroupeParent, aNom);
				return tmpnamedresult;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrFiltre.TmrFiltreGroupe aFiltreParent, mrFiltre.TmrFiltreGroupe aFiltreGroupe)
			{
				object tmpnamedresult = new mrFiltreReport.TmrFiltreReportGroupe(aOwner, aFiltreParent, aFiltreGroupe);
				return tmpnamedresult;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList)
			{
				object tmpnamedresult = new mrFiltreReport.TmrFiltreReportGroupe(aOwner, aList);
				return tmpnamedresult;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom)
			{
				object tmpnamedresult = new mrFiltreReport.TmrFiltreReportGroupe(aOwner, aList, aNom);
				return tmpnamedresult;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
			{
				object tmpnamedresult = new mrFiltreReport.TmrFiltreReportGroupe(aOwner, aList, aNom, aTraductionListCommaText);
				return tmpnamedresult;
			}
			
			public override object CreateInstance()
			{
				object tmpnamedresult = new mrFiltreReport.TmrFiltreReportGroupe();
				return tmpnamedresult;
			}
		}
		
		/// <summary>
		/// CountComboNouvelle_ -> Integer;
		/// </summary>
		public int CountComboNouvelle_()
		{
			// Counts active cListe report filters that have IsNouvelle set, adding the counts of
			// nested report groups. Nested groups are entered whether or not they are themselves
			// active. Example: children [active cListe new, inactive cListe new, group holding one
			// active cListe new] give 1 + 0 + 1 = 2.
			int tmpnamedresult = 0;
			int w;
			int aLoopCond2;
			int w400 = 0;
			// Loop bounds: after the increment below, aLoopCond2 equals Count and the do-while
			// stops when w reaches it. An empty list makes Count - 1 equal -1, so the body never
			// runs and the starting value is returned; every loop in this class follows this
			// pattern.
			aLoopCond2 = this.FmrFiltreList.Count - 1;
			w = w400;
			if (aLoopCond2 >= w)
			{
				++aLoopCond2;
				do
				{
					// Groups are tested before single filters here and in the Has... methods,
					// while the Get...List_ methods test TmrFiltreReport first.
					if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReportGroupe)
					{
						tmpnamedresult += ((mrFiltreReport.TmrFiltreReportGroupe)this.FmrFiltreList[w]).CountComboNouvelle_();
					}
					else
					{
						if ((this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReport) && this.FmrFiltreList[w].IsActif)
						{
							if (((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).Choix == mrConstante.TChoixType.cListe)
							{
								if (((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).IsNouvelle)
								{
									++tmpnamedresult;
								}
							}
						}
					}
					++w;
				}
				while (w != aLoopCond2);
			}
			return tmpnamedresult;
		}
		
		/// <summary>
		/// GetmrFiltreComboList_(aListe: Tmr... -> void
		/// </summary>
		public void GetmrFiltreComboList_(mrFiltreReport.TmrFiltreReportList aListe, bool aIsJusteActif, bool aIsJusteNouvelle, bool aIsJusteExistante)
		{
			int w;
			int aLoopCond2;
			int w401 = 0;
			// Appends to aListe every cListe report filter in this group and its subgroups that
			// passes the flags. aListe is not cleared first, so whatever it already holds stays in
			// front of the new entries.
			aLoopCond2 = this.FmrFiltreList.Count - 1;
			w = w401;
			if (aLoopCond2 >= w)
			{
				++aLoopCond2;
				do
				{
					if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReport)
					{
						// When aIsJusteActif is false, active and inactive filters are both
						// accepted. With neither aIsJusteNouvelle nor aIsJusteExistante set,
						// IsNouvelle is ignored; with only aIsJusteNouvelle set, IsNouvelle must
						// be true; with only aIsJusteExistante set, it must be false; with both
						// set, either value passes. Example: flags (true, true, false) add an
						// active new cListe filter and skip an existing one.
						if ((!aIsJusteActif || this.FmrFiltreList[w].IsActif) && (((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).Choix == mrConstante.TChoixType.cListe) && ((!(aIsJusteNouvelle | aIsJusteExistante) || (aIsJusteNouvelle && ((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).IsNouvelle || 
							aIsJusteExistante && !((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).IsNouvelle))))
						{
							aListe.Add(this.FmrFiltreList[w]);
						}
					}
					else
					{
						if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReportGroupe)
						{
							((mrFiltreReport.TmrFiltreReportGroupe)this.FmrFiltreList[w]).GetmrFiltreComboList_(aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
						}
					}
					++w;
				}
				while (w != aLoopCond2);
			}
		}
		
		/// <summary>
		/// GetmrFiltreInviteList_(aListe: Tmr... -> void
		/// </summary>
		public void GetmrFiltreInviteList_(mrFiltreReport.TmrFiltreReportList aListe, bool aIsJusteActif, bool aIsJusteNouvelle, bool aIsJusteExistante)
		{
			int w;
			int aLoopCond2;
			int w402 = 0;
			// Same walk and flag rules as GetmrFiltreComboList_, but this selects filters whose
			// Choix is cInvite.
			aLoopCond2 = this.FmrFiltreList.Count - 1;
			w = w402;
			if (aLoopCond2 >= w)
			{
				++aLoopCond2;
				do
				{
					if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReport)
					{
						if ((!aIsJusteActif || this.FmrFiltreList[w].IsActif) && (((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).Choix == mrConstante.TChoixType.cInvite) && ((!(aIsJusteNouvelle | aIsJusteExistante) || 
							(aIsJusteNouvelle && ((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).IsNouvelle || aIsJusteExistante && !((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).IsNouvelle))))
						{
							aListe.Add(this.FmrFiltreList[w]);
						}
					}
					else
					{
						if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReportGroupe)
						{
							((mrFiltreReport.TmrFiltreReportGroupe)this.FmrFiltreList[w]).GetmrFiltreInviteList_(aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
						}
					}
					++w;
				}
				while (w != aLoopCond2);
			}
		}
		
		/// <summary>
		/// GetmrFiltreZoneList_(aListe: Tmr...) -> void
		/// </summary>
		public void GetmrFiltreZoneList_(mrFiltreReport.TmrFiltreReportList aListe, bool aIsJusteActif)
		{
			int w;
			int aLoopCond2;
			int w403 = 0;
			// Selects cZone report filters, optionally only the active ones; zones have no
			// new/existing flags.
			aLoopCond2 = this.FmrFiltreList.Count - 1;
			w = w403;
			if (aLoopCond2 >= w)
			{
				++aLoopCond2;
				do
				{
					if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReport)
					{
						if ((!aIsJusteActif || this.FmrFiltreList[w].IsActif) && (((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).Choix == mrConstante.TChoixType.cZone))
						{
							aListe.Add(this.FmrFiltreList[w]);
						}
					}
					else
					{
						if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReportGroupe)
						{
							((mrFiltreReport.TmrFiltreReportGroupe)this.FmrFiltreList[w]).GetmrFiltreZoneList_(aListe, aIsJusteActif);
						}
					}
					++w;
				}
				while (w != aLoopCond2);
			}
		}
		
		/// <summary>
		/// GetmrFiltreSurChampList(aListe: Tmr...; aChp: TmrChampReport)
		/// </summary>
		public void GetmrFiltreSurChampList(mrFiltre.TmrFiltreList aListe, mrChampReport.TmrChampReport aChp, bool aIsTousChampReport)
		{
			int w;
			int aLoopCond2;
			int w404 = 0;
			// Gathers every report filter bound to aChp, or, when aIsTousChampReport is true,
			// every filter whose mrChamp is a TmrChampReport. IsActif is not checked here.
			aLoopCond2 = this.FmrFiltreList.Count - 1;
			w = w404;
			if (aLoopCond2 >= w)
			{
				++aLoopCond2;
				do
				{
					if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReport)
					{
						// The static object.Equals returns true when both values are null, so a
						// null aChp matches filters that have no field.
						if (object.Equals(((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).mrChamp, aChp) || 
							aIsTousChampReport && (((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).mrChamp is mrChampReport.TmrChampReport))
						{
							aListe.Add(this.FmrFiltreList[w]);
							// Each matched filter's List is reassigned to aListe, so after the
							// call that filter refers to the collecting list.
							this.FmrFiltreList[w].List = aListe;
						}
					}
					else
					{
						if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReportGroupe)
						{
							((mrFiltreReport.TmrFiltreReportGroupe)this.FmrFiltreList[w]).GetmrFiltreSurChampList(aListe, aChp, aIsTousChampReport);
						}
					}
					++w;
				}
				while (w != aLoopCond2);
			}
		}
		
		/// <summary>
		/// HasCombo_: boolean
		/// </summary>
		public bool HasCombo_(bool aIsJusteNouvelle, bool aIsJusteExistante)
		{
			// Reports whether any active cListe report filter in this group or a nested group
			// passes the same new/existing flags as GetmrFiltreComboList_. Unlike that method,
			// inactive filters never count here.
			bool tmpnamedresult = false;
			int w;
			int aLoopCond2;
			int w405 = 0;
			aLoopCond2 = this.FmrFiltreList.Count - 1;
			w = w405;
			if (aLoopCond2 >= w)
			{
				++aLoopCond2;
				do
				{
					if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReportGroupe)
					{
						if (((mrFiltreReport.TmrFiltreReportGroupe)this.FmrFiltreList[w]).HasCombo_(aIsJusteNouvelle, aIsJusteExistante))
						{
							tmpnamedresult = true;
							// break leaves the do-while at the first match, so the remaining
							// children are not visited.
							break;
						}
					}
					else
					{
						if ((this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReport) && this.FmrFiltreList[w].IsActif && 
							(((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).Choix == mrConstante.TChoixType.cListe))
						{
							if (!(aIsJusteNouvelle | aIsJusteExistante) || 
								(aIsJusteNouvelle && ((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).IsNouvelle || aIsJusteExistante && !((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).IsNouvelle))
							{
								tmpnamedresult = true;
								break;
							}
						}
					}
					++w;
				}
				while (w != aLoopCond2);
			}
			return tmpnamedresult;
		}
		
		/// <summary>
		/// HasInvite_: boolean
		/// </summary>
		public bool HasInvite_(bool aIsJusteNouvelle, bool aIsJusteExistante)
		{
			// Same search as HasCombo_, but for cInvite filters.
			bool tmpnamedresult = false;
			int w;
			int aLoopCond2;
			int w406 = 0;
			aLoopCond2 = this.FmrFiltreList.Count - 1;
			w = w406;
			if (aLoopCond2 >= w)
			{
				++aLoopCond2;
				do
				{
					if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReportGroupe)
					{
						if (((mrFiltreReport.TmrFiltreReportGroupe)this.FmrFiltreList[w]).HasInvite_(aIsJusteNouvelle, aIsJusteExistante))
						{
							tmpnamedresult = true;
							break;
						}
					}
					else
					{
						if ((this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReport) && this.FmrFiltreList[w].IsActif && 
							(((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).Choix == mrConstante.TChoixType.cInvite))
						{
							if (!(aIsJusteNouvelle | aIsJusteExistante) || 
								(aIsJusteNouvelle && ((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).IsNouvelle || aIsJusteExistante && !((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).IsNouvelle))
							{
								tmpnamedresult = true;
								break;
							}
						}
					}
					++w;
				}
				while (w != aLoopCond2);
			}
			return tmpnamedresult;
		}
		
		/// <summary>
		/// HasZone_: boolean
		/// </summary>
		public bool HasZone_()
		{
			// Returns true when any active cZone report filter exists in this group or its
			// subgroups.
			bool tmpnamedresult = false;
			int w;
			int aLoopCond2;
			int w407 = 0;
			aLoopCond2 = this.FmrFiltreList.Count - 1;
			w = w407;
			if (aLoopCond2 >= w)
			{
				++aLoopCond2;
				do
				{
					if (this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReportGroupe)
					{
						if (((mrFiltreReport.TmrFiltreReportGroupe)this.FmrFiltreList[w]).HasZone_())
						{
							tmpnamedresult = true;
							break;
						}
					}
					else
					{
						if ((this.FmrFiltreList[w] is mrFiltreReport.TmrFiltreReport) && this.FmrFiltreList[w].IsActif && (((mrFiltreReport.TmrFiltreReport)this.FmrFiltreList[w]).Choix == mrConstante.TChoixType.cZone))
						{
							tmpnamedresult = true;
							break;
						}
					}
					++w;
				}
				while (w != aLoopCond2);
			}
			return tmpnamedresult;
		}
		
		static TmrFiltreReportGroupe() 
		{
			// Runs the unit's class constructor before this type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltreReport.Units.mrFiltreReport).TypeHandle);
		}
		
		/// <summary>
		/// The constructors add nothing of their own and forward to the TmrFiltreGroupe constructor
		/// with the same parameters.
		/// </summary>
		public TmrFiltreReportGroupe(System.ComponentModel.Component aOwner) : base(aOwner)
		{
		}
		
		public TmrFiltreReportGroupe(System.ComponentModel.Component aOwner, mrFiltre.TmrFiltreGroupe aFiltreGroupeParent, string aNom) : base(aOwner, aFiltreGroupeParent, aNom)
		{
		}
		
		public TmrFiltreReportGroupe(System.ComponentModel.Component aOwner, mrFiltre.TmrFiltreGroupe aFiltreParent, mrFiltre.TmrFiltreGroupe aFiltreGroupe) : base(aOwner, 
			aFiltreParent, aFiltreGroupe)
		{
		}
		
		public TmrFiltreReportGroupe(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
		{
		}
		
		public TmrFiltreReportGroupe(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
		}
		
		public TmrFiltreReportGroupe(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
		}
		
		public TmrFiltreReportGroupe() : base()
		{
		}
	}
}
