/*
 * Defines a formula node holding one fixed time value. ClassConstruireFormule creates the node
 * through whichever metaclass it is called on, cleans the text with OterParentheseInutile and
 * parses it with StrToTime into FElement. Evaluation ignores the row argument and returns that
 * stored value for the current and the previous row. The node never reports null and adds nothing
 * to field lists. TmrTimeFactory is its metaclass, chained to the base formula metaclass.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using mrChamp;
using mrConstante;
using Elrevia.Vcl;
using Elrevia.Delphi;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace mrFormule {
    [Elrevia.Delphi.TUnitNameAttribute("mrFormule")]
    public partial class TmrTime : TmrFormule {
		/// <summary>
		/// Parsed time; set by ClassConstruireFormule or the Element property and returned for
		/// every row.
		/// </summary>
		protected internal Elrevia.Delphi.TDateTime FElement;
        /// <summary>
        /// The result type is ftmrTime whatever value FElement holds.
        /// </summary>
        internal override TChampType GetTypeRetour() {
            TChampType Result = TChampType.ftmrTime;
            return Result;
        }

        #region Delphi additions
        
        /// <summary>
        /// Class method in static form: Self is the metaclass the call went through, so
        /// CreateInstance may build a TmrTime subclass; if the result is not a TmrTime, the as cast
        /// leaves aTime null.
        /// </summary>
        [TMethod(4u)]
        public static TmrTime ClassConstruireFormule(TmrTime.TmrTimeFactory Self, Component aOwner, string aTexte) {
            var aTime = Self.CreateInstance(aOwner) as TmrTime;
            aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
            try {
                // Text that StrToTime rejects raises EConvertError, handled below.
                aTime.FElement = SysUtils.StrToTime(aTexte);
            } catch (EConvertError E) {
                // The conversion error is recorded as the current exception, then a plain
                // Exception with the formatted rs_ValeurPasTime message is thrown; that new
                // exception carries no inner exception.
                Elrevia.Delphi.Units.System.CurrentException = E;
                throw new System.Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ValeurPasTime, new object[] { aTexte }));
            };
            return aTime;
        }

        #endregion

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliant(false)]
        public class TmrTimeFactory : TmrFormule.FormuleMetaclass {
            public static new TmrTimeFactory sharedInstance;

            public TmrTimeFactory() {
                FInstanceTypeHandle = typeof(TmrTime).TypeHandle;
                // Parent link is the base formula metaclass's shared instance.
                FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
            }

            static TmrTimeFactory() {
                sharedInstance = new TmrTime.TmrTimeFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TmrTime).TypeHandle);
            }

            public override object CreateInstance(Component aOwner) {
                object Result = new TmrTime(aOwner);
                return Result;
            }

            public override object CreateInstance() {
                object Result = new TmrTime();
                return Result;
            }
        }

        /// <summary>
        /// Runs the formula unit's class constructor before TmrTime is first used.
        /// </summary>
        static TmrTime() {
            RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
        }

        /// <summary>
        /// Marks the formula kind as mrTime; the parameterless constructor below does not set
        /// FType.
        /// </summary>
        public TmrTime(Component aOwner) : base(aOwner) {
            FType = TmrTypeFormule.mrTime;
        }

        public TmrTime()                                          {}

        #region Public
        public override bool IsUtilisePreviousRecord() {
            bool Result =  false;
            return Result;
        }

        public override bool IsNull(TmrNoLigne aNoLigne)                     {   
           bool Result =  false;
           return Result;
        }
        /// <summary>
        /// The row number is not used: every row gets the same stored time.
        /// </summary>
        public override TDateTime ResultatDateTime                        (TmrNoLigne aNoLigne)                      {   
           TDateTime Result =  FElement;
           return Result;
        }

        /// <summary>
        /// The previous-row result is the same constant, consistent with IsUtilisePreviousRecord
        /// returning false.
        /// </summary>
        public override TDateTime ResultatPrecedentDateTime               (TmrNoLigne aNoLigne)                      {   
            TDateTime Result = FElement;
            return Result;
        }

        /// <summary>
        /// Both field-collecting methods leave the given list unchanged, since the node reads no
        /// fields.
        /// </summary>
        public override void RemplirChampSourceUtilise (TmrChampList aChampList, bool aIsPourTable) { }
        public override void RemplirToutChampUtilise   (TmrChampList aChampList, bool IsDescendDansChampBDD) {}

        #endregion
        #region Champ
        [System.ComponentModel.Browsable(true)]
        public TDateTime Element {
            get { TDateTime Result = FElement; return Result;}
            set { FElement = value; }
        }
        #endregion

    }
}
