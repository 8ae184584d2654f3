/*
 * Represents a formula term that reads one field, written in brackets either as a qualified
 * "(table).(field)" reference resolved against the owner's model or as a bare name looked up among
 * the owner's calculated fields. ClassConstruireFormule, called with the nested factory, parses
 * the text and binds FmrChamp once. Every evaluation method then forwards to that field for the
 * current or previous row, and the field-collection methods add it to lists the caller supplies.
 * The other instance members assume that this parse, or the mrChamp property, has bound a field.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace mrFormule
{

	/// <summary>
	/// TmrFormuleChamp = class(TmrFormule)
	/// </summary>
	[TUnitNameAttribute("mrFormule")]
	public partial class TmrFormuleChamp : mrFormule.TmrFormule
	{
		/// <summary>
		/// The field this term reads; it stays null until ClassConstruireFormule or the mrChamp
		/// property sets it.
		/// </summary>
		protected internal mrChamp.TmrChamp FmrChamp;
		#region Méthodes d'accès

		/// <summary>
		/// A TmrChampBI reports its computed result type through TypeChampRetour rather than
		/// TypeChamp. With no bound field there is no type to give, so the method throws.
		/// </summary>
		internal override mrConstante.TChampType GetTypeRetour()
		{
			mrConstante.TChampType Result;
			if ((FmrChamp != null))
			{
				if (FmrChamp is mrChampBI.TmrChampBI)
				{
					Result = ((mrChampBI.TmrChampBI)(FmrChamp)).TypeChampRetour;
				}
				else
				{
					Result = FmrChamp.TypeChamp;
				}
			}
			else
			{
				throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
			}
			return Result;
		}
		#endregion /* Méthodes d'accès*/


		#region constructeur

		/// <summary>
		/// Only this constructor tags the instance as mrFormuleChamp; the parameterless one leaves
		/// FType as the base constructor sets it.
		/// </summary>
		public TmrFormuleChamp(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			this.FType = TmrTypeFormule.mrFormuleChamp;
		}

		public TmrFormuleChamp()
		{
		}
		#endregion /* constructeur*/


		[CLSCompliant(false), ComVisible(false)]
		public partial class FormuleChampFactory: mrFormule.TmrFormule.FormuleMetaclass
		{
			/// <summary>
			/// Single instance built by the static constructor, used as this class's metaclass
			/// object.
			/// </summary>
			public static FormuleChampFactory prototype;
			public FormuleChampFactory() : base()
			{
				{
					// The type handle and the parent link let this metaclass stand for
					// TmrFormuleChamp in a chain rooted at the base formula's shared metaclass.
					FInstanceTypeHandle = typeof(mrFormule.TmrFormuleChamp).TypeHandle;

					FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;

				}
			}

			#region Constructeurs et Destructeurs de classe

			static FormuleChampFactory()
			{
				prototype = new FormuleChampFactory();
				// Forces TmrFormuleChamp's static initialisation to run as soon as the factory is
				// initialised.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.TmrFormuleChamp).TypeHandle);
			}
			#endregion /* Constructeurs et Destructeurs de classe*/

			public override  object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object Result = new mrFormule.TmrFormuleChamp(aOwner);
				return Result;
			}

			public override  object CreateInstance()
			{
				object Result = new mrFormule.TmrFormuleChamp();
				return Result;
			}
		}
		#region Méthodes de classe

		[TMethodAttribute(TMethodImplementationFlag.IsClassMethod)]
		public static mrFormule.TmrFormuleChamp ClassConstruireFormule(FormuleChampFactory Self, System.ComponentModel.Component aOwner, string aTexte)
		{
			// The instance is created before any parsing; every validation failure below throws
			// instead of returning it.
			mrFormule.TmrFormuleChamp Result = Self.CreateInstance(aOwner) as mrFormule.TmrFormuleChamp;
			int j = 0;
			int i = 0;
			int posPointEntreParenthese = 0;
			string table = "";
			string chp = "";
			mrModele.TmrOwnerFormule owner = (mrModele.TmrOwnerFormule)(Elrevia.Vcl.TComponentHelper.get_Owner(aOwner));
			mrChampBI.TmrChampBIList lst = null;

			// Locates the opening bracket; -1 means there is none.
			i = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '[', 1, 0, 1);
			if (i == -1)
			{
				throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CrochetOuvIntrouvable);
			}
			j = mrCommun.Units.mrCommun.PositionCaractere(aTexte, ']', 1, 0, 1);
			if (j == -1)
			{
				throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CrochetFerIntrouvable);
			}
			else
			{
				// The closing bracket must be the last character, with its 1-based position equal
				// to the length; any text after it is quoted back in the error.
				if (j != (aTexte == null ? 0 : aTexte.Length))
				{
					throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TexteInutileChamp, new object[]{Elrevia.Delphi.Units.System.Copy(aTexte, j + 1, (aTexte == null ? 0 : aTexte.Length) - j), Elrevia.Delphi.Units.System.Copy(aTexte, i, j + i - 1)}));
				}
				else
				{
					// Keeps only the text between the brackets, so "[(Clients).(Nom)]" becomes
					// "(Clients).(Nom)".
					aTexte = Elrevia.Delphi.Units.System.Copy(aTexte, i + 1, j - i - 1);
					Result.FmrChamp = null;
					// A ")." followed by "(" marks a table-qualified reference; otherwise the
					// whole text is taken as one field name.
					posPointEntreParenthese = ClassPositionPointEntreParenthese(Self, aTexte);
					if (posPointEntreParenthese != -1)
					{
						// For "(Clients).(Nom)" the dot is at 10, so table = Copy(2, 7) =
						// "Clients" and chp = Copy(12, 15-10-2 = 3) = "Nom", dropping the outer
						// parentheses.
						table = Elrevia.Delphi.Units.System.Copy(aTexte, 2, posPointEntreParenthese - 3);
						chp = Elrevia.Delphi.Units.System.Copy(aTexte, posPointEntreParenthese + 2, (aTexte == null ? 0 : aTexte.Length) - posPointEntreParenthese - 2);
						// With no model the qualified reference cannot be resolved, and the code
						// falls through to the not-found error.
						if (owner.GetModele() != null)
						{
							mrTable.TmrTable aTable = owner.GetModele().mrTableList.GetByAlias(table);

							if (aTable != null)
							{
								// The field is matched first by its database description name,
								// then by its plain name.
								Result.FmrChamp = aTable.mrChampList.GetByNomDescriptionBDD(chp);

								if ((Result.FmrChamp == null))
								{
									Result.FmrChamp = aTable.mrChampList.GetByNom(chp, true, false);
								}
							}
						}
					}
					else
					{
						// A temporary list that the owner fills with its calculated fields; it is
						// freed after the lookup.
						lst = new mrChampBI.TmrChampBIList();
						owner.GetChampBIList(lst);
						// The lookup is tried first with the last flag true, then again with it
						// false if that finds nothing.
						Result.FmrChamp = lst.GetByNom(aTexte, true, true);
						if (Result.FmrChamp == null)
						{
							Result.FmrChamp = lst.GetByNom(aTexte, true, false);
						}
						lst.Free();
					}
					// The message depends on the owner: a model has its tree name put into the
					// text, and any other owner gets the report message.
					if (Result.FmrChamp == null)
					{
						if (owner is mrModele.TmrModele)
						{
							throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele, new object[]{aTexte, owner.GetModele().NomArbre("")}));
						}
						else
						{
							throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansReport, new object[]{aTexte}));
						}

					}
				}
			}
			return Result;
		}
		#endregion /* Méthodes de classe*/


		#region Méthodes d'instance

		/// <summary>
		/// Each evaluation method below forwards to the bound field; the Precedent variants read
		/// the previous row's value instead of the current one.
		/// </summary>
		public override  bool IsUtilisePreviousRecord()
		{
			bool Result;
			Result = FmrChamp.IsUtilisePreviousRecord;
			return Result;
		}

		public override  bool IsNull(mrChamp.TmrNoLigne aNoLigne)
		{
			bool Result;
			Result = FmrChamp.GetIsNull(aNoLigne);
			return Result;
		}

		public override  bool ResultatBooleen(mrChamp.TmrNoLigne aNoLigne)
		{
			bool Result;
			Result = FmrChamp.GetValeurBooleen(aNoLigne);
			return Result;
		}

		public override  Elrevia.Delphi.TDateTime ResultatDateTime(mrChamp.TmrNoLigne aNoLigne)
		{
			Elrevia.Delphi.TDateTime Result;
			Result = FmrChamp.GetValeurDateTime(aNoLigne);
			return Result;
		}

		public override  double ResultatNumerique(mrChamp.TmrNoLigne aNoLigne)
		{
			double Result;
			Result = FmrChamp.GetValeurNumerique(aNoLigne);
			return Result;
		}

		public override  string ResultatTexte(mrChamp.TmrNoLigne aNoLigne)
		{
			string Result;
			Result = FmrChamp.GetValeurTexte(aNoLigne);
			return Result;
		}

		public override  bool IsPrecedentNull(mrChamp.TmrNoLigne aNoLigne)
		{
			bool Result;
			Result = FmrChamp.GetIsPrecedentNull(aNoLigne);
			return Result;
		}

		public override  bool ResultatPrecedentBooleen(mrChamp.TmrNoLigne aNoLigne)
		{
			bool Result;
			Result = FmrChamp.GetValeurPrecedenteBooleen(aNoLigne);
			return Result;
		}

		public override  Elrevia.Delphi.TDateTime ResultatPrecedentDateTime(mrChamp.TmrNoLigne aNoLigne)
		{
			Elrevia.Delphi.TDateTime Result;
			Result = FmrChamp.GetValeurPrecedenteDateTime(aNoLigne);
			return Result;
		}

		public override  double ResultatPrecedentNumerique(mrChamp.TmrNoLigne aNoLigne)
		{
			double Result;
			Result = FmrChamp.GetValeurPrecedenteNumerique(aNoLigne);
			return Result;
		}

		public override  string ResultatPrecedentTexte(mrChamp.TmrNoLigne aNoLigne)
		{
			string Result;
			Result = FmrChamp.GetValeurPrecedenteTexte(aNoLigne);
			return Result;
		}

		/// <summary>
		/// Returns the 1-based position of the dot in the first ")." + "(" sequence, or -1. i runs
		/// from 2 to Length-1, so positions i-1, i and i+1 all fall inside the string; text shorter
		/// than 3 characters returns -1 at once.
		/// </summary>
		[TMethodAttribute(TMethodImplementationFlag.IsClassMethod)]
		public static int ClassPositionPointEntreParenthese(FormuleChampFactory Self, string aTexte)
		{
			int Result;
			int i;
			int Fin;
			Result = -1;
			Fin = (aTexte == null ? 0 : aTexte.Length) - 1;
			i = 2;
			if (Fin >= i)
			{
				Fin++;
				do
				{
					// aTexte is indexed from 0, so indexes i-2, i-1 and i are the 1-based
					// positions i-1, i and i+1.
					if (((aTexte[(i - 1) - 1] == ')') && (aTexte[(i - 1) - 0] == '.')) && (aTexte[(i + 1) - 1] == '('))
					{
						Result = i;
						break;
					}
					i++;
				} while(i != Fin);
			}
			return Result;
		}

		public override  void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
			// A non-source field is treated as a calculated field, and its own source fields are
			// collected in its place; a source field is added only if it is not already in the
			// list.
			if (!FmrChamp.IsChampSource())
			{
				((mrChampBI.TmrChampBI)(FmrChamp)).RemplirChampSourceUtilise(aChampList, true, aIsPourTable);
			}
			else
			{
				if (aChampList.IndexOf(FmrChamp) == -1)
				{
					aChampList.Add(FmrChamp);
				}
			}
		}

		public override  void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
			// The field is added before any descent, so a field already in the list is neither
			// added again nor revisited. Descent into a calculated field is skipped when
			// GetIsBuilderAndCo is true.
			if (aChampList.IndexOf(FmrChamp) == -1)
			{
				aChampList.Add(FmrChamp);
				if (((FmrChamp is mrChampBI.TmrChampBI) && (!mrCommun.Units.mrCommun.GetIsBuilderAndCo())))
				{
					((mrChampBI.TmrChampBI)(FmrChamp)).RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
				}
			}
		}
		#endregion /* Méthodes d'instance*/


		#region Proriétés d'accés

		/// <summary>
		/// Setting this replaces the parsed binding directly, with no check on the value.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public mrChamp.TmrChamp mrChamp
		{
			get
			{return FmrChamp;
			}
			set
			{FmrChamp = value;
			}
		}
		#endregion /* Proriétés d'accés*/


	}
}
