using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using mrLogin;
using mrProjet;

namespace mrProjetData
{
	/// <summary>
	/// The project of the data product: a builder project with its own preferences, whose
	/// folder may be kept under Subversion (IsSVN); files it renames or deletes are then
	/// renamed or deleted in the working copy too.
	/// </summary>
	[TUnitName("mrProjetData")]
	public partial class TmrProjetData : mrProjetBuilder.TmrProjetBuilder
	{
		protected internal mrPreferenceData.TmrPreferenceData FmrPreferenceData;
		protected internal bool FIsSVN;

		static TmrProjetData()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrProjetData.Units.mrProjetData).TypeHandle);
		}

		public TmrProjetData(Component aOwner, TmrLogin aLogin, TmrProjetList aProjetList, string aNom)
			: base(aOwner, aLogin, aProjetList, aNom)
		{
			FmrPreferenceData = new mrPreferenceData.TmrPreferenceData(this);
			FIsSVN = false;
		}

		public override void ChargerPreference()
		{
			base.ChargerPreference();
			FmrPreferenceData.Charger();
		}

		/// <summary>
		/// Adds a file or folder of the working copy to Subversion.
		/// </summary>
		public void SVNAdd(string aChemin)
		{
			ExecuterSVN("add --force \"" + aChemin + "\"");
		}

		/// <summary>
		/// Removes a file or folder of the working copy from Subversion.
		/// </summary>
		public void SVNDelete(string aChemin)
		{
			ExecuterSVN("delete --force \"" + aChemin + "\"");
		}

		private void ExecuterSVN(string aArguments)
		{
			System.Diagnostics.ProcessStartInfo lInfo = new System.Diagnostics.ProcessStartInfo("svn", aArguments);
			lInfo.UseShellExecute = false;
			lInfo.CreateNoWindow = true;
			lInfo.WorkingDirectory = CheminMySystem;
			using (System.Diagnostics.Process lProcess = System.Diagnostics.Process.Start(lInfo))
			{
				lProcess.WaitForExit();
			}
		}

		[Browsable(false)]
		public mrPreferenceData.TmrPreferenceData mrPreferenceData
		{
			get { return FmrPreferenceData; }
		}

		[Browsable(false)]
		public bool IsSVN
		{
			get { return FIsSVN; }
			set { FIsSVN = value; }
		}

		[CLSCompliant(false), ComVisible(false)]
		public partial class ProjetDataFactory : mrProjetBuilder.TmrProjetBuilder.ProjetBuilderFactory
		{
			public static new ProjetDataFactory Prototype;

			static ProjetDataFactory()
			{
				Prototype = new TmrProjetData.ProjetDataFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TmrProjetData).TypeHandle);
			}

			public ProjetDataFactory()
			{
				FInstanceTypeHandle = typeof(TmrProjetData).TypeHandle;
				FClassParent = mrProjetBuilder.TmrProjetBuilder.ProjetBuilderFactory.Prototype;
			}

			public override object CreateInstance(Component aOwner, TmrLogin aLogin, TmrProjetList aProjetList, string aNom)
			{
				return new TmrProjetData(aOwner, aLogin, aProjetList, aNom);
			}
		}
	}
}
