/*
 * Compares the discount cards of partners in the trade cache with the cards held on the discount
 * server, and labels each card Green, Blue or Red. Execute fetches the server list once and
 * resolves each requested number to a partner contract. It then passes the server card, partner
 * and contract to GetComparisonResultRow, which walks a fixed chain of field checks and reports
 * only the first mismatch. The barcode check uses a prefix and suffix read from MCRInfo in the
 * constructor, so the values in effect at construction serve every later Execute.
 */
using System.Collections.Generic;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.Services;

namespace QuataVik.SME.Trade.UI.DataViewDataProvider
{
    public class BonusCardsComparisonDataProvider : DataProvider<BonusCardsComparisonDataProvider.DataRow, BonusCardsComparisonDataProvider.Param>
    {
        /// <summary>
        /// Wrapped around a contract's card number to form the barcode the server should hold:
        /// prefix A, card 1234 and suffix Z give A1234Z.
        /// </summary>
        private readonly string _prefix;
        private readonly string _suffix;

        public class DataRow : ExtendableRow, IMatchedUpdateKey
        {
            public string CardNumber { get; set; }
            public string CardHolder { get; set; }
            /// <summary>
            /// Green means every compared field agrees and Red that the server has no such card.
            /// Blue means some check failed for an existing card, and ComparisonDescription names
            /// that field.
            /// </summary>
            public CommonConst.b2bComparisonResult ComparisonResult { get; set; }
            public string ComparisonDescription { get; set; }

            /// <summary>
            /// Lets an existing row be found by card number; the key must be a string and is
            /// compared exactly.
            /// </summary>
            public bool Matched(object key) => ((string)key == CardNumber);
        }

        public class Param
        {
            /// <summary>
            /// One comma-separated string. Entries are not trimmed, so a space after a comma stays
            /// part of the next number and it will not match.
            /// </summary>
            public string CardNumbers { get; set; }
        }

        public override string Name => "BonusCardsComparison";

        public BonusCardsComparisonDataProvider() : base(null)
        {
            _prefix = MCRInfo.GetInstance().Prefix;
            _suffix = MCRInfo.GetInstance().Suffix;
        }

