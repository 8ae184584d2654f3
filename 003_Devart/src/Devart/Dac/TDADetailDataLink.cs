/*
 * Forwards events from a data link to a detail TMemDataSet held in FDataSet, while the link's own
 * DataSet is the master. Activation and master record changes end in FDataSet.MasterRecordChanged,
 * and master browse-mode checks end in FDataSet.CheckBrowseMode, each only while the detail is
 * active. A nested factory keeps a static Prototype that builds links for a given detail dataset.
 */
using Elrevia.Delphi;
using Devart.Dac.Units;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;

namespace Devart.Dac {

    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Ansi)]
    public struct TCalcFieldDescMapping
    {
        public TField Field;
        public TFieldDesc FieldDesc;
    }

    [TUnitNameAttribute("Devart.Dac.MemDS")]
    public partial class TDADetailDataLink : TDetailDataLink
    {
        protected internal TMemDataSet FDataSet;
        protected internal override void ActiveChanged()
        {
            // The csDestroying test stops a detail that is being torn down from reacting to
            // activation.
            if ( FDataSet.Active && ((TComponentHelper.get_ComponentState(FDataSet) & TComponentState.csDestroying) == 0) && Active )
            {
                FDataSet.MasterRecordChanged();
            }

        }

        protected internal override void RecordChanged(TField Field)
        {
            // A null Field means the whole master record changed; otherwise only fields that
            // belong to the master dataset count.
            if ( (Field == null) || (DataSet.Fields.IndexOf(Field) >= 0) )
            {
                if (FDataSet.Active)
                {
                    if (Field != null)
                    {
                        // MasterState is read from FDataSet, the detail; states from dsEdit up to
                        // but not including dsSetKey mean the detail holds pending edits, so a
                        // single field change does not refresh it.
                        TDataSetState MasterState = FDataSet.State;
                        if ( (MasterState >= TDataSetState.dsEdit) && (MasterState < TDataSetState.dsSetKey) )
                        {
                            return ;
                        }

                        // While the master inserts, field changes refresh the detail only when
                        // MemDS.RefreshParamsOnInsert is set.
                        if ( (DataSet.State == TDataSetState.dsInsert) && !MemDS.RefreshParamsOnInsert )
                        {
                            return ;
                        }

                    }

                    FDataSet.MasterRecordChanged();
                }

            }

        }

        protected internal override void CheckBrowseMode()
        {
            if (FDataSet.Active)
            {
                if (DataSet.State == TDataSetState.dsInsert)
                {
                    TDataSetState DetailState = FDataSet.State;
                    // A detail in an edit state is left as it is while the master inserts, instead
                    // of being forced back to browse mode.
                    if ( (DetailState >= TDataSetState.dsEdit) && (DetailState < TDataSetState.dsSetKey) )
                    {
                        return ;
                    }
                }

                FDataSet.CheckBrowseMode();
            }

        }

        protected internal override TDataSet GetDetailDataSet()
        {
            return FDataSet;
        }

        /// <summary>
        /// The passed dataset becomes the detail that GetDetailDataSet returns.
        /// </summary>
        public TDADetailDataLink(TMemDataSet DataSet)
        {
            FDataSet = DataSet;
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class DetailDataLinkFactory : TDetailDataLink.DetailDataLinkClassBase
        {
            public static DetailDataLinkFactory Prototype;
            public DetailDataLinkFactory() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TDADetailDataLink).TypeHandle;
                FClassParent = TDetailDataLink.DetailDataLinkClassBase.Prototype;
            }

            static DetailDataLinkFactory()
            {
                Prototype = (new TDADetailDataLink.DetailDataLinkFactory());
            }

            public virtual System.Object CreateInstance(TMemDataSet DataSet)
            {
                return new TDADetailDataLink(DataSet);
            }
        }
    }
}
