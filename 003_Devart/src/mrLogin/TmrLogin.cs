/*
 * Holds a user's connection settings (login, password, login type, host list, current host, port
 * and project name) and saves them to and loads them from a connection key in the Windows
 * registry. LireRegistre fills the fields from the registry and fills in a default for each
 * missing or unreadable value. ValiderRegistre and ValiderMotPasseRegistre write the fields back.
 * DeconnecterDuServeur removes the stored password. Many branches depend on the global product
 * type in mrProjet.Units.mrProjet.QuelProduit. The host list is created in the constructor and
 * must be released by calling Liberer.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
namespace mrLogin
{
	[Elrevia.Delphi.TUnitNameAttribute("mrLogin")]
	public partial class TmrLogin
	{
		internal string FNomUtilisateur;
		internal string FMotDePasse;
		internal string FNomProjet;
		/// <summary>
		/// Starts as cReseau in the constructor. LireRegistre may replace it, and IsReseau and
		/// IsTcpIp read it.
		/// </summary>
		internal mrConstante.TLoginType FTypeLogin;
		internal string FHostIP;
		/// <summary>
		/// Created by the constructor and freed in Liberer. The HostIPList property returns this
		/// same instance, so callers edit the list in place.
		/// </summary>
		internal TStringList FHostIPList;
		/// <summary>
		/// Stays 0 until LireRegistre sets it, either from the registry or from GetPortDefaut.
		/// </summary>
		internal int FPort;
		[Browsable(true)]
		public string NomUtilisateur
		{
			get
			{
				string Result = FNomUtilisateur;
				return Result;
			}
			set
			{
				FNomUtilisateur = value;
			}
		}
		[Browsable(true)]
		public string MotDePasse
		{
			get
			{
				string Result = FMotDePasse;
				return Result;
			}
			set
			{
				FMotDePasse = value;
			}
		}
		[Browsable(true)]
		public string NomProjet
		{
			get
			{
				string Result = FNomProjet;
				return Result;
			}
			set
			{
				FNomProjet = value;
			}
		}
		[Browsable(true)]
		public mrConstante.TLoginType TypeLogin
		{
				get
				{
				mrConstante.TLoginType Result = FTypeLogin;
				return Result;
			}
			[param: In] set
			{
				this.SetTypeLogin(value);
			}
		}
		[Browsable(true)]
		public string HostIP
		{
				get
				{
				string Result = FHostIP;
				return Result;
			}
			[param: In] set
			{
				this.SetHostIP(value);
			}
		}
		[Browsable(true)]
		public TStringList HostIPList
		{
				get
				{
				TStringList Result = FHostIPList;
				return Result;
			}
		}
		[Browsable(true)]
		public int Port
		{
				get
				{
				int Result = FPort;
				return Result;
			}
			[param: In] set
			{
				this.SetPort(value);
			}
		}
		internal void SetTypeLogin([In] mrConstante.TLoginType Value)
		{
			FTypeLogin = Value;
		}
		internal void SetHostIP([In] string Value)
		{
			FHostIP = Value;
		}
		internal void SetPort([In] int Value)
		{
			FPort = Value;
		}
		static TmrLogin()
		{
			// Forces the class constructor of mrLogin.Units.mrLogin to run before TmrLogin is
			// first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrLogin.Units.mrLogin).TypeHandle);
		}
		public TmrLogin()
		{
			FTypeLogin = mrConstante.TLoginType.cReseau;
			FHostIPList = new TStringList();
		}
		/// <summary>
		/// Must be the last call on the object: it frees FHostIPList, and LireRegistre and
		/// ValiderRegistre both use that list. For pData, pPage and product ordinals 6 to 8, a
		/// TCP/IP login first clears stored credentials through DeconnecterDuServeur.
		/// </summary>
		public void Liberer()
		{
			if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pData || ((byte)(mrProjet.Units.mrProjet.QuelProduit) >= 6 && ((byte)(mrProjet.Units.mrProjet.QuelProduit) < 9 || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage)))
			{
				if (this.IsTcpIp())
				{
					this.DeconnecterDuServeur(false);
				}
			}
			FHostIPList.Free();
		}
		public bool SeConnecter(bool aIsZapperTropConnexion)
		{
			bool Result = default(bool);
			return Result;
		}
		public void SeDeconnecter()
		{
		}
		public void DeconnecterDuServeur(bool aIsProduitSeul)
		{
			TRegistry vRegistry;
			// Acts only for product ordinals 4 and 5, which is the same range in which
			// ValiderMotPasseRegistre writes the password.
			if ((byte)(mrProjet.Units.mrProjet.QuelProduit) >= 4 && (byte)(mrProjet.Units.mrProjet.QuelProduit) < 6)
			{
				vRegistry = mrProjet.TmrProjet.ClassOuvrirRegistreConnexion(mrProjet.TmrProjet.ProjetFactoryBase.SharedPrototype, true, (uint)0);
				if (vRegistry != null)
				{
					try
					{
						// Removes the encrypted password, so a later LireRegistre yields an empty
						// FMotDePasse.
						vRegistry.DeleteValue(mrConstante.Units.mrConstante.cCleMotPasse);
						if (this.IsTcpIp())
						{
							vRegistry.DeleteValue(mrConstante.Units.mrConstante.cCleTCPIP);
						}
					}
					finally
					{
						vRegistry.CloseKey();
						vRegistry.Free();
					}
				}
			}
		}
		/// <summary>
		/// Returns whether the connection key exists. When it does not, no field is changed. Each
		/// value that is missing or throws falls back to a default, so one bad value does not stop
		/// the rest from loading.
		/// </summary>
		public bool LireRegistre(bool aIsProjetSeul, bool aIsCurrentUser)
		{
			bool Result = default(bool);
			TRegistry vRegistry;
			vRegistry = new TRegistry();
			if (aIsCurrentUser)
			{
				// 0x80000001 is HKEY_CURRENT_USER and 0x80000002 is HKEY_LOCAL_MACHINE, as chosen
				// by aIsCurrentUser.
				vRegistry.RootKey = 0x80000001u;
			}
			else
			{
				vRegistry.RootKey = 0x80000002u;
			}
			Result = vRegistry.KeyExists(mrCommun.Units.mrCommun.GetKeyConnexion());
			if (vRegistry.KeyExists(mrCommun.Units.mrCommun.GetKeyConnexion()))
			{
				vRegistry.OpenKey(mrCommun.Units.mrCommun.GetKeyConnexion(),true);
				// Without login enabled, the stored login is ignored and cAdmin is used.
				if (!(mrEditeur.Units.mrEditeur.GetIsAvecLogin(aIsProjetSeul)))
				{
					FNomUtilisateur = mrConstante.Units.mrConstante.cAdmin;
				}
				else
				{
					try
					{
						if (vRegistry.ValueExists(mrConstante.Units.mrConstante.cCleLogin))
						{
							FNomUtilisateur = vRegistry.ReadString(mrConstante.Units.mrConstante.cCleLogin);
						}
						else
						{
							FNomUtilisateur = mrConstante.Units.mrConstante.cAdmin;
						}
					}
					catch (Exception)
					{
						FNomUtilisateur = mrConstante.Units.mrConstante.cAdmin;
					}
				}
				if (vRegistry.ValueExists(mrConstante.Units.mrConstante.cCleMotPasse))
				{
					// Stored encrypted; ValiderMotPasseRegistre writes it with CrypterMotDePasse.
					FMotDePasse = mrCommun.Units.mrCommun.DecrypterMotDePasse(vRegistry.ReadString(mrConstante.Units.mrConstante.cCleMotPasse));
				}
				else
				{
					FMotDePasse = "";
				}
				if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pData || ((byte)(mrProjet.Units.mrProjet.QuelProduit) >= 4 && ((byte)(mrProjet.Units.mrProjet.QuelProduit) < 9 || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage)))
				{
					try
					{
						// For product ordinals 6 to 8 outside evaluation mode, the login type is
						// forced to cReseau whatever is stored.
						if ((byte)(mrProjet.Units.mrProjet.QuelProduit) >= 6 && (byte)(mrProjet.Units.mrProjet.QuelProduit) < 9 && !(mrEditeur.Units.mrEditeur.GetIsAvecEvaluation()))
						{
							this.SetTypeLogin(mrConstante.TLoginType.cReseau);
						}
						else if (vRegistry.ValueExists(mrEditeur.Units.mrEditeur.GetCleTypeLogin(mrProjet.Units.mrProjet.QuelProduit)))
						{
							// The value is stored as the enum name written by ValiderRegistre. It
							// is tried first under the per-product key and then under the older
							// shared key.
							this.SetTypeLogin((mrConstante.TLoginType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TLoginType), vRegistry.ReadString(mrEditeur.Units.mrEditeur.GetCleTypeLogin(mrProjet.Units.mrProjet.QuelProduit))))));
						}
						else if (vRegistry.ValueExists(mrEditeur.Units.mrEditeur.GetCleTypeLoginOld()))
						{
							this.SetTypeLogin((mrConstante.TLoginType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TLoginType), vRegistry.ReadString(mrEditeur.Units.mrEditeur.GetCleTypeLoginOld())))));
						}
						else
						{
							// Used only when neither key exists. pMessenger gets cReseauTCPIP, and
							// the other listed products get cReseau. pAucun and unlisted products
							// keep the current value.
							switch((byte)(mrProjet.Units.mrProjet.QuelProduit)){case (byte)(mrConstante.TProduitType.pAucun):
	break;
case (byte)(mrConstante.TProduitType.pData):

								this.SetTypeLogin(mrConstante.TLoginType.cReseau);
								break;
							case (byte)(mrConstante.TProduitType.pBuilder):

								this.SetTypeLogin(mrConstante.TLoginType.cReseau);
								break;
							case (byte)(mrConstante.TProduitType.pViewer):

								this.SetTypeLogin(mrConstante.TLoginType.cReseau);
								break;
							case (byte)(mrConstante.TProduitType.pPage):

								this.SetTypeLogin(mrConstante.TLoginType.cReseau);
								break;
							case (byte)(mrConstante.TProduitType.pMessenger):

								this.SetTypeLogin(mrConstante.TLoginType.cReseauTCPIP);
								break;
							}
						}
					}
					catch (Exception)
					{
						// Any failure while reading or converting the stored name falls back to
						// cReseau.
						this.SetTypeLogin(mrConstante.TLoginType.cReseau);
					}
				}
				try
				{
					// If this read fails, the list keeps whatever it already held.
					FHostIPList.CommaText = vRegistry.ReadString(mrEditeur.Units.mrEditeur.GetCleHostIPList());
				}
				catch (Exception)
				{
				}
				try
				{
					this.SetHostIP(vRegistry.ReadString(mrEditeur.Units.mrEditeur.GetCleHostIP()));
				}
				catch (Exception)
				{
					this.SetHostIP("");
				}
				// A single IP value is merged into the list if it is not already there, and is
				// used as the host when none is set. It is then deleted, so it is merged only
				// once.
				if (vRegistry.ValueExists(mrEditeur.Units.mrEditeur.GetCleIP()))
				{
					if (FHostIPList.IndexOf(vRegistry.ReadString(mrEditeur.Units.mrEditeur.GetCleIP())) == -1)
					{
						FHostIPList.Add(vRegistry.ReadString(mrEditeur.Units.mrEditeur.GetCleIP()));
					}
					if (string.IsNullOrEmpty(FHostIP))
					{
						FHostIP = vRegistry.ReadString(mrEditeur.Units.mrEditeur.GetCleIP());
					}
					vRegistry.DeleteValue(mrEditeur.Units.mrEditeur.GetCleIP());
				}
				// Example: with an empty host and a list of "a,b", the host becomes "a".
				if (string.IsNullOrEmpty(FHostIP) && FHostIPList.Count > 0)
				{
					FHostIP = FHostIPList.get_Strings(0);
				}
				try
				{
					this.SetPort(vRegistry.ReadInteger(mrEditeur.Units.mrEditeur.GetClePort(mrProjet.Units.mrProjet.QuelProduit)));
				}
				catch (Exception)
				{
					// A missing or non-integer port falls back to the product's default.
					this.SetPort(this.GetPortDefaut());
				}
				// Cleared before reading, so the project name is non-empty only for a cTCPIP
				// login.
				FNomProjet = "";
				if (FTypeLogin == mrConstante.TLoginType.cTCPIP && vRegistry.ValueExists(mrConstante.Units.mrConstante.cCleProjet))
				{
					FNomProjet = vRegistry.ReadString(mrConstante.Units.mrConstante.cCleProjet);
				}
			}
			vRegistry.CloseKey();
			vRegistry.Free();
			return Result;
		}
		/// <summary>
		/// Writes the fields that LireRegistre reads, except the password. Host list, host and port
		/// are saved only for a TCP/IP login type, so other types keep what is already stored.
		/// </summary>
		public void ValiderRegistre(bool aIsCurrentUser)
		{
			TRegistry vRegistry;
			vRegistry = new TRegistry();
			if (aIsCurrentUser)
			{
				vRegistry.RootKey = 0x80000001u;
			}
			else
			{
				vRegistry.RootKey = 0x80000002u;
			}
			if (vRegistry.OpenKey(mrCommun.Units.mrCommun.GetKeyConnexion(),true))
			{
				vRegistry.WriteString(mrConstante.Units.mrConstante.cCleLogin, FNomUtilisateur);
				if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pData || ((byte)(mrProjet.Units.mrProjet.QuelProduit) >= 4 && ((byte)(mrProjet.Units.mrProjet.QuelProduit) < 9 || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage)))
				{
					// Saves the enum name rather than its ordinal. LireRegistre turns it back with
					// GetEnumValue.
					vRegistry.WriteString(mrEditeur.Units.mrEditeur.GetCleTypeLogin(mrProjet.Units.mrProjet.QuelProduit), Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TLoginType), (sbyte)((byte)(FTypeLogin))));
				}
				if (FTypeLogin == mrConstante.TLoginType.cTCPIP)
				{
					vRegistry.WriteString(mrConstante.Units.mrConstante.cCleProjet, FNomProjet);
				}
				if (this.IsTcpIp())
				{
					vRegistry.WriteString(mrEditeur.Units.mrEditeur.GetCleHostIPList(), FHostIPList.CommaText);
					vRegistry.WriteString(mrEditeur.Units.mrEditeur.GetCleHostIP(), FHostIP);
					vRegistry.WriteInteger(mrEditeur.Units.mrEditeur.GetClePort(mrProjet.Units.mrProjet.QuelProduit), FPort);
				}
				vRegistry.CloseKey();
			}
			vRegistry.Free();
		}
		/// <summary>
		/// Writes the encrypted password, for product ordinals 4 and 5 only, and always to the
		/// current-user hive whichever hive ValiderRegistre used.
		/// </summary>
		public void ValiderMotPasseRegistre()
		{
			TRegistry vRegistry;
			if ((byte)(mrProjet.Units.mrProjet.QuelProduit) >= 4 && (byte)(mrProjet.Units.mrProjet.QuelProduit) < 6)
			{
				vRegistry = new TRegistry();
				vRegistry.RootKey = 0x80000001u;
				vRegistry.OpenKey(mrCommun.Units.mrCommun.GetKeyConnexion(),true);
				vRegistry.WriteString(mrConstante.Units.mrConstante.cCleMotPasse, mrCommun.Units.mrCommun.CrypterMotDePasse(FMotDePasse));
				if (this.IsTcpIp())
				{
					// Writes a true flag for TCP/IP logins. DeconnecterDuServeur deletes it
					// together with the password.
					vRegistry.WriteString(mrConstante.Units.mrConstante.cCleTCPIP, Elrevia.Vcl.Units.SysUtils.BoolToStr(true,true));
				}
				vRegistry.CloseKey();
				vRegistry.Free();
			}
		}
		/// <summary>
		/// The three messenger products share one port. pAucun and any product not listed get 0.
		/// </summary>
		public int GetPortDefaut()
		{
			int Result = default(int);
			switch (mrProjet.Units.mrProjet.QuelProduit)
			{
				case mrConstante.TProduitType.pData:
					Result = mrConstante.Units.mrConstante.cDefautPortData;
					break;
				case mrConstante.TProduitType.pBuilder:
					Result = mrConstante.Units.mrConstante.cDefautPortBuilder;
					break;
				case mrConstante.TProduitType.pViewer:
					Result = mrConstante.Units.mrConstante.cDefautPortViewer;
					break;
				case mrConstante.TProduitType.pMessenger:
					case mrConstante.TProduitType.pMessengerRun:
					case mrConstante.TProduitType.pMessengerRunWin:
					Result = mrConstante.Units.mrConstante.cDefautPortMessenger;
					break;
				case mrConstante.TProduitType.pConsole:
					Result = mrConstante.Units.mrConstante.cDefautPortConsole;
					break;
				case mrConstante.TProduitType.pPage:
					Result = mrConstante.Units.mrConstante.cDefautPortPage;
					break;
				case mrConstante.TProduitType.pAucun:
					default:
					Result = 0;
					break;
			}
			return Result;
		}
		public bool IsReseau()
		{
			bool Result = default(bool);
			// True for both cReseau and cReseauTCPIP.
			if (FTypeLogin == mrConstante.TLoginType.cReseau || FTypeLogin == mrConstante.TLoginType.cReseauTCPIP)
			{
				Result = true;
			}
			else
			{
				Result = false;
			}
			return Result;
		}
		public bool IsTcpIp()
		{
			bool Result = default(bool);
			mrConstante.TLoginType vTypeLogin = FTypeLogin;
			// Tests TLoginType ordinals 1 to 2. This decides whether host settings are saved, the
			// TCP/IP flag is written and Liberer disconnects.
			if ((byte)(vTypeLogin) >= 1 && (byte)(vTypeLogin) < 3)
			{
				Result = true;
			}
			else
			{
				Result = false;
			}
			return Result;
		}
		[TMethodAttribute(TMethodImplementationFlags.IsFunction)]
		public static bool ClassIsIP(LoginFactory Self, string aIP)
		{
			bool Result = default(bool);
			string vSansPoints = Elrevia.Vcl.Units.SysUtils.StringReplace(aIP,".","",Elrevia.Vcl.TReplaceFlags.rfReplaceAll);
			Result = (aIP == null ? 0 : aIP.Length) - (vSansPoints == null ? 0 : vSansPoints.Length) == 3;
			return Result;
		}
		/// <summary>
		/// This wrapper and those below forward to TObjectHelper. The static ones receive
		/// LoginFactory as the class reference in place of an instance.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(TMethodImplementationFlags.IsFunction)]
		public static string ClassName(LoginFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(TMethodImplementationFlags.IsFunction)]
		public static bool ClassNameIs(LoginFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self,Name);
		}
		[TMethodAttribute(TMethodImplementationFlags.IsFunction)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(LoginFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(TMethodImplementationFlags.IsFunction)]
		public static Type ClassInfo(LoginFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(TMethodImplementationFlags.IsFunction)]
		public static bool InheritsFrom(LoginFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self,AClass);
		}
		[TMethodAttribute(TMethodImplementationFlags.IsFunction)]
		public static System.Reflection.MemberInfo MethodAddress(LoginFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self,AName);
		}
		[TMethodAttribute(TMethodImplementationFlags.IsFunction)]
		public static string MethodName(LoginFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self,ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this,AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this,ref Message);
		}
	}
}
