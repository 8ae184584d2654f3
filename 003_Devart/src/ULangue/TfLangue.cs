using System;
using Elrevia.Vcl;

namespace ULangue {
	[Elrevia.Delphi.TUnitName("ULangue")]
	public partial class TfLangue : Elrevia.Vcl.TDataModule {
		/// <summary>
		/// The translation component of the module and the dispatcher that switches the language
		/// of every form; the module's form file, which creates and links them, is not part of
		/// this build.
		/// </summary>
		public raltaLia.TsiLang siLang;
		public raltaLia.TsiLangDispatcher sildLangue;

		public void DatamoduleCreate(System.Object Sender) {
			UpdateStrings();
		}

		/// <summary>
		/// Runs the same refresh as at creation after each language switch.
		/// </summary>
		public void silLangueChangeLanguage(System.Object Sender) {
			UpdateStrings();
		}
		
	}
}
