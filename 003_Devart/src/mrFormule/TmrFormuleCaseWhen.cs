/*
 * Represents a case-when formula as a flat array of child formulas. Each even position before the
 * last holds a boolean condition, the odd position after it holds that condition's result, and the
 * last position holds the fallback value. ClassConstruireFormule takes the text between the outer
 * parentheses, splits it on ';' into FCompteur pieces and builds each piece as a child formula. It
 * checks each child's type against GetElementListType and frees the children already built before
 * it throws. The Resultat* and ResultatPrecedent* methods test the conditions in order and return
 * the value paired with the first true one, or the last element when none holds.
 */
namespace mrFormule
{
	using System;
	using System.ComponentModel;

	using Elrevia.Delphi;
	using Elrevia.Vcl;

	[Elrevia.Delphi.TUnitNameAttribute("mrFormule")]
	public class TmrFormuleCaseWhen : TmrFormule
	{
		/// <summary>
		/// Number of elements, kept equal to FElementList's length by SetCompteur; after a
		/// successful parse it is odd and at least 3.
		/// </summary>
		protected internal int FCompteur;
		/// <summary>
		/// Child formulas in text order: condition, result, condition, result, ..., fallback.
		/// </summary>
		protected internal TmrFormule[] FElementList;
		internal TmrFormule GetElementList(int Index)
		{
			 TmrFormule _mr_result_ = FElementList[ Index ];
			 return _mr_result_;
		}

		/// <summary>
		/// The whole case takes the type of element 1, the first result branch, so every other
		/// result and the fallback must match it.
		/// </summary>
		internal override mrConstante.TChampType GetTypeRetour()
		{
			 mrConstante.TChampType _mr_result_ = FElementList[ 1 ].TypeRetour;
			 return _mr_result_;
		}

		/// <summary>
		/// Even positions other than the last are conditions and must be boolean; odd positions and
		/// the last position must match element 1. Example with FCompteur 5: positions 0 and 2 give
		/// ftmrBooleen, and positions 1, 3 and 4 give element 1's type.
		/// </summary>
		internal mrConstante.TChampType GetElementListType(int Index)
		{
			 mrConstante.TChampType _mr_result_ = default(mrConstante.TChampType);
			if (Index % 2 == 0)
		{
			if (Index == FCompteur - 1)
			{
				_mr_result_ = FElementList[ 1 ].TypeRetour;
			}
			else
			{
				_mr_result_ = mrConstante.TChampType.ftmrBooleen;
			};
		}
			else
			{			
				 _mr_result_ = FElementList[ 1 ].TypeRetour;
		};
			 return _mr_result_;
		}

		internal void SetElementList( int Index, [System.Runtime.InteropServices.In]TmrFormule Value )
		{
			// The assignment is skipped when object.Equals reports the element already stored.
			if (!object.Equals( FElementList[ Index ], Value ))
			{
				 FElementList[ Index ] = Value;
		}
		}

		/// <summary>
		/// Resizes FElementList the way a Delphi SetLength would: the first min(old, new) elements
		/// are kept, new slots stay null, and a negative count gives an empty array. Example: going
		/// from 5 to 3 keeps elements 0 to 2.
		/// </summary>
		internal void SetCompteur([System.Runtime.InteropServices.In]int Value)
		{
			if (FCompteur != Value)
			{
				 FCompteur = Value;
				 TmrFormuleCaseWhen __with0 = this;
				 TmrFormule[] tmp0_; tmp0_ = __with0.FElementList;
				 int tmp1_; tmp1_ = FCompteur;
                 TmrFormule[] v = tmp0_;
                 int n = (tmp1_ < 0)? 0: tmp1_;
                 TmrFormule[] rv = new TmrFormule[n];
                 TmrFormule[] result = rv;

                 // Copying is skipped when the old array is null or the new count is zero or less,
                 // so the new array stays all null.
                 if (tmp1_ > 0 && v != null)
                 { int toCopy; 
                   if ((toCopy = v.Length) > tmp1_) toCopy = tmp1_;
                   if (toCopy > 0) System.Array.Copy(v, result, toCopy);
                 }
                 
                 __with0.FElementList = rv;
		}
		}

		/// <summary>
		/// Owner constructor; it marks the node as a case-when so callers can tell its kind from
		/// FType.
		/// </summary>
		public TmrFormuleCaseWhen(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			 // inherited Create.
			 FType = TmrTypeFormule.mrCaseWhen;
		}

