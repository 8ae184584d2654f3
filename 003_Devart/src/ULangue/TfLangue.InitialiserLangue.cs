/*
 * Reads the saved language index from the parameter registry, creates the shared language module
 * once, and switches that module to the saved language. ClassInitialiserLangue first sets the
 * global mrLangueEC (falling back to cDefautLangue whenever the registry is missing or
 * unreadable), then creates fLangue through Application.CreateForm if it is still null, then
 * applies the index to sildLangue. siLangChangeLanguage refreshes the strings after a language
 * switch.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrProjet;

namespace ULangue {

public partial class TfLangue : TDataModule {
    public void siLangChangeLanguage(object Sender) {
        UpdateStrings();
    }

    [TMethodAttribute(4)]
    public static void ClassInitialiserLangue(TfLangue.LangueFactory Self) {
        // Reg is null when the parameter key cannot be opened, and the else branch then uses the
        // default language.
        TRegistry Reg = TmrProjet.ClassOuvrirRegistreParametre(TmrProjet.ProjetFactoryBase.SharedPrototype, true, 0);
        if( Reg != null ) {
            try {
                if( Reg.ValueExists( mrConstante.Units.mrConstante.cCleLangue )) {
                    // The value may be stored as an integer or as text: if ReadInteger throws, the
                    // text is parsed instead, and if that parse also throws, the outer catch sets
                    // the default.
                    try {
                        mrCommun.Units.mrCommun.mrLangueEC = Reg.ReadInteger( mrConstante.Units.mrConstante.cCleLangue );
                    } catch (Exception ) {
                        mrCommun.Units.mrCommun.mrLangueEC = SysUtils.StrToInt( Reg.ReadString( mrConstante.Units.mrConstante.cCleLangue ));
                    }
                } else {
                    mrCommun.Units.mrCommun.mrLangueEC = mrConstante.Units.mrConstante.cDefautLangue;
                }
            } catch (Exception ) {
                mrCommun.Units.mrCommun.mrLangueEC = mrConstante.Units.mrConstante.cDefautLangue;
            }
            // The key is closed and freed only on the non-null path.
            Reg.CloseKey();
            Reg.Free();
        } else {
            mrCommun.Units.mrCommun.mrLangueEC = mrConstante.Units.mrConstante.cDefautLangue;
        }
        if( ULangue.Units.ULangue.fLangue == null ) {
            // CreateForm takes an object by ref, so the field is copied to a local and cast back
            // afterwards.
            object xForm = ULangue.Units.ULangue.fLangue;
            Forms.Application.CreateForm( TfLangue.LangueFactory.SharedPrototype, ref xForm );
            ULangue.Units.ULangue.fLangue = xForm as TfLangue;
        }
        // The index is applied only when it is not greater than LangNames.Count: with 3 names,
        // indexes 0 to 3 pass and 4 is ignored.
        if( ULangue.Units.ULangue.fLangue.sildLangue.LangNames.Count >= mrCommun.Units.mrCommun.mrLangueEC ) {
            ULangue.Units.ULangue.fLangue.sildLangue.ActiveLanguage = mrCommun.Units.mrCommun.mrLangueEC;
        }
    }

    public TfLangue(Component AOwner): base(AOwner) {
    }
    [TIdentifierAttribute("CreateNew")]
    public TfLangue(Component AOwner, [DefaultParameterValue(0)] int Dummy): base(AOwner, Dummy) {
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class LangueFactory : Elrevia.Vcl.TDataModule.TDataModuleFactory
    {
        /// <summary>
        /// Created by the static constructor and passed to CreateForm as the type to build.
        /// </summary>
        public static new LangueFactory SharedPrototype;
        public LangueFactory()
        {
            FInstanceTypeHandle = typeof(TfLangue).TypeHandle;
            FClassParent = Elrevia.Vcl.TDataModule.TDataModuleFactory.Instance;
        }
        static LangueFactory()
        {
            SharedPrototype = new LangueFactory();
            // Forces TfLangue's static initialization to run once the factory exists.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfLangue).TypeHandle);
        }
    }
}
}
