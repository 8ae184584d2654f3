using System;
using Elrevia.Vcl;

namespace ULangue {
	[Elrevia.Delphi.TUnitName("ULangue")]
	public partial class TfLangue : Elrevia.Vcl.TDataModule {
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