        public override Schema GetSchema()
        {
            return new Schema
            {
                Name = Name,
                Caption = Resources.CompareWithDiscountServer,
                Columns =
                [
                    new Column { Name = "CardNumber", Caption = Resources.DiscountCardCode, Source = "CardNumber", Type = SupportedType.String },
                    new Column { Name = "CardHolder", Caption = Resources.CardHolder, Source = "CardHolder", Type = SupportedType.String },
                    new Column { Name = "ComparisonDescription", Caption = SME.Common.Resources.Description, Source = "ComparisonDescription", Type = SupportedType.String },
                ]
            };
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
        {
            var result = new DataProviderResult<DataRow>
            {
                Rows = []
            };

            // The whole server list is fetched once per Execute and searched linearly for each
            // card. A card absent from the server leaves bonusCard null, which becomes a Red row.
            var bonusCardList = DiscountServerService.GetBonusCardsList("");
            var cardNumbers = param.CardNumbers.Split(',');
            for (var i = 0; i < cardNumbers.Length; i++)
            {
                var cardNumber = cardNumbers[i];
                var bonusCard = bonusCardList.Find(x => x.CardNumber == cardNumber);
                // Numbers with no partner contract in the cache produce no row, so the result can
                // be shorter than the input. The call also hands back the owning partner row.
                var contractRow = TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumber, out var partnerRow);
                if (contractRow != null)
                {
                    result.Rows.Add(GetComparisonResultRow(bonusCard, partnerRow, contractRow));
                }
            }

            return result;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure sets the result. A card with both a
        /// wrong percent and a wrong holder is reported only for the percent. CardNumber comes from
        /// the contract, not from the requested text.
        /// </summary>
        private DataRow GetComparisonResultRow(BonusCardsDataProvider.DataRow? bonusCardRow, PartnerCacheRow partnerCacheRow, PartnerCacheRow.ContractRow partnerContractRow)
        {
            var result = new DataRow
            {
                CardNumber = partnerContractRow.DiscountCard,
                CardHolder = partnerCacheRow.Caption,
            };
            if (bonusCardRow == null)
            {
                result.ComparisonResult = CommonConst.b2bComparisonResult.Red;
                result.ComparisonDescription = Resources.BonusCardNotFoundInDiscountServer;
            }
            else if (bonusCardRow.Barcode != _prefix + partnerContractRow.DiscountCard + _suffix)
            {
                result.ComparisonResult = CommonConst.b2bComparisonResult.Blue;
                result.ComparisonDescription = (string.Format(SME.Common.Resources.b2bProductComparisonNotEqual, SME.Common.Resources.BarCode));
            }
            else if (bonusCardRow.BonusPercent != partnerContractRow.Bonus)
            {
                result.ComparisonResult = CommonConst.b2bComparisonResult.Blue;
                result.ComparisonDescription = (string.Format(SME.Common.Resources.b2bProductComparisonNotEqual, SME.Common.Resources.Percent));
            }
            else if (bonusCardRow.CardHolder != partnerCacheRow.Caption)
            {
                result.ComparisonResult = CommonConst.b2bComparisonResult.Blue;
                result.ComparisonDescription = (string.Format(SME.Common.Resources.b2bProductComparisonNotEqual, Resources.CardHolder));
            }
            else if (bonusCardRow.Canceled != partnerContractRow.BonusCardCanceled)
            {
                result.ComparisonResult = CommonConst.b2bComparisonResult.Blue;
                result.ComparisonDescription = (string.Format(SME.Common.Resources.b2bProductComparisonNotEqual, Resources.BonusCardCanceled));
            }
            else if
                ((bonusCardRow.ValidPeriodStart != null && partnerContractRow.BonusCardValidPeriodStart == null ||
                    bonusCardRow.ValidPeriodStart == null && partnerContractRow.BonusCardValidPeriodStart != null ||
                    bonusCardRow.ValidPeriodStart != null && partnerContractRow.BonusCardValidPeriodStart != null &&
                    bonusCardRow.ValidPeriodStart.Value != partnerContractRow.BonusCardValidPeriodStart.Value))
            {
                // Reached when the start dates differ: one side set and the other empty, or both
                // set to different values. Two empty dates count as equal, and the end-date check
                // below follows the same rule.
                result.ComparisonResult = CommonConst.b2bComparisonResult.Blue;
                result.ComparisonDescription = (string.Format(SME.Common.Resources.b2bProductComparisonNotEqual, Resources.BonusCardValidationPeriod + " - " + SME.Common.Resources.BeginOfPeriodShort));
            }
            else if
                ((bonusCardRow.ValidPeriodEnd != null && partnerContractRow.BonusCardValidPeriodEnd == null ||
                    bonusCardRow.ValidPeriodEnd == null && partnerContractRow.BonusCardValidPeriodEnd != null ||
                    bonusCardRow.ValidPeriodEnd != null && partnerContractRow.BonusCardValidPeriodEnd != null &&
                    bonusCardRow.ValidPeriodEnd.Value != partnerContractRow.BonusCardValidPeriodEnd.Value))
            {
                result.ComparisonResult = CommonConst.b2bComparisonResult.Blue;
                result.ComparisonDescription = (string.Format(SME.Common.Resources.b2bProductComparisonNotEqual, Resources.BonusCardValidationPeriod + " - " + SME.Common.Resources.EndOfPeriodShort));
            }
            else
            {
                // Sex, phone, email and birth date are read from the full partner item. That item
                // is fetched by id only after every contract-level field has matched. If it is not
                // found, the card is marked Blue with Partner as the differing field.
                var partnerRow = TradeSettings.TradeCacheService.Partner.GetItemById(partnerCacheRow.Id, false);
                if (partnerRow != null)
                {
                    if (bonusCardRow.Gender != partnerRow.Sex)
                    {
                        result.ComparisonResult = CommonConst.b2bComparisonResult.Blue;
                        result.ComparisonDescription = (string.Format(SME.Common.Resources.b2bProductComparisonNotEqual, SME.Common.Resources.Sex));
                    }
                    else if (bonusCardRow.PhoneNumber != partnerRow.Phone)
                    {
                        result.ComparisonResult = CommonConst.b2bComparisonResult.Blue;
                        result.ComparisonDescription = (string.Format(SME.Common.Resources.b2bProductComparisonNotEqual, SME.Common.Resources.PhoneNumber));
                    }
                    else if (bonusCardRow.Email != partnerRow.Email)
                    {
                        result.ComparisonResult = CommonConst.b2bComparisonResult.Blue;
                        result.ComparisonDescription = (string.Format(SME.Common.Resources.b2bProductComparisonNotEqual, SME.Common.Resources.EMailShort));
                    }
                    else if
                        ((bonusCardRow.BirthDate != null && partnerRow.Birthday == null ||
                            bonusCardRow.BirthDate == null && partnerRow.Birthday != null ||
                            bonusCardRow.BirthDate != null && partnerRow.Birthday != null &&
                            bonusCardRow.BirthDate.Value != partnerRow.Birthday.Value))
                    {
                        // The birth date follows the same null rule as the validity dates.
                        result.ComparisonResult = CommonConst.b2bComparisonResult.Blue;
                        result.ComparisonDescription = (string.Format(SME.Common.Resources.b2bProductComparisonNotEqual, SME.Common.Resources.DateOfBirth));
                    }
                    else
                    {
                        // Reached only when every check above passed.
                        result.ComparisonResult = CommonConst.b2bComparisonResult.Green;
                        result.ComparisonDescription = (SME.Common.Resources.Matched);
                    }
                }
                else
                {
                    result.ComparisonResult = CommonConst.b2bComparisonResult.Blue;
                    result.ComparisonDescription = string.Format(SME.Common.Resources.b2bProductComparisonNotEqual, SME.Common.Resources.Partner);
                }
            }

            return result;
        }
    }
}
