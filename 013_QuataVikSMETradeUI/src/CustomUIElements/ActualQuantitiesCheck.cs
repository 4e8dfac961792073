/*
 * Defines the row model for an actual-quantities grid, nested in an outer class that has only an
 * empty constructor here. Each row holds an MTCode, a unit code, base, actual and variance
 * quantities and a variance state. These are change-notifying properties that the CommunityToolkit
 * source generator builds from the annotated fields. A static constructor registers one
 * name-to-validator map for the row type, and each validator writes its result into an ErrorInfo.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.Documents;
using DevExpress.XtraEditors.DXErrorProvider;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    public partial class ActualQuantitiesCheck
    {
        public ActualQuantitiesCheck()
		{
		}

        public partial class ActualQuantitiesCheckRow : DocumentGridRow
        {
			public bool UserAdd { get; set; } = true;

            /// <summary>
            /// The generator creates the public RowID and MTID properties from these fields, and
            /// MTID starts at -1 until it is assigned.
            /// </summary>
            [ObservableProperty]
            public int rowID;

            [ObservableProperty]
            public int mTID = -1;

            /// <summary>
            /// The string fields start as empty strings rather than null, so the empty-string
            /// validators see "" on a freshly added row.
            /// </summary>
            [ObservableProperty]
            [NotifyPropertyValidation]
            [NotifyForceValidation]
            private string mTCode = string.Empty;

            [ObservableProperty]
            [NotifyPropertyValidation]
            [NotifyForceValidation]
            private string unitCode = string.Empty;

            [ObservableProperty]
            [NotifyPropertyValidation]
            [NotifyForceValidation]
            private decimal baseQuantity;

            [ObservableProperty]
            [NotifyPropertyValidation]
            [NotifyForceValidation]
            private decimal actualQuantity;

            [ObservableProperty]
            [NotifyPropertyValidation]
            [NotifyForceValidation]
            private decimal varianceQuantity;

            [ObservableProperty]
            [NotifyPropertyValidation]
            [NotifyForceValidation]
            private string varianceState = string.Empty;

            public string MTName { get; set; }

            public string UnitBrief { get; set; }

            /// <summary>
            /// A static constructor runs once per type before first use, so every row shares one
            /// registration and no instance pays for it.
            /// </summary>
            static ActualQuantitiesCheckRow()
            {
                // Keys use nameof so they match the generated property names exactly, and each
                // lambda casts the base DocumentGridRow back to this row type.
                var dict = new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
                {
                    {nameof(MTCode), (row, info) => ValidateMTCode((ActualQuantitiesCheckRow) row, info)},
                    {nameof(UnitCode), (row, info) => ValidateUnitCode((ActualQuantitiesCheckRow) row, info)},
                    {nameof(ActualQuantity), (row, info) => ValidateQuantity((ActualQuantitiesCheckRow) row, info)},
                };

                RegisterPropertyValidators(typeof(ActualQuantitiesCheckRow), true, dict);
            }

            private static void ValidateMTCode(ActualQuantitiesCheckRow row, ErrorInfo info)
            {
                PropertyValidator.EmptyStringValidate(row.MTCode, info, Resources.Code);
            }

            private static void ValidateUnitCode(ActualQuantitiesCheckRow row, ErrorInfo info)
            {
                PropertyValidator.EmptyStringValidate(row.UnitCode, info, Resources.Unit);
            }

            private static void ValidateQuantity(ActualQuantitiesCheckRow row, ErrorInfo info)
            {
                // ActualQuantity is the only numeric field given a validator in the map.
                PropertyValidator.NonNegativeValidate(row.ActualQuantity, info, Resources.ActualQTY);
            }
        }
    }
}