		/// <summary>
		/// Builds and validates a case-when node from its text, which is expected to contain '('
		/// and ')' around ';'-separated parts. Every child is built through the shared TmrFormule
		/// factory, so pieces can themselves be any formula.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4)] 
		public static TmrFormuleCaseWhen ClassConstruireFormule(CaseWhenClassFactory Self, System.ComponentModel.Component aOwner, string aTexte, bool aIsAutoriserPreviousRecord)
		{
			 TmrFormuleCaseWhen _mr_result_ = Self.CreateInstance( aOwner ) as TmrFormuleCaseWhen;
			 _mr_result_.FType = TmrTypeFormule.mrCaseWhen;
			// Parentheses are stripped first so the position searches below see the function's own
			// parentheses.
			aTexte = mrFormule.Units.mrFormule.OterParentheseInutile( aTexte );

			int contador;
			int contador1;
			int contador2;
			// If no '(' is found, there is no argument list to split.
			int i1 = mrCommun.Units.mrCommun.PositionCaractere( aTexte, '(', 1, 0, 1 ); 
			if (i1 == -1)
			{
				throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format( mrResourceString.Units.mrResourceString.rs_ParentheseOuvIntrouvableFonction, new object[]{_mr_result_.Nom} ));
			}

			int i2 = mrCommun.Units.mrCommun.PositionCaractere( aTexte, ')', 1, 1, 1 ); 
			if (i2 == -1)
			{
				throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format( mrResourceString.Units.mrResourceString.rs_ParentheseFerIntrouvableFonction, new object[]{_mr_result_.Nom} ));
			}

		
			// Element count is the number of ';' between the parentheses plus one. Example:
			// "(c1;r1;d)" has 2 separators, giving 3 elements. The array is sized here, before any
			// child is built.
			_mr_result_.SetCompteur( mrFormule.Units.mrFormule.CountCaractere( System.Convert.ToString( Elrevia.Delphi.Units.System.Copy( aTexte, (i1 + 1), i2 - i1 - 1 ) ), new char[] {';'} ) + 1 );
			// An even count would leave a condition without a result, because only the last
			// element may stand alone.
			if (_mr_result_.FCompteur % 2 == 0)
			{
				throw new System.Exception( mrResourceString.Units.mrResourceString.rs_FormuleCaseWhenNombreParametreImpair );
			}

			// A count of 1 is odd but gives no condition, so at least a condition, a result and a
			// fallback are required.
			if (_mr_result_.FCompteur < 3)
			{
				throw new System.Exception( mrResourceString.Units.mrResourceString.rs_FormuleCaseWhenNombreParametreMinimum3 );
			};
			
