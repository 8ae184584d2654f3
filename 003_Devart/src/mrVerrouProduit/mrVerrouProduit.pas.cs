/*
 * Manages one product's license lock by loading the license, activation key, deactivation key,
 * evaluation start date and expiry flag from the registry, checking the activation key against the
 * license and the disk serial number, and writing that state back after activation, deactivation
 * or an evaluation extension. Registry value names come from the GetCle* builders, and a floating
 * lock gets its own set of names through an extra suffix. Values are stored encrypted with
 * TmrVerrou.ClassCrypterVerrou and decrypted on read, and every call to SetCleActivation rebuilds
 * FCleActivationDecryptee, which the validity checks index character by character. Initialiser
 * must run first: it sets FProduit and then reads the registry. The evaluation window is 30 days
 * counted from FDateDebutEval.
 */
#pragma warning disable 1591

namespace mrVerrouProduit
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using mrConstante;
	using mrEditeur;
	using mrResourceString;
	using mrProfil;
	using mrCommun;
	using mrLogin;
	using mrVerrouLicence;
	using mrVerrou;
	
	[Elrevia.Delphi.TUnitNameAttribute("mrVerrouProduit")]
	public partial class TmrVerrouProduit : TmrVerrouLicence
	{
		/// <summary>
		/// Decrypted copy of FCleActivation, kept in step by SetCleActivation; the validity checks,
		/// ActiverGamme and the floating-count methods read fixed positions of it.
		/// </summary>
		protected internal string FCleActivationDecryptee;
		/// <summary>
		/// Plain deactivation key: empty until GenererCleDesactivation fills it, and cleared again
		/// by ValiderRegistre.
		/// </summary>
		protected internal string FCleDesactivation;
		/// <summary>
		/// Start of the 30-day evaluation window; LireRegistre loads it from the install-date
		/// value, and ValiderRegistre and ReactiverEvaluation reset it.
		/// </summary>
		protected internal Elrevia.Delphi.TDateTime FDateDebutEval;
		/// <summary>
		/// When true, every registry value name gets the floating suffix and GetCodeTemporaire asks
		/// the owning server component.
		/// </summary>
		protected internal bool FIsFlottante;
		protected internal TAfterChangerGamme FOnAfterChangerGamme;

		/// <summary>
		/// The result is passed as the Self argument to the static class methods below.
		/// </summary>
		private ClassRef GetClassRef()
		{
			ClassRef result = Elrevia.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as ClassRef;
			return result;
		}
		
		private static bool ChainesEgales(string aGauche, string aDroite)
		{
			// Null is treated as empty before an ordinal comparison, so a null and an empty string
			// count as equal.
			return string.Equals(aGauche ?? "", aDroite ?? "", StringComparison.Ordinal);
		}
		
		internal double GetJourRestant()
		{
			double result;
			// When the window has expired or 30 days have passed, the result is 0 rather than a
			// negative count.
			if (IsDansPeriode())
			{
				// Example: evaluation started on day D and today is D+12, so the end is D+30 and
				// DaySpan gives 18.
				result = DateUtils.DaySpan(SysUtils.Date(), (double) FDateDebutEval + 30.0d);
			}
			else
			{
				result = 0.0d;
			}
			return result;
		}
		internal string GetGammeTexte()
		{
			string result = ClassGetGammeTexte(GetClassRef(), GetGamme());
			return result;
		}
		protected internal string GetLicenceRegistre()
		{
			string result = TmrVerrou.ClassCrypterVerrou(GetClassRef(), FLicence);
			return result;
		}
		protected internal override string GetNoSerie()
		{
			// The serial is computed once and cached, and the temporary code is derived from it in
			// the same step.
			if (string.IsNullOrEmpty(FNoSerie))
			{
				TRegistry regCurrent = ClassCreerRegOn(GetClassRef());
				// Any stored serial-number value is deleted, so the serial in use always comes
				// from the disk query below.
				if (regCurrent.ValueExists(mrConstante.Units.mrConstante.cCleNoSerie))
				{
					regCurrent.DeleteValue(mrConstante.Units.mrConstante.cCleNoSerie);
				}
				regCurrent.Free();
				// With no disk name set, the first three characters of the executable path are
				// used, for example "C:\" for a program under C:.
				if (string.IsNullOrEmpty(mrCommun.Units.mrCommun.mrCommun_NomDisqueDur))
				{
					mrCommun.Units.mrCommun.mrCommun_NomDisqueDur = StrUtils.LeftStr(Forms.Application.ExeName, 3);
				}
				FNoSerie = mrCommun.Units.mrCommun.GetNoSerie(mrCommun.Units.mrCommun.mrCommun_NomDisqueDur);
				FCodeTemporaire = TmrVerrou.ClassCrypterVerrou(GetClassRef(), FNoSerie);
			}
			string result = FNoSerie;
			return result;
		}
		protected internal string GetCleActivationRegistre()
		{
			string result = ClassGetCleActivationRegistre(GetClassRef(), FCleActivation);
			return result;
		}
		protected internal string GetCleDesactivationRegistre()
		{
			string result = TmrVerrou.ClassCrypterVerrou(GetClassRef(), FCleDesactivation);
			return result;
		}
		protected internal override string GetCodeTemporaire()
		{
			string result;
			// A fixed lock uses the inherited code. A floating lock takes the code from its owner,
			// which the cast requires to be a TmrVerrouServer.
			if (!FIsFlottante)
			{
				result = base.GetCodeTemporaire();
			}
			else
			{
				result = ((mrVerrouServer.TmrVerrouServer) Elrevia.Vcl.TComponentHelper.get_Owner(this)).GetCodeTemporaire();
			}
			return result;
		}
		protected internal bool GetIsUniquementFixe()
		{
			bool result;
			TProduitType typeProduit = FProduit;
			// True for enum values from pReport up to but excluding pData, and from pIconeur up to
			// but excluding pTableur; Initialiser reads the registry for these even on a TCP/IP
			// login.
			result =(TProduitType.pReport <= typeProduit && typeProduit < TProduitType.pData) || (TProduitType.pIconeur <= typeProduit && typeProduit < TProduitType.pTableur);
			return result;
		}
		protected internal override TGamme GetGamme()
		{
			TGamme result;
			// The stored range is reported only while the license and activation key pass the
			// new-format check, with the serial comparison skipped because the argument is true;
			// otherwise gAdvanced is returned.
			if (IsRegistered_New(true))
			{
				result = FGamme;
			}
			else
			{
				result = TGamme.gAdvanced;
			}
			return result;
		}
		/// <summary>
		/// The name is the base constant, then the product letter, then the publisher letter, plus
		/// "f" when floating; the other GetCle* builders follow the same pattern with their own
		/// base constant.
		/// </summary>
		protected internal string GetCleDateInstall()
		{
			string result = mrConstante.Units.mrConstante.cCleDateInstall + GetLettreProduit() + mrEditeur.Units.mrEditeur.GetLettreEditeur();
			if (FIsFlottante)
			{
				result += ClassGetLettreFlottante(GetClassRef());
			}
			return result;
		}
		protected internal string GetCleIsExpired()
		{
			string result = mrConstante.Units.mrConstante.cCleIsExpired + GetLettreProduit() + mrEditeur.Units.mrEditeur.GetLettreEditeur();
			if (FIsFlottante)
			{
				result += ClassGetLettreFlottante(GetClassRef());
			}
			return result;
		}
		protected internal string GetCleLicence()
		{
			string result = mrConstante.Units.mrConstante.cCleLicence + GetLettreProduit() + mrEditeur.Units.mrEditeur.GetLettreEditeur();
			if (FIsFlottante)
			{
				result += ClassGetLettreFlottante(GetClassRef());
			}
			return result;
		}
		protected internal string GetCleCleActivation()
		{
			string result = mrConstante.Units.mrConstante.cCleCleActivation + GetLettreProduit() + mrEditeur.Units.mrEditeur.GetLettreEditeur();
			if (FIsFlottante)
			{
				result += ClassGetLettreFlottante(GetClassRef());
			}
			return result;
		}
		protected internal string GetCleCleDesactivation()
		{
			string result = mrConstante.Units.mrConstante.cCleCleDesactivation + GetLettreProduit() + mrEditeur.Units.mrEditeur.GetLettreEditeur();
			if (FIsFlottante)
			{
				result += ClassGetLettreFlottante(GetClassRef());
			}
			return result;
		}
		protected internal void SetLicenceRegistre([System.Runtime.InteropServices.In] string Value)
		{
			// The registry value is encrypted, so it is decrypted before SetLicence stores it.
			SetLicence(TmrVerrou.ClassDecrypterVerrou(GetClassRef(), Value));
		}
		protected internal override void SetCleActivation([System.Runtime.InteropServices.In] string Value)
		{
			// The base setter runs first so that FCleActivation holds the new key before its
			// decrypted copy is rebuilt.
			base.SetCleActivation(Value);
			FCleActivationDecryptee = TmrVerrou.ClassDecrypterVerrou(GetClassRef(), FCleActivation);
		}
		protected internal void SetCleDesactivation([System.Runtime.InteropServices.In] string Value)
		{
			FCleDesactivation = Value;
		}
		protected internal void SetCleActivationRegistre([System.Runtime.InteropServices.In] string Value)
		{
			// Goes through SetCleActivation, so the decrypted copy is refreshed as well.
			SetCleActivation(TmrVerrou.ClassDecrypterVerrou(GetClassRef(), Value));
		}
		protected internal void SetCleDesactivationRegistre([System.Runtime.InteropServices.In] string Value)
		{
			SetCleDesactivation(TmrVerrou.ClassDecrypterVerrou(GetClassRef(), Value));
		}
		
		[Elrevia.Delphi.TDate]
		[System.ComponentModel.Browsable(true)]
		public Elrevia.Delphi.TDateTime DateDebutEval
		{
			[return: Elrevia.Delphi.TDate]
			get
			{
				Elrevia.Delphi.TDateTime result = FDateDebutEval;
				return result;
			}
			[param: Elrevia.Delphi.TDate]
			set
			{
				FDateDebutEval = value;
			}
		}
		[System.ComponentModel.Browsable(true)]
		public double JourRestant
		{
			get
			{
				double result = GetJourRestant();
				return result;
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string GammeTexte
		{
			get
			{
				string result = GetGammeTexte();
				return result;
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string LicenceRegistre
		{
			get
			{
				string result = GetLicenceRegistre();
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetLicenceRegistre(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string CleActivationRegistre
		{
			get
			{
				string result = GetCleActivationRegistre();
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetCleActivationRegistre(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string CleActivationDecrytee
		{
			get
			{
				string result = FCleActivationDecryptee;
				return result;
			}
			set
			{
				FCleActivationDecryptee = value;
			}
		}
		[System.ComponentModel.Browsable(true)]
		public bool IsFlottante
		{
			get
			{
				bool result = FIsFlottante;
				return result;
			}
			set
			{
				FIsFlottante = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public string CleDateInstall
		{
			get
			{
				string result = GetCleDateInstall();
				return result;
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string CleIsExpired
		{
			get
			{
				string result = GetCleIsExpired();
				return result;
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string CleLicence
		{
			get
			{
				string result = GetCleLicence();
				return result;
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string CleCleActivation
		{
			get
			{
				string result = GetCleCleActivation();
				return result;
			}
		}
		/// <summary>
		/// Only one handler is held. Adding replaces any previous handler, and removing clears it
		/// only when the given handler is the current one.
		/// </summary>
		public event TAfterChangerGamme OnAfterChangerGamme
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnAfterChangerGamme(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object) get_OnAfterChangerGamme() == (object) value)
				{
					set_OnAfterChangerGamme(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TAfterChangerGamme get_OnAfterChangerGamme()
		{
			TAfterChangerGamme result = FOnAfterChangerGamme;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnAfterChangerGamme(TAfterChangerGamme Value)
		{
			FOnAfterChangerGamme = Value;
		}
		
		protected internal override void SetGamme([System.Runtime.InteropServices.In] TGamme Value)
		{
			// The handler fires after the base class has stored the new range.
			base.SetGamme(Value);
			if (FOnAfterChangerGamme != null)
			{
				FOnAfterChangerGamme(this);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string CleDesactivation
		{
			get
			{
				string result = FCleDesactivation;
				return result;
			}
		}
		static TmrVerrouProduit()
		{
			// Runs the unit class's static constructor before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrouProduit.Units.mrVerrouProduit).TypeHandle);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		protected internal static string ClassGetCleActivationRegistre(ClassRef Self, string aCleActivation)
		{
			string result = TmrVerrou.ClassCrypterVerrou(Self, aCleActivation);
			return result;
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		protected internal static string ClassGetLettreFlottante(ClassRef Self)
		{
			// Suffix appended to registry value names for floating locks, which keeps them apart
			// from the fixed lock's values.
			string result = "f";
			return result;
		}
		
		public TmrVerrouProduit() : 
				base()
		{
		}
		
		public TmrVerrouProduit(System.ComponentModel.Component aOwner) : 
				base(aOwner)
		{
			FIsFlottante = false;
			FCleDesactivation = "";
		}
		
		public virtual void Initialiser(TProduitType aProduit, mrLogin.TmrLogin aLogin)
		{
			FProduit = aProduit;
			// A TCP/IP login goes to InitialiserTCP unless the product is fixed-only; every other
			// case reads the registry.
			if (GetIsUniquementFixe() || !aLogin.IsTcpIp())
			{
				LireRegistre();
			}
			else
			{
				InitialiserTCP(aLogin);
			}
		}
		
		public void LireRegistre()
		{
			// Null is possible when the key cannot be opened for the console product; in that case
			// nothing is read and the fields keep their values.
			TRegistry regCurrent = ClassCreerRegOn(GetClassRef());
			if (regCurrent != null)
			{
				try
				{
					try
					{
						// Each value is read inside its own try, so a failing read resets only
						// that value.
						if (regCurrent.ValueExists(GetCleLicence()))
						{
							SetLicenceRegistre(regCurrent.ReadString(GetCleLicence()));
						}
						else
						{
							SetLicenceRegistre("");
						}
					}
					catch (System.Exception)
					{
						SetLicenceRegistre("");
					}
					try
					{
						if (regCurrent.ValueExists(GetCleCleActivation()))
						{
							SetCleActivationRegistre(regCurrent.ReadString(GetCleCleActivation()));
						}
						else
						{
							// An empty key is set directly, with no decryption step.
							SetCleActivation("");
						}
					}
					catch (System.Exception)
					{
						SetCleActivation("");
					}
					try
					{
						// On first run the install date is missing, so today is written, which
						// starts the evaluation.
						if (regCurrent.ValueExists(GetCleDateInstall()))
						{
							FDateDebutEval = regCurrent.ReadDate(GetCleDateInstall());
						}
						else
						{
							regCurrent.WriteDate(GetCleDateInstall(), SysUtils.Date());
							FDateDebutEval = SysUtils.Date();
						}
					}
					catch (System.Exception)
					{
						regCurrent.WriteDate(GetCleDateInstall(), SysUtils.Date());
						FDateDebutEval = SysUtils.Date();
					}
					// Example: start on day D and today is D+30, so D+30 >= D+30 holds; the
					// expired flag is written true and stays until ValiderRegistre or
					// ReactiverEvaluation resets it.
					if (SysUtils.Date() >= (double) FDateDebutEval + 30.0d)
					{
						regCurrent.WriteBool(GetCleIsExpired(), true);
						FIsExpired = true;
					}
					else
					{
						// Within the 30 days the stored flag decides, so a flag written true
						// earlier keeps the evaluation closed.
						try
						{
							if (regCurrent.ValueExists(GetCleIsExpired()))
							{
								FIsExpired = regCurrent.ReadBool(GetCleIsExpired());
							}
							else
							{
								regCurrent.WriteBool(GetCleIsExpired(), false);
								FIsExpired = false;
							}
						}
						catch (System.Exception)
						{
							regCurrent.WriteBool(GetCleIsExpired(), false);
							FIsExpired = false;
						}
					}
					try
					{
						if (regCurrent.ValueExists(GetCleCleDesactivation()))
						{
							SetCleDesactivationRegistre(regCurrent.ReadString(GetCleCleDesactivation()));
						}
						else
						{
							SetCleDesactivation("");
						}
					}
					catch (System.Exception)
					{
						SetCleDesactivation("");
					}
				}
				finally
				{
					// Placed in finally because the expired-flag write above is not wrapped by its
					// own try.
					regCurrent.Free();
				}
			}
		}
		
		public void InitialiserTCP(mrLogin.TmrLogin aLogin)
		{
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static TRegistry ClassCreerRegOn(ClassRef Self)
		{
			TRegistry result;
			// The root key depends on whether the current product is the console.
			result = new TRegistry();
			if (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pConsole)
			{
				result.RootKey = 2147483651u;
			}
			else
			{
				result.RootKey = 2147483649u;
			}
			// The key is opened with creation allowed. If that fails for the console, a message
			// naming the console is shown, the object is freed, the application is asked to
			// terminate and null is returned. For other products the object is returned even when
			// the open fails.
			if (!result.OpenKey(mrCommun.Units.mrCommun.GetKeyRegOn(), true) && mrProjet.Units.mrProjet.QuelProduit == TProduitType.pConsole)
			{
				mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VistaAdministrateur, new object[] { mrEditeur.Units.mrEditeur.GetNomConsole() }), TMsgDlgType.mtInformation, (TMsgDlgButtons) (1 << (int) TMsgDlgBtn.mbOK), 0);
				result.Free();
				result = null;
				Forms.Application.Terminate();
			}
			return result;
		}
		
		/// <summary>
		/// Old format, by 0-based index of the decrypted key: 0–4 match the old decrypted license
		/// at even indexes 0–8; 5–9 match the serial at even indexes unless TCP/IP; 10 is the
		/// product letter; 11 is a, l, s or z; 12 is the spreadsheet letter unless the product is
		/// exempt; 13–14 are hex digits; and six characters from 1-based position 16 give an
		/// optional rental end date.
		/// </summary>
		public bool IsCleActivationValide_Old(bool aIsTCPIP)
		{
			bool result = false;
			string t;
			// The length tests come first, so short-circuit evaluation stops before indexing a key
			// of the wrong length.
			if ((FLicence != null ? FLicence.Length : 0) == mrConstante.Units.mrConstante.cTailleLicence
				&& (FCleActivation != null ? FCleActivation.Length : 0) == mrConstante.Units.mrConstante.cTailleCleActivation_Old
				&& FLicenceDecryptee_Old[0] == FCleActivationDecryptee[0] && FLicenceDecryptee_Old[2] == FCleActivationDecryptee[1] && FLicenceDecryptee_Old[4] == FCleActivationDecryptee[2] && FLicenceDecryptee_Old[6] == FCleActivationDecryptee[3] && FLicenceDecryptee_Old[8] == FCleActivationDecryptee[4]
				&& (aIsTCPIP || GetNoSerie()[0] == FCleActivationDecryptee[5] && FNoSerie[2] == FCleActivationDecryptee[6] && FNoSerie[4] == FCleActivationDecryptee[7] && FNoSerie[6] == FCleActivationDecryptee[8] && FNoSerie[8] == FCleActivationDecryptee[9])
				&& ChainesEgales((FCleActivationDecryptee[10]).ToString(), GetLettreProduit())
				&& (FCleActivationDecryptee[11] == 'a' || FCleActivationDecryptee[11] == 'l' || FCleActivationDecryptee[11] == 's' || FCleActivationDecryptee[11] == 'z')
				&& (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pData
					|| (TProduitType.pNetExec <= mrProjet.Units.mrProjet.QuelProduit && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConsole)
					|| (TProduitType.pBuilder <= FProduit && FProduit < TProduitType.pNetExec)
					|| (mrCommun.Units.mrCommun.GetIsBuilderAndCo() && aIsTCPIP)
					|| ChainesEgales((FCleActivationDecryptee[12]).ToString(), GetLettreTableur()))
				&& (((FCleActivationDecryptee[13]) >= 48 && (FCleActivationDecryptee[13]) < 58) || ((FCleActivationDecryptee[13]) >= 97 && (FCleActivationDecryptee[13]) < 103))
				&& (((FCleActivationDecryptee[14]) >= 48 && (FCleActivationDecryptee[14]) < 58) || ((FCleActivationDecryptee[14]) >= 97 && (FCleActivationDecryptee[14]) < 103)))
			{
				// The six characters are YYMMDD: the first two give a year after 2000, then the
				// month, then the day. A value equal to the no-end-date marker skips the date
				// checks.
				t = StrUtils.MidStr(FCleActivationDecryptee, 16, 6);
				if (!ChainesEgales(t, TmrVerrouLicence.ClassAucuneDateFinLocation(GetClassRef())))
				{
					try
					{
						FDateFinLocation = SysUtils.EncodeDate((ushort) SysUtils.StrToInt("20" + StrUtils.LeftStr(t, 2)), (ushort) SysUtils.StrToInt(StrUtils.MidStr(t, 3, 2)), (ushort) SysUtils.StrToInt(StrUtils.MidStr(t, 5, 2)));
					}
					catch (System.Exception)
					{
						// An unparseable date makes the key invalid.
						return result;
					}
					// A rental end date earlier than the lower limit also makes the key invalid.
					if (FDateFinLocation < TmrVerrouLicence.ClassDateLimiteBasFinLocation(GetClassRef()))
					{
						return result;
					}
				}
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// New format, by 0-based index of the decrypted key: 0–4 match the plain license at even
		/// indexes 0–8; 1-based positions 6–7 hold the publisher code; 7–11 match the serial at
		/// even indexes unless TCP/IP; 12 is the product letter; 14 is a, l or s; 15 is a hex digit
		/// or 'm'; 16 is a hex digit.
		/// </summary>
		public bool IsCleActivationValide_New(bool aIsTCPIP)
		{
			bool result = false;
			if ((FLicence != null ? FLicence.Length : 0) == mrConstante.Units.mrConstante.cTailleLicence && (FCleActivation != null ? FCleActivation.Length : 0) == mrConstante.Units.mrConstante.cTailleCleActivation_New && FLicence[0] == FCleActivationDecryptee[0] && FLicence[2] == FCleActivationDecryptee[1] && FLicence[4] == FCleActivationDecryptee[2] && FLicence[6] == FCleActivationDecryptee[3] && FLicence[8] == FCleActivationDecryptee[4] && ChainesEgales(StrUtils.MidStr(FCleActivationDecryptee, 6, 2), mrEditeur.Units.mrEditeur.GetCodeEditeurCleActivation(mrEditeur.Units.mrEditeur.QuelEditeur())) && (aIsTCPIP || GetNoSerie()[0] == FCleActivationDecryptee[7] && FNoSerie[2] == FCleActivationDecryptee[8] && FNoSerie[4] == FCleActivationDecryptee[9] && FNoSerie[6] == FCleActivationDecryptee[10] && FNoSerie[8] == FCleActivationDecryptee[11]) && ChainesEgales((FCleActivationDecryptee[12]).ToString(), GetLettreProduit()) && (FCleActivationDecryptee[14] == 'a' || FCleActivationDecryptee[14] == 'l' || FCleActivationDecryptee[14] == 's') && (((FCleActivationDecryptee[15]) >= 48 && (FCleActivationDecryptee[15]) < 58) || ((FCleActivationDecryptee[15]) >= 97 && ((FCleActivationDecryptee[15]) < 103 || (FCleActivationDecryptee[15]) == 109))) && (((FCleActivationDecryptee[16]) >= 48 && (FCleActivationDecryptee[16]) < 58) || ((FCleActivationDecryptee[16]) >= 97 && (FCleActivationDecryptee[16]) < 103)))
			{
				result = true;
			}
			return result;
		}
		
		public virtual bool Activer(bool aIsTCPIP, TStringList aslReception)
		{
			// Both values are taken from the received name=value list. The activation key is set
			// first so that its decrypted copy exists for the check.
			SetCleActivation(aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation));
			SetLicence(aslReception.get_Values(mrConstante.Units.mrConstante.cCleLicence));
			// Only the new format is accepted here.
			bool result = IsCleActivationValide_New(aIsTCPIP);
			if (result)
			{
				// The range is taken from the key, and then everything is persisted, which also
				// restarts the evaluation date and clears the expiry flag.
				ActiverGamme();
				ValiderRegistre();
			}
			return result;
		}
		
		/// <summary>
		/// When not registered, nothing changes and true is returned.
		/// </summary>
		public virtual bool Desactiver()
		{
			bool result = true;
			if (IsRegistered_New(false))
			{
				TRegistry regCurrent = ClassCreerRegOn(GetClassRef());
				try
				{
					try
					{
						// The deactivation key must be generated before the activation key is
						// cleared, because generation requires a registered state and encrypts
						// FCleActivation.
						GenererCleDesactivation();
						SetCleActivation("");
						regCurrent.WriteString(GetCleLicence(), GetLicenceRegistre());
						regCurrent.DeleteValue(GetCleCleActivation());
						regCurrent.WriteString(GetCleCleDesactivation(), GetCleDesactivationRegistre());
					}
					catch (System.Exception)
					{
						result = false;
					}
				}
				finally
				{
					regCurrent.CloseKey();
					regCurrent.Free();
				}
			}
			return result;
		}
		
		public void ActiverGamme()
		{
			// Character 14 of the decrypted key, validated as a, l or s, selects the range.
			SetLettreGamme((FCleActivationDecryptee[14]).ToString());
		}
		
		public void ValiderRegistre()
		{
			TRegistry regCtdDN = ClassCreerRegOn(GetClassRef());
			regCtdDN.WriteString(GetCleLicence(), GetLicenceRegistre());
			regCtdDN.WriteString(GetCleCleActivation(), GetCleActivationRegistre());
			// Any pending deactivation key is removed on activation, in the registry and in
			// memory.
			regCtdDN.DeleteValue(GetCleCleDesactivation());
			FCleDesactivation = "";
			// Resets the install date to today and clears the expiry flag, both on disk and in the
			// fields.
			regCtdDN.WriteDate(GetCleDateInstall(), SysUtils.Date());
			FDateDebutEval = SysUtils.Date();
			regCtdDN.WriteBool(GetCleIsExpired(), false);
			FIsExpired = false;
			regCtdDN.CloseKey();
			regCtdDN.Free();
		}
		
		public bool IsLicenceValide()
		{
			bool result;
			// Only the length is checked; a null license counts as length 0.
			result = (FLicence != null ? FLicence.Length : 0) == mrConstante.Units.mrConstante.cTailleLicence;
			return result;
		}
		
		public virtual bool IsRegistered_Old(bool aIsTCPIP)
		{
			// On success, expiry and evaluation start are reset in memory only; nothing is written
			// to the registry.
			bool result = IsLicenceValide() && IsCleActivationValide_Old(aIsTCPIP);
			if (result)
			{
				FIsExpired = false;
				FDateDebutEval = SysUtils.Date();
			}
			return result;
		}
		
		public virtual bool IsRegistered_New(bool aIsTCPIP)
		{
			bool result = IsLicenceValide() && IsCleActivationValide_New(aIsTCPIP);
			return result;
		}
		
		public bool IsDansPeriode()
		{
			// Example: start on day D gives true through D+29 and false from D+30; an expired flag
			// forces false at any date.
			bool result = (!FIsExpired) && SysUtils.Date() < (double) FDateDebutEval + 30.0d;
			return result;
		}
		
		public int CountLicenceFlottante_Old()
		{
			// The two characters at 13–14 are parsed as hex, "$" being the hex prefix: "0a" gives
			// 10 and "ff" gives 255.
			int result = SysUtils.StrToInt("$" + (FCleActivationDecryptee[13]).ToString() + (FCleActivationDecryptee[14]).ToString());
			return result;
		}
		
		public int CountLicenceFlottante_New()
		{
			int result;
			// "m1" at 15–16 is returned as -1; any other pair is parsed as hex, for example "1f"
			// gives 31.
			if (FCleActivationDecryptee[15] == 'm' && FCleActivationDecryptee[16] == '1')
			{
				result = -1;
			}
			else
			{
				result = SysUtils.StrToInt("$" + (FCleActivationDecryptee[15]).ToString() + (FCleActivationDecryptee[16]).ToString());
			}
			return result;
		}
		
		public bool IsLicenceFlottanteIllimitee_Old()
		{
			// 255, the largest two-digit hex count, is read as unlimited.
			bool result = CountLicenceFlottante_Old() == 255;
			return result;
		}
		
		public bool IsLicenceFlottanteIllimitee_New()
		{
			bool result = CountLicenceFlottante_New() == - 1;
			return result;
		}
		
		public void EcrireLicenceDansRegistre()
		{
			TRegistry regCurrent = ClassCreerRegOn(GetClassRef());
			regCurrent.WriteString(GetCleLicence(), GetLicenceRegistre());
			regCurrent.CloseKey();
			regCurrent.Free();
		}
		
		public void GenererCleDesactivation()
		{
			// Generated once per deactivation, only while the license and key pass the check with
			// the serial skipped; the result is the activation key encrypted again.
			if (IsRegistered_New(true) && string.IsNullOrEmpty(FCleDesactivation))
			{
				FCleDesactivation = TmrVerrou.ClassCrypterVerrou(GetClassRef(), FCleActivation);
			}
		}
		
		public virtual bool ReactiverEvaluation([System.Runtime.InteropServices.DefaultParameterValue("")] string aCodeReactivation)
		{
			bool result = false;
			string szCodeReactivation = default(string);
			string tmpCode;
			int nbJourARetrancher;
			TRegistry regCurrent;
			
			// A code supplied by the caller is used without the prefix check that the prompt loop
			// applies.
			if (!string.IsNullOrEmpty(aCodeReactivation))
			{
				szCodeReactivation = aCodeReactivation;
			}
			else
			{
				// The prompt repeats until the decrypted, lowercased code starts with the current
				// temporary code; cancelling returns false.
				do
				{
					if (!mrCommun.Units.mrCommun.mrInputQueryCopier(mrResourceString.Units.mrResourceString.rs_ProlongerEvaluation, mrResourceString.Units.mrResourceString.rs_CodeTemporaire + " :", GetCodeTemporaire(), ref szCodeReactivation))
					{
						return result;
					}
				}
				while (!ChainesEgales(StrUtils.LeftStr(TmrVerrou.ClassDecrypterVerrou(GetClassRef(), SysUtils.LowerCase(szCodeReactivation)), mrConstante.Units.mrConstante.cTailleCodeTemporaire), GetCodeTemporaire()));
			}
			
			tmpCode = TmrVerrou.ClassDecrypterVerrou(GetClassRef(), SysUtils.LowerCase(szCodeReactivation));
			// A code that equals exactly the temporary code grants the full 30 days; any trailing
			// characters are parsed as the number of days left.
			if ((tmpCode != null ? tmpCode.Length : 0) == mrConstante.Units.mrConstante.cTailleCodeTemporaire)
				nbJourARetrancher = 30;
			else
				nbJourARetrancher = SysUtils.StrToInt(StrUtils.RightStr(tmpCode, (tmpCode != null ? tmpCode.Length : 0) - mrConstante.Units.mrConstante.cTailleCodeTemporaire));
			result = true;
			regCurrent = ClassCreerRegOn(GetClassRef());
			try
			{
				// Example: with 10 days and today D, the start becomes D-20, so the window ends at
				// D+10.
				FDateDebutEval = SysUtils.Date() - 30.0d + nbJourARetrancher;
				FIsExpired = false;
				regCurrent.WriteDate(GetCleDateInstall(), FDateDebutEval);
				regCurrent.WriteBool(GetCleIsExpired(), false);
			}
			finally
			{
				regCurrent.Free();
			}
			
			return result;
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassGetGammeTexte(ClassRef Self, TGamme aGamme)
		{
			string result = default(string);
			// A range not listed below leaves the result null.
			switch (aGamme)
			{
				case TGamme.gLight:  {
					TEditeurType editeurCourant = mrEditeur.Units.mrEditeur.QuelEditeur();
					// Publishers from eRallaNiaStd up to but excluding eBrideZa get the constant
					// names; all others get the resource strings.
					if (TEditeurType.eRallaNiaStd <= editeurCourant && editeurCourant < TEditeurType.eBrideZa)
					{
						result = mrConstante.Units.mrConstante.cRallaniaLight;
					}
					else
					{
						result = mrResourceString.Units.mrResourceString.rs_GammeLight;
					}

					break;
				}
				
				case TGamme.gStandard:  {
					TEditeurType editeurCourant2 = mrEditeur.Units.mrEditeur.QuelEditeur();
					if (TEditeurType.eRallaNiaStd <= editeurCourant2 && editeurCourant2 < TEditeurType.eBrideZa)
					{
						result = mrConstante.Units.mrConstante.cRallaniaStandard;
					}
					else
					{
						result = mrResourceString.Units.mrResourceString.rs_GammeStandard;
					}

					break;
				}
				
				case TGamme.gAdvanced:  {
					TEditeurType editeurCourant3 = mrEditeur.Units.mrEditeur.QuelEditeur();
					if (TEditeurType.eRallaNiaStd <= editeurCourant3 && editeurCourant3 < TEditeurType.eBrideZa)
					{
						result = mrConstante.Units.mrConstante.cRallaniaAdvanced;
					}
					else
					{
						result = mrResourceString.Units.mrResourceString.rs_GammeAdvanced;
					}

					break;
				}
				
			}
			return result;
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static void ClassInitialiserSDK_AvecSerialisation(ClassRef Self)
		{
			// Marks the shared state as SDK in mrCommun and clears this unit's serialisation flag.
			mrVerrouProduit.Units.mrVerrouProduit.mrVerrouProduit_IsSDK_AvecSerialisation = false;
			mrCommun.Units.mrCommun.mrCommun_IsSDK = true;
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool Class_IsSDK_AvecSerialisation(ClassRef Self)
		{
			bool result = mrVerrouProduit.Units.mrVerrouProduit.mrVerrouProduit_IsSDK_AvecSerialisation;
			return result;
		}
		
		public string RecupererCleActivationAutomatique(mrProfil.TmrProfil aProfil, string aLicence)
		{
			string result = default(string);
			return result;
		}
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ClassRef : mrVerrouLicence.TmrVerrouLicence.TmrVerrouLicenceDescriptor
		{
			/// <summary>
			/// Single shared descriptor, created by the static constructor.
			/// </summary>
			public static new ClassRef SharedInstance;
			public ClassRef()
			{
				FInstanceTypeHandle = typeof(TmrVerrouProduit).TypeHandle;
				// The parent link points to the base class's descriptor.
				FClassParent = mrVerrouLicence.TmrVerrouLicence.TmrVerrouLicenceDescriptor.SharedInstance;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object result = new TmrVerrouProduit(aOwner);
				return result;
			}
			
			static ClassRef()
			{
				SharedInstance = new ClassRef();
				// Also makes sure the instance class's static constructor has run.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrVerrouProduit).TypeHandle);
			}
			
			public virtual void ClassInitialiser(ref TmrVerrouProduit aVerrou, TProduitType aProduit, mrLogin.TmrLogin aLogin)
			{
				// An instance is created and initialised only when the reference is null; an
				// existing instance is left as it is and not reinitialised.
				if (aVerrou == null)
				{
					aVerrou = (TmrVerrouProduit) CreateInstance(null);
					aVerrou.Initialiser(aProduit, aLogin);
				}
			}
			
			public override object CreateInstance()
			{
				object result = new TmrVerrouProduit();
				return result;
			}
		}
	}
}
#pragma warning restore 1591