			int indexDebut, indexFin;
			// indexDebut is set to i1, so the first piece starts just after '('.
			indexDebut = (i1 + 1) - 1; 
			indexFin = mrCommun.Units.mrCommun.PositionCaractere( aTexte, ';', 1, 1, 1 ); 
			// Element 0 runs from '(' to the first ';'. Because FCompteur is at least 3, it is
			// never the last element and so must be boolean.
			_mr_result_.FElementList[0] = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, Elrevia.Delphi.Units.System.Copy( aTexte, indexDebut + 1, indexFin - indexDebut - 1 ), aIsAutoriserPreviousRecord );
			
			// The message is built before Liberer because it reads element 0's type.
			if (!_mr_result_.BonType( 0 ))
			{
				string s;
				s = Elrevia.Vcl.Units.SysUtils.Format( mrResourceString.Units.mrResourceString.rs_Element1FonctionMauvaisType, new object[]{Elrevia.Delphi.Units.System.Copy( aTexte, (indexDebut + 1), (indexFin - indexDebut - 1) ), _mr_result_.Nom, mrFormule.Units.mrFormule.NomChampType( _mr_result_.FElementList[ 0 ].TypeRetour ), mrFormule.Units.mrFormule.NomChampType( _mr_result_.GetElementListType( 0 ) )} );
				_mr_result_.FElementList[0].Liberer();
				 throw new System.Exception(s);                 
			}
			
			int tmp18 = 1;
			contador2 = _mr_result_.FCompteur - 1;
			contador = tmp18;
		
			// Loops contador from 1 to FCompteur - 1; contador2 is bumped to FCompteur to serve as
			// the stop value of the do-while.
			if (contador2 >= contador)
			{    
				contador2++;
				do
				{
					// Piece contador starts after the contador-th ';' and ends at the next ';'.
					// The last piece ends at the closing parenthesis i2 instead.
					indexDebut = mrCommun.Units.mrCommun.PositionCaractere( aTexte, ';', contador, 1, 1 ); 
					if (contador < _mr_result_.FCompteur - 1)
					{
						indexFin = mrCommun.Units.mrCommun.PositionCaractere( aTexte, ';', contador + 1, 1, 1 ); 
					}
					else
					{
						indexFin = i2;
					} 
                    
					try
					{
						 _mr_result_.FElementList[contador] = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, Elrevia.Delphi.Units.System.Copy( aTexte, indexDebut + 1, indexFin - indexDebut - 1 ), aIsAutoriserPreviousRecord );
					}
					catch (System.Exception E)
					{
						// A wrapped non-CLS exception is unwrapped and stored in
						// LastSystemExceptMsg. Elements 0 to contador - 1, which were already
						// built, are freed before the original exception is rethrown.
						object tempLocal_e = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
						Elrevia.Delphi.Units.System.LastSystemExceptMsg = tempLocal_e;
						int tmp22 = 0;
						contador1 = contador - 1;
						contador2 = tmp22;
						
						if (contador1 >= contador2)
						{ 
							contador1++;
							do
							{
								 _mr_result_.FElementList[contador2].Liberer();
								contador2++;
							}
							while (contador2 != contador1);
						}

						throw;
                        
					}
					
					// Here element contador was built, so the cleanup range is 0 to contador
					// inclusive, one wider than in the catch above.
					if ( !_mr_result_.BonType( contador ) )
					{
						string s;
						// The message reports the element's position from 1 (contador + 1), its
						// text, the formula name, the actual type and the expected type.
						s = Elrevia.Vcl.Units.SysUtils.Format( mrResourceString.Units.mrResourceString.rs_ElementnFonctionMauvaisType, new object[]{Elrevia.Vcl.Units.SysUtils.IntToStr( (contador + 1) ), Elrevia.Delphi.Units.System.Copy( aTexte, indexDebut + 1, indexFin - indexDebut - 1 ), _mr_result_.Nom, mrFormule.Units.mrFormule.NomChampType( _mr_result_.FElementList[ contador ].TypeRetour ), mrFormule.Units.mrFormule.NomChampType( _mr_result_.GetElementListType( contador ) )} );
						int tmp25 = 0;
						contador1 = contador;
						contador2 = tmp25;
						
						if (contador1 >= contador2)
						{ 
							contador1++;
							do
							{
								 _mr_result_.FElementList[contador2].Liberer();
								contador2++;
							}
							while (contador2 != contador1);
						}	
						 throw new System.Exception(s);   
						
					} //if
					 contador++;
				}
				while (contador != contador2);
			}

			return _mr_result_;
			
		}
		
		
		/// <summary>
		/// Frees every child, last to first, before the base cleanup; nothing is done for the
		/// children when FCompteur is 0.
		/// </summary>
		public override void Liberer()
		{
			
			if (FCompteur > 0)
			{
				int contador = FCompteur - 1;
				if (contador >= 0)
				{    
					do
					{
						FElementList[contador].Liberer();
						contador--;
					}
					while (contador != -1);
				}
			};

			// inherited;
			base.Liberer();
		}

		/// <summary>
		/// Same reverse walk as Liberer, but calls Supprimer on each child before the base class.
		/// </summary>
		public override void Supprimer()
		{
			if (FCompteur > 0)
			{
				int contador = FCompteur - 1;
				if (contador >= 0)
				{    
					do
					{
						FElementList[contador].Supprimer();
						contador--;
					}
					while (contador != -1);
				}
			};

			// inherited;
			base.Supprimer();
		}

		/// <summary>
		/// True as soon as any element uses the previous record, whether it is a condition, a
		/// result or the fallback; the scan stops at the first hit.
		/// </summary>
		public override bool IsUtilisePreviousRecord()
		{
			int contador2, contador1;
			bool result = false;


			int tmp27 = 0;
			contador2 = FCompteur - 1;
			contador1 = tmp27;
			if (contador2 >= contador1)
			{
				contador2++;
				do
				{
					if ( FElementList[ contador1 ].IsUtilisePreviousRecord() )
					{
						result = true; break;
					}
					contador1++;
				}
				while (contador1 != contador2);
			} //for

			return result;
		}

		/// <summary>
		/// Walks the conditions in order. A null condition makes the whole case null. A true
		/// condition makes the result depend on whether its paired value is null. With no true
		/// condition, the answer is the fallback's IsNull. Example with 5 elements: element 0 false
		/// and element 2 true return element 3's IsNull.
		/// </summary>
		public override bool IsNull(mrChamp.TmrNoLigne aNoLigne)
		{
			int contador1, contador2;
			bool result = false;
			int tmp28 = 0;
			contador1 = FCompteur - 1;
			contador2 = tmp28;
			
			if (contador1 >= contador2)
			{ 
				contador1++;
				do
				{
					if (contador2 == FCompteur - 1)
					{
						result = FElementList[ contador2 ].IsNull( aNoLigne );
					}
					else if (contador2 % 2 == 0)
					{
						if ( FElementList[ contador2 ].IsNull( aNoLigne ) )
						{
							result = true; break;
						} //if
						// Only a true condition stops the scan; a false one moves on to the next
						// even position.
						if ((contador2 != FCompteur - 1) && FElementList[ contador2 ].ResultatBooleen( aNoLigne ) )
						{
							if ( FElementList[ contador2 + 1 ].IsNull( aNoLigne ) )
							{
								result = true;
							} //if
							break;
						} //if
					} //if
					contador2++;
				}
				while (contador2 != contador1);
			} //for

			return result;
		}

		/// <summary>
		/// Evaluates the first true condition's paired element, or the last element when every
		/// condition is false. Example with 5 elements: element 0 false and element 2 true return
		/// element 3. Only the needed conditions are evaluated.
		/// </summary>
		public override bool ResultatBooleen(mrChamp.TmrNoLigne aNoLigne)
		{
			int contador;
			int contador1;
			bool result=false;
			int tmp30 = 0;
			
			contador1 = FCompteur - 1;
			contador = tmp30;
			
			if (contador1 >= contador)
			{ 
				contador1++;
				do
				{
					if (contador % 2 == 0)
					{
						if (contador == FCompteur - 1)
						{
							result = FElementList[ contador ].ResultatBooleen( aNoLigne );
							break;
						} //if
						if ( FElementList[ contador ].ResultatBooleen( aNoLigne ) )
						{
							result = FElementList[ contador + 1 ].ResultatBooleen( aNoLigne );
							break;
						} //if
					} //if
					 contador++;
				}
				while (contador != contador1);
			} //for

			return result;
		}

		/// <summary>
		/// Same selection as ResultatBooleen, returning a date; the default TDateTime is returned
		/// only if FCompteur is 0.
		/// </summary>
		public override Elrevia.Delphi.TDateTime ResultatDateTime(mrChamp.TmrNoLigne aNoLigne)
		{
			int contador;
			int contador1;
			Elrevia.Delphi.TDateTime result=default(Elrevia.Delphi.TDateTime);
			int tmp32 = 0;
			
			contador1 = FCompteur - 1;
			contador = tmp32;
			
			if (contador1 >= contador)
			{ 
				contador1++;
				do
				{
					if (contador % 2 == 0)
					{
						if (contador == FCompteur - 1)
						{
							result = FElementList[ contador ].ResultatDateTime( aNoLigne );
							break;
						} //if
						if ( FElementList[ contador ].ResultatBooleen( aNoLigne ) )
						{
							result = FElementList[ contador + 1 ].ResultatDateTime( aNoLigne );
							break;
						} //if
					} //if
					 contador++;
				}
				while (contador != contador1);
			} //for

			return result;
		}

		/// <summary>
		/// Same selection as ResultatBooleen, returning a number; 0 is returned only if FCompteur
		/// is 0.
		/// </summary>
		public override double ResultatNumerique(mrChamp.TmrNoLigne aNoLigne)
		{
			int contador;
			int contador1;
			double result=default(double);
			int tmp34 = 0;
			contador1 = FCompteur - 1;
			contador = tmp34;
			 
			if (contador1 >= contador)
			{ 
				contador1++;
				do
				{
					if (contador % 2 == 0)
					{
						if (contador == FCompteur - 1)
						{
							result = FElementList[ contador ].ResultatNumerique( aNoLigne );
							break;
						} //if
						if ( FElementList[ contador ].ResultatBooleen( aNoLigne ) )
						{
							result = FElementList[ contador + 1 ].ResultatNumerique( aNoLigne );
							break;
						} //if
					} //if
					contador++;
				}
				while (contador != contador1);
			} //for

			return result;
		}

		/// <summary>
		/// Same selection as ResultatBooleen, returning text; null is returned only if FCompteur is
		/// 0.
		/// </summary>
		public override string ResultatTexte(mrChamp.TmrNoLigne aNoLigne)
		{
			int contador;
			int contador1;
			string result=null;
			int tmp36 = 0;
			contador1 = FCompteur - 1;
			contador = tmp36;
			 
			if (contador1 >= contador)
			{ 
				contador1++;
				do
				{
					if (contador % 2 == 0)
					{
						if (contador == FCompteur - 1)
						{
							result = FElementList[ contador ].ResultatTexte( aNoLigne );
							break;
						} //if
						if ( FElementList[ contador ].ResultatBooleen( aNoLigne ) )
						{
							result = FElementList[ contador + 1 ].ResultatTexte( aNoLigne );
							break;
						} //if
					} //if
					contador++;
				}
				while (contador != contador1);
			} //for

			return result;
		}

		/// <summary>
		/// Previous-record variant: the conditions are also evaluated with
		/// ResultatPrecedentBooleen, so choosing the branch and reading its value both use the
		/// previous record.
		/// </summary>
		public override bool ResultatPrecedentBooleen(mrChamp.TmrNoLigne aNoLigne)
		{
			int contador;
			int contador1;
			bool result=false;
			int tmp38 = 0;
			 contador1 = FCompteur - 1;
			contador = tmp38;
			 
			if (contador1 >= contador)
			{ 
				contador1++;
				do
				{
					if (contador % 2 == 0)
					{
						if (contador == FCompteur - 1)
						{
							result = FElementList[ contador ].ResultatPrecedentBooleen( aNoLigne );
							break;
						} //if
						if ( FElementList[ contador ].ResultatPrecedentBooleen( aNoLigne ) )
						{
							result = FElementList[ contador + 1 ].ResultatPrecedentBooleen( aNoLigne );
							break;
						} //if
					} //if
					contador++;
				}
				while (contador != contador1);
			} //for

			return result;
		}

		/// <summary>
		/// Previous-record date variant; the branch is chosen with ResultatPrecedentBooleen, as in
		/// ResultatPrecedentBooleen.
		/// </summary>
		public override Elrevia.Delphi.TDateTime ResultatPrecedentDateTime(mrChamp.TmrNoLigne aNoLigne)
		{
			int contador;
			int contador1;
			Elrevia.Delphi.TDateTime result=default(Elrevia.Delphi.TDateTime);
			int tmp40 = 0;
			 contador1 = FCompteur - 1;
			contador = tmp40;

			if (contador1 >= contador)
			{ 
				contador1++;
				do
				{
					if (contador % 2 == 0)
					{
						if (contador == FCompteur - 1)
						{
							result = FElementList[ contador ].ResultatPrecedentDateTime( aNoLigne );
							break;
						} //if
						if ( FElementList[ contador ].ResultatPrecedentBooleen( aNoLigne ) )
						{
							result = FElementList[ contador + 1 ].ResultatPrecedentDateTime( aNoLigne );
							break;
						} //if
					} //if
					contador++;
				}
				while (contador != contador1);
			} //for

			return result;
		}

		/// <summary>
		/// Previous-record numeric variant, using the same branch choice as the other
		/// ResultatPrecedent methods.
		/// </summary>
		public override double ResultatPrecedentNumerique(mrChamp.TmrNoLigne aNoLigne)
		{
			int contador;
			int contador1;
			double result=default(double);
			int tmp42 = 0;
			 contador1 = FCompteur - 1;
			contador = tmp42;
			
			if (contador1 >= contador)
			{ 
				contador1++;
				do
				{
					if (contador % 2 == 0)
					{
						if (contador == FCompteur - 1)
						{
							result = FElementList[ contador ].ResultatPrecedentNumerique( aNoLigne );
							break;
						} //if
						if ( FElementList[ contador ].ResultatPrecedentBooleen( aNoLigne ) )
						{
							result = FElementList[ contador + 1 ].ResultatPrecedentNumerique( aNoLigne );
							break;
						} //if
					} //if
					contador++;
				}
				while (contador != contador1);
			} //for

			return result;
		}

		/// <summary>
		/// Previous-record text variant, using the same branch choice as the other
		/// ResultatPrecedent methods.
		/// </summary>
		public override string ResultatPrecedentTexte(mrChamp.TmrNoLigne aNoLigne)
		{
			int contador;
			int contador1;
			string result=null;
			int tmp44 = 0;
			contador1 = FCompteur - 1;
			contador = tmp44;
			
			if (contador1 >= contador)
			{ 
				contador1++;
				do
				{
					if (contador % 2 == 0)
					{
						if (contador == FCompteur - 1)
						{
							result = FElementList[ contador ].ResultatPrecedentTexte( aNoLigne );
							break;
						} //if
						if ( FElementList[ contador ].ResultatPrecedentBooleen( aNoLigne ) )
						{
							result = FElementList[ contador + 1 ].ResultatPrecedentTexte( aNoLigne );
							break;
						} //if
					} //if
					contador++;
				}
				while (contador != contador1);
			} //for

			return result;
		}

		/// <summary>
		/// Compares the built child's type with the type its position demands. FElementList[aIndex]
		/// must already be set. For aIndex 1 the check compares element 1 with itself.
		/// </summary>
		public bool BonType(int aIndex)
		{
			bool result;

			result = (this.FElementList[ aIndex ].TypeRetour == this.GetElementListType( aIndex ));

			return result;
		}

		/// <summary>
		/// Forwards to every element, so fields read by conditions as well as by results are
		/// collected.
		/// </summary>
		public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
			
			int contador1 = FCompteur - 1;
			int contador = 0;
			
			if (contador1 >= contador)
			{ 
				contador1++;
				do
				{
					FElementList[contador].RemplirChampSourceUtilise(aChampList, aIsPourTable);
					contador++;
				}
				while (contador != contador1);
			}

		}

		/// <summary>
		/// Forwards to every element in order with the same flag.
		/// </summary>
		public override void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
			int contador, contador1;
			
			contador1 = FCompteur - 1; 
			contador = 0;
			
			if (contador1 >= contador)
			{ 
				contador1++;
				do
				{
					FElementList[contador].RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
					contador++;
				}
				while (contador != contador1);
			}

		}


		/// <summary>
		/// Exposes FElementList by position under the name ElementList; the index is not
		/// bounds-checked here beyond the array's own check.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("ElementList")] 
		[System.ComponentModel.BrowsableAttribute(false)]
		public TmrFormule this[int Index]
		{
			get
			{
				return GetElementList(Index);
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetElementList(Index, value);
			}
		}

		/// <summary>
		/// Runs the class constructor of mrFormule.Units.mrFormule before this type is used, so
		/// helpers such as OterParentheseInutile are initialised first.
		/// </summary>
		static TmrFormuleCaseWhen()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
		}

		/// <summary>
		/// Parameterless constructor; unlike the owner constructor it does not set FType.
		/// </summary>
		public TmrFormuleCaseWhen()
		{
		}

		/// <summary>
		/// Class factory that ClassConstruireFormule receives as Self; CreateInstance is how a
		/// case-when node is created from it.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public class CaseWhenClassFactory : TmrFormule.FormuleMetaclass
		{
			/// <summary>
			/// prototype returns the single ClassData instance.
			/// </summary>
			public static CaseWhenClassFactory prototype => ClassData;
			public CaseWhenClassFactory()
			{
				  // Records the instance type and links the parent factory to TmrFormule's shared
				  // metaclass.
				  this.FInstanceTypeHandle = typeof(TmrFormuleCaseWhen).TypeHandle;
				  FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
			}
				
			static CaseWhenClassFactory()
			{
				// Makes sure TmrFormuleCaseWhen's static constructor has run before the factory is
				// used.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFormuleCaseWhen).TypeHandle);
			}

			public static CaseWhenClassFactory ClassData = new CaseWhenClassFactory();

			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				return new TmrFormuleCaseWhen(aOwner);
			}

			public override object CreateInstance()
			{
				return new TmrFormuleCaseWhen();
			}
		}


	} //TmrFormuleCaseWhen
}
