/*
 * Resolves the buyer for the sale document from a tax code, a partner code or a card string, and
 * loads that partner's contract into the window's partner fields and bonus panel. Each entry point
 * looks the partner up in the trade cache and passes the contract to FillPartnerCardInfo, which
 * either clears everything through ClearPartnerCard or hands off to FillBuyerFields for validity
 * checks, discount percent and bonus balance. The fields _contract, _partnerID, _partnerCode,
 * _isBonusCard and _priceListType are written here and read by the discount and total
 * recalculations that follow. A contract price type that differs from the current one goes through
 * PriceListTypeEditValueChanged, which asks for confirmation before repricing a non-empty sale. On
 * the normal path each entry point then recalculates totals with CalculateDocumentSumma.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client.Routes;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using QuataVik.SME.Trade.UI.SmartEnums;
using System;
using System.Linq;
using static QuataVik.SME.Trade.Common.CommonConst;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using MessageBoxResult = System.Windows.MessageBoxResult;
using DevExpress.Xpf.Grid;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class SaleWindow
{
    #region Partner

    /// <summary>
    /// Finds a buyer by tax code. If none is cached, it creates and stores a new customer partner
    /// with a generated code and shows that partner's default contract directly; otherwise it fills
    /// the form from the existing partner's default contract. Any exception, such as the
    /// ASException for a canceled or inactive card, goes to Settings.ErrorHandler, and the finally
    /// block clears the code input in every case.
    /// </summary>
    private void GetPartnerByTaxCode(string taxCode)
    {
        try
        {
            // A return based on a source document (_baseDocISN set) must not change its buyer, so
            // the request is refused before any field is touched.
            if (!_docIsSale && _baseDocISN != Guid.Empty)
            {
                throw new ASException(TradeResources.NotAllowChangeCardForReturn);
            }

            // Stored before any lookup, so it holds the entered tax code even if a later step
            // throws.
            _partnerTaxCode = taxCode;

            // проверка, есть ли партнер с данным ИНН в справочнике
            PartnerCacheRow partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetPartnersByTaxCode(taxCode)
                .FirstOrDefault();

            // Several partners may share a tax code, so only the first cached match is used; null
            // means none exists and a new partner is created.
            if (partnerCacheRow is null)
            {
                // если партнера с данным ИНН в справочнике нет, то открывается форма справочника партнеров с заполнением поля ИНН, и добавлением в справочник нового партнера
                if (Settings.IsOffline)
                {
                    // Creating a partner needs the directory service, so offline mode stops here
                    // with a message that names the new-buyer operation.
                    throw new ASException(string.Format(TradeResources.CurrentOperationIsNotAvailableInOfflineMode,
                        TradeResources.NewBuyer));
                }

                // добавление в справочник партнера
                // а также установка текущего партнера не открыв карточку партнера
                // также не будет работать условие с if (!Settings.IsOffline), т.к партнер уже будет добавлен в кэш справочников

                // так как ИНН не уникален, соответственно создадим нового партнера с сгенерированным кодом
                Partner partner = Settings.DirectoryService.Create<Partner>(DirectoryTypeSE.Partner.Value);
                // The code comes from the partner sequence of the parameters service, because the
                // tax code cannot serve as a unique key.
                partner.Code = Settings.ParametersService.NextPartner();
                partner.Name = TradeResources.BuyerAddedFromPOS;
                partner.FullCaption = TradeResources.BuyerAddedFromPOS;
                partner.TaxCode = taxCode;
                partner.Supplier = false;
                partner.Customer = true;
                // The access check is skipped only when the AllowToRegisterNewBuyer parameter is
                // on; otherwise the store uses the normal rights check.
                Settings.DirectoryService.Store(partner, new DirStoreRequest
                {
                    LogComment = TradeResources.BuyerAddedFromPOS,
                    WithoutAccessCheck = Settings.ParametersService.AllowToRegisterNewBuyer()
                });

                // Reads the stored partner back by its code. The out parameter replaces the null
                // partnerCacheRow, so the lines below take Id and PartCode from it. If no default
                // contract comes back, the form fields stay unchanged, but totals are still
                // recalculated.
                PartnerCacheRow.ContractRow partnerContractRow = TradeSettings.TradeCacheService.Partner.GetDefaultContract(
                    partner.Code, out partnerCacheRow);

                // заполнение полей на форме информацией о партнере
                if (partnerContractRow is not null)
                {
                    _contract = partnerContractRow.Contract;
                    _partnerID = partnerCacheRow.Id;
                    _partnerCode = partnerCacheRow.PartCode;
                    _isBonusCard = partnerContractRow.IsBonusCard;

                    // Both bounds of the validity period are inclusive and a null bound is open.
                    // Example: no start date and an end date equal to the sale date gives a valid
                    // card, while an end date one day earlier gives an invalid one.
                    DateOnly saleDate = StatusBar.TB_Time.Text.ToDateOnly();
                    _isPartBonusCardValid = (partnerContractRow.BonusCardValidPeriodStart is null ||
                                             partnerContractRow.BonusCardValidPeriodStart <= saleDate) &&
                                            (partnerContractRow.BonusCardValidPeriodEnd is null ||
                                             partnerContractRow.BonusCardValidPeriodEnd >= saleDate);

                    // With the discount server, a card that has no start date is also treated as
                    // invalid, so an open-ended period is rejected.
                    if (_connectTob2bquatavikDiscountServer)
                    {
                        // чтобы вывести ошибку о карте, если она не валидна при работе с сервером скидок
                        _isPartBonusCardValid = _isPartBonusCardValid &&
                                                partnerContractRow.BonusCardValidPeriodStart is not null;
                    }

                    // Canceled and invalid cards are rejected only for sales; a return keeps the
                    // contract.
                    bool bonusCardCanceled = partnerContractRow.BonusCardCanceled;
                    if (_docIsSale)
                    {
                        // ClearPartnerCard runs before the throw so the form does not keep the
                        // canceled card. The bonus-specific message is used only when bonuses are
                        // enabled and the contract is a bonus card.
                        if (bonusCardCanceled)
                        {
                            // если карта отменена, то не заполняем и выводим сообщение (только для реализации)
                            ClearPartnerCard();
                            if (Settings.ParametersService.UseBonus() && _isBonusCard)
                            {
                                throw new ASException(TradeResources.BonusCardIsCanceled);
                            }

                            throw new ASException(TradeResources.CardIsCanceled);
                        }

                        if (!_isPartBonusCardValid)
                        {
                            // если карта не активна, то не заполняем информацию о ней и выводим сообщение (только для реализации)
                            ClearPartnerCard();
                            // Messages are checked in order of precedence: the discount-server
                            // bonus message first, then the general bonus message, then the plain
                            // card message.
                            if (Settings.ParametersService.UseBonus() && _isBonusCard && _connectTob2bquatavikDiscountServer)
                            {
                                throw new ASException(TradeResources.BonusCardIsNotValidForBSUser);
                            }

                            if (Settings.ParametersService.UseBonus() && _isBonusCard)
                            {
                                throw new ASException(TradeResources.BonusCardIsNotValid);
                            }

                            throw new ASException(TradeResources.CardIsNotValid);
                        }
                    }

                    // The panel is filled directly with the tax code and zero amounts instead of
                    // going through FillBuyerFields, so no bonus balance is requested for the new
                    // partner.
                    BonusInfo.TB_CardNumber.Text = $"{CommonResources.OptionsTaxCode} - {taxCode}";
                    BonusInfo.TB_CardHolderName.Text = $"{partner.Name} ({TradeResources.DefaultContract})";
                    BonusInfo.TB_DiscountPercent.Text = decimal.Zero.CurrencyFormat(6, 2);
                    BonusInfo.TB_Bonus.Text = decimal.Zero.CurrencyFormat(16, 2);
                    BonusInfo.TB_AccumulatedBonus.Text = decimal.Zero.CurrencyFormat(16, 2);
                    BonusInfo.TB_AddedBonus.Text = decimal.Zero.CurrencyFormat(16, 2);

                    // A non-empty tax code switches the touch-mode card button to its clear
                    // caption.
                    ModifyPartnerCardButtonText(taxCode);
                }

                // code 022 23/05/2024 run-393023 если настройки авторасчета скидок включены, то производим этот авторасчет
                // и пересчет сумм
                if (_docIsSale && Settings.ParametersService.DiscountUse() && Settings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
                {
                    // Automatic discount runs only for an online sale with discounts enabled and
                    // the always-auto setting on.
                    AutoCalculateDiscount();
                }
            }
            else
            {
                // если партнер с данным ИНН нашелся, то:
                // ищем договор по умолчанию
                PartnerCacheRow.ContractRow row =
                    TradeSettings.TradeCacheService.Partner.GetDefaultContract(partnerCacheRow);

                // заполняем поля информацией о партнере
                if (row != null)
                {
                    // A contract without a discount card shows the tax code as the card number,
                    // with the tax-code label because byTaxCode is true.
                    if (string.IsNullOrWhiteSpace(row.DiscountCard))
                    {
                        // если у договора не заполнена карта - заполняем карту ИНН
                        FillPartnerCardInfo(taxCode, partnerCacheRow, row, true);
                    }
                    else
                    {
                        // если у договора заполнена карта - заполняем по карте договора
                        FillPartnerCardInfo(row.DiscountCard, partnerCacheRow, row);
                    }

                    // устанавливаем тип цены
                    if (_docIsSale)
                    {
                        if (!string.IsNullOrWhiteSpace(row.PriceType))
                        {
                            // Repricing runs only when the contract's price type differs from the
                            // current one, which avoids the confirmation prompt when nothing would
                            // change.
                            if (_priceListType != row.PriceType)
                            {
                                PriceListTypeEditValueChanged(row.PriceType);
                            }
                        }
                    }
                }
            }

            // Reached from both branches only when nothing threw; it refreshes totals and the
            // customer pole display.
            CalculateDocumentSumma();
            SetBuyerInfoToPoleDisplay();
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
        finally
        {
            // The entry field and its shadow _realText are cleared even after a failure, so the
            // next input starts empty.
            CodeTextEdit.Text = "";
            _realText = "";
        }
    }

    /// <summary>
    /// Finds a buyer by partner code. An unknown code leaves the form as it was, except that
    /// _partnerCode is overwritten first, and still recalculates totals. Errors go to
    /// Settings.ErrorHandler, and the code input is cleared in the finally block.
    /// </summary>
    private void GetBuyerByCode(string code)
    {
        try
        {
            _partnerCode = code;

            // проверка, есть ли партнер с данным id в справочнике
            PartnerCacheRow partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(code, false);
            if (partnerCacheRow != null)
            {
                // если нашли записи в справочнике, то:
                // ищем договор по умолчанию
                PartnerCacheRow.ContractRow row =
                    TradeSettings.TradeCacheService.Partner.GetDefaultContract(partnerCacheRow);

                // заполняем поля информацией о партнере
                if (row != null)
                {
                    if (string.IsNullOrWhiteSpace(row.DiscountCard))
                    {
                        // если у договора не заполнена карта - заполняем только код партнера
                        FillPartnerCardInfo(code, partnerCacheRow, row);
                        BonusInfo.TB_CardNumber.Text = "";
                    }
                    else
                    {
                        // если у договора заполнена карта - заполняем по ней
                        FillPartnerCardInfo(row.DiscountCard, partnerCacheRow, row);
                    }

                    // устанавливаем тип цены и пересчитываем скидки
                    if (_docIsSale)
                    {
                        // Exactly one step runs. Online with the discount extension, the extension
                        // recalculates. Otherwise a differing price type triggers repricing.
                        // Otherwise the CO discount is calculated, but only when no automatic
                        // calculation (always-auto, or auto while offline) would handle it.
                        if (Settings.ParametersService.DiscountUse())
                        {
                            var useDiscountExtension =
                                Settings.ParametersService.DiscountExtensionUse() && !Settings.IsOffline;
                            if (useDiscountExtension)
                            {
                                CalculateDiscountUsingExtension();
                            }
                            else if (!string.IsNullOrWhiteSpace(row.PriceType) && _priceListType != row.PriceType)
                            {
                                PriceListTypeEditValueChanged(row.PriceType);
                            }
                            else if (!(Settings.ParametersService.AlwaysCalcDiscountAuto() ||
                                       (Settings.IsOffline && Settings.ParametersService.CalcDiscountAuto())))
                            {
                                CalculateDiscount(JSDiscType.JSDT_CO);
                            }
                        }
                        else
                        {
                            // With discounts off, only the contract's price type is applied.
                            if (!string.IsNullOrWhiteSpace(row.PriceType))
                            {
                                if (_priceListType != row.PriceType)
                                {
                                    PriceListTypeEditValueChanged(row.PriceType);
                                }
                            }
                        }
                    }
                }
            }

            // Runs whether or not the partner was found.
            CalculateDocumentSumma();
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
        finally
        {
            CodeTextEdit.Text = "";
            _realText = "";
        }
    }

    /// <summary>
    /// Handles a card string. It strips the configured prefix and suffix, handles the clean-button
    /// case, tries the number as a sales consultant card, then loads the contract linked to the
    /// number. Unlike the other entry points, it has no finally block that clears the code input.
    /// </summary>
    private void ReadMagneticCard(string cardData,
        bool byMagneticCardPrefixSuffix = true, bool byCleanButtonClick = false)
    {
        try
        {
            var cardNumberWithoutExtraNames = "";

            cardNumberWithoutExtraNames =
                GetCardNumberWithoutPrefixSuffix(cardData, byMagneticCardPrefixSuffix);

            // The clean-button path returns before any lookup, and it clears the form only when a
            // partner is set, so a click with no buyer does nothing.
            if (byCleanButtonClick)
            {
                // это если юзер жмет кнопку очистки карты в документе
                if (!string.IsNullOrWhiteSpace(_partnerCode))
                {
                    CodeTextEdit.Text = "";
                    _realText = "";
                    CodeTextEdit.Focus();
                    ClearPartnerCard();
                }

                return;
            }

            // Nothing is left after stripping the prefix and suffix, so there is no card to
            // process.
            if (string.IsNullOrWhiteSpace(cardNumberWithoutExtraNames))
            {
                return;
            }

            // When ReadSaleConsultantMagneticCard returns false, the add-buyer window is opened
            // for the number. Either way, the contract lookup below still runs.
            if (!ReadSaleConsultantMagneticCard(cardNumberWithoutExtraNames))
            {
                AddNewBuyerWindow(cardNumberWithoutExtraNames);
            }

            //Код 011 11/05/2024 run-391443 если используется механика скидок, 
            //то произозводим перерасчет сумм без показа предварительного окна с 
            //предлагаемыми механиками
            PartnerCacheRow.ContractRow partnerContractRow =
                TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumberWithoutExtraNames,
                    out var partnerCacheRow);

            // If no contract is linked to the number, partnerContractRow is null and
            // FillPartnerCardInfo does nothing, leaving the previous buyer in place. The
            // ?.PriceType checks below cover the same null case.
            FillPartnerCardInfo(cardNumberWithoutExtraNames, partnerCacheRow, partnerContractRow);

            if (_docIsSale)
            {
                if (Settings.ParametersService.DiscountUse())
                {
                    var useDiscountExtension =
                        Settings.ParametersService.DiscountExtensionUse() && !Settings.IsOffline;
                    if (useDiscountExtension)
                    {
                        CalculateDiscountUsingExtension();
                    }
                    else if (!string.IsNullOrWhiteSpace(partnerContractRow?.PriceType) &&
                             _priceListType != partnerContractRow.PriceType)
                    {
                        PriceListTypeEditValueChanged(partnerContractRow.PriceType);
                    }
                    else if (!(Settings.ParametersService.AlwaysCalcDiscountAuto() ||
                               (Settings.IsOffline && Settings.ParametersService.CalcDiscountAuto())))
                    {
                        CalculateDiscount(JSDiscType.JSDT_CO);
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(partnerContractRow?.PriceType))
                    {
                        if (_priceListType != partnerContractRow.PriceType)
                        {
                            PriceListTypeEditValueChanged(partnerContractRow.PriceType);
                        }
                    }
                }
            }

            CalculateDocumentSumma();

            // This entry point is the one that refreshes the accumulated bonus text after the
            // totals.
            UpdateAccumulatedBonusText();
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    /// <summary>
    /// Заполнение полей карты в форме
    /// </summary>
    private void FillBuyerFields(string cardNumber, PartnerCacheRow partnerCacheRow,
        PartnerCacheRow.ContractRow partnerContract, bool byTaxCode = false)
    {
        // Copies the partner and contract into the shared fields, rejects canceled or
        // out-of-period cards during a sale, picks the bonus rate, and fills the discount percent,
        // card label, holder name and bonus balance. Both rows must be non-null. Thrown
        // ASExceptions are caught by FillPartnerCardInfo, not by the entry point. The button
        // receives the contract code here, which only needs to be non-empty to show the clear
        // caption.
        ModifyPartnerCardButtonText(partnerContract.Contract);

        // заполнение полей эл-та формы информацией о партнере
        _contract = partnerContract.Contract;
        _partnerID = partnerCacheRow.Id;
        _partnerCode = partnerCacheRow.PartCode;
        _isBonusCard = partnerContract.IsBonusCard;

        // Uses the same inclusive, null-open period rule as for a new partner; the status bar time
        // is the sale date.
        DateOnly saleDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly();
        _isPartBonusCardValid = (partnerContract.BonusCardValidPeriodStart is null ||
                                 partnerContract.BonusCardValidPeriodStart <= saleDate) &&
                                (partnerContract.BonusCardValidPeriodEnd is null ||
                                 partnerContract.BonusCardValidPeriodEnd >= saleDate);

        if (_connectTob2bquatavikDiscountServer)
        {
            // чтобы вывести ошибку о карте, если она не валидна при работе с сервером скидок
            _isPartBonusCardValid = _isPartBonusCardValid && partnerContract.BonusCardValidPeriodStart is not null;
        }

        var bonusCardCaneled = partnerContract.BonusCardCanceled;

        if (_docIsSale)
        {
            if (bonusCardCaneled)
            {
                // если карта отменена, то не заполняем и выводим сообщение (только для реализации)
                ClearPartnerCard();
                if (Settings.ParametersService.UseBonus() && _isBonusCard)
                {
                    throw new ASException(TradeResources.BonusCardIsCanceled);
                }

                throw new ASException(TradeResources.CardIsCanceled);
            }

            if (!_isPartBonusCardValid)
            {
                // если карта не активна, то не заполняем информацию о ней и выводим сообщение (только для реализации)
                ClearPartnerCard();
                if (Settings.ParametersService.UseBonus() && _isBonusCard && _connectTob2bquatavikDiscountServer)
                {
                    throw new ASException(TradeResources.BonusCardIsNotValidForBSUser);
                }

                if (Settings.ParametersService.UseBonus() && _isBonusCard)
                {
                    throw new ASException(TradeResources.BonusCardIsNotValid);
                }

                throw new ASException(TradeResources.CardIsNotValid);
            }
        }

        // The BonusType parameter chooses the contract column: the percent type reads Bonus, and
        // any other value reads Point.
        if (Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent.Value)
        {
            _partContractBonusPercentOrPoint = partnerContract.Bonus;
        }
        else
        {
            _partContractBonusPercentOrPoint = partnerContract.Point;
        }

        // заполнение % скидки
        if (Settings.ParametersService.DiscountUse())
        {
            // code 022 23/05/2024 run-393023 если настройки авторасчета скидок включены, то производим этот авторасчет
            // и пересчет сумм
            if (_docIsSale && Settings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
            {
                AutoCalculateDiscount();
                CalculateDocumentSumma();
            }

            BonusInfo.TB_DiscountPercent.Text = partnerContract.Percent.CurrencyFormat(6, 2);
        }

        // byTaxCode adds the tax-code label in front of the number so the cashier can tell a tax
        // code from a card number.
        if (byTaxCode)
        {
            BonusInfo.TB_CardNumber.Text = $"{CommonResources.OptionsTaxCode} - {cardNumber}";
        }
        else
        {
            BonusInfo.TB_CardNumber.Text = cardNumber;
        }

        BonusInfo.TB_CardHolderName.Text = $@"{partnerCacheRow.Caption} ({partnerContract.Caption})";

        // заполнение бонуса
        if (Settings.IsOffline)
        {
            _currentBonusRemain = 0;
        }
        else if (Settings.ParametersService.UseBonus() && _isBonusCard && !string.IsNullOrWhiteSpace(_contract))
        {
            if (_connectTob2bquatavikDiscountServer)
            {
                _currentBonusRemain = DiscountServerService.GetCardBalance(cardNumber);
            }
            else
            {
                SummCurrSummNccPair summ = TradeSettings.CreateTradeClient().CommonServices
                    .GetAccRem(AccountingsTypes.Bonus, _contract, _partnerID, _currCode,
                        Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly());
                _currentBonusRemain = summ.SummNcc;
            }
        }
        else
        {
            _currentBonusRemain = 0;
        }

        BonusInfo.TB_Bonus.Text = _currentBonusRemain.CurrencyFormat(16, 2);

        SetBuyerInfoToPoleDisplay();
    }

    /// <summary>
    /// Заполняет поля формы партнером и его договором по умолчанию сведениями, либо очищает их, если карта не передана
    /// </summary>
    /// <param name="cardNumber"></param>
    /// <param name="partnerCacheRow"></param>
    /// <param name="partnerContract"></param>
    /// <param name="byTaxCode"></param>
    private void FillPartnerCardInfo(string cardNumber, PartnerCacheRow partnerCacheRow,
        PartnerCacheRow.ContractRow partnerContract, bool byTaxCode = false)
    {
        try
        {
            // An empty card number clears the form, and a present contract fills it. A card number
            // with a null contract changes nothing. Exceptions from FillBuyerFields are reported
            // here and do not reach the caller, so the caller goes on to the price type and totals
            // after a canceled card.
            if (string.IsNullOrWhiteSpace(cardNumber))
            {
                ClearPartnerCard();
            }
            else if (partnerContract is not null)
            {
                FillBuyerFields(cardNumber, partnerCacheRow, partnerContract, byTaxCode);
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    /// <summary>
    /// Очищает поля информации о партнере
    /// </summary>
    private void ClearPartnerCard()
    {
        // Resets the panel, the card button, the partner fields and the price type. It then either
        // recalculates discounts automatically or clears partner-related sums.
        BonusInfo.TB_CardNumber.Text = "";
        BonusInfo.TB_CardHolderName.Text = "";
        BonusInfo.TB_DiscountPercent.Text = decimal.Zero.CurrencyFormat(6, 2);
        BonusInfo.TB_Bonus.Text = decimal.Zero.CurrencyFormat(16, 2);
        BonusInfo.TB_AccumulatedBonus.Text = decimal.Zero.CurrencyFormat(16, 2);
        BonusInfo.TB_AddedBonus.Text = decimal.Zero.CurrencyFormat(16, 2);

        // The caption follows the entry field, so if the field still holds text, the button keeps
        // its clear caption.
        ModifyPartnerCardButtonText(CodeTextEdit.Text);

        _contract = "";
        _partnerID = -1;
        _partnerCode = "";
        _isBonusCard = false;
        _partContractBonusPercentOrPoint = 0;

        // The price type goes back to the default check price type. Its rounding is empty when the
        // type is not in the cache.
        _priceListType = Settings.ParametersService.DefaultMTCheckPriceType();
        _priceListTypeRoundDgr = TradeSettings.TradeCacheService.PriceType.GetItem(_priceListType)?.Round ?? "";

        // The automatic path refreshes the grid before recalculating totals; the other path only
        // drops the sums tied to the partner.
        if (_docIsSale && Settings.ParametersService.DiscountUse() && Settings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
        {
            AutoCalculateDiscount();
            GridControl.RefreshData();
            CalculateDocumentSumma();
        }
        else
        {
            ClearPartnerRelatedSumms();
        }

        SetBuyerInfoToPoleDisplay();
    }

    /// <summary>
    /// Метод, который изменяет текст кнопки Карта на кнопке на варианте с расширенным меню
    /// </summary>
    private void ModifyPartnerCardButtonText(string cardNum)
    {
        // Only the two touch-screen modes are changed; other modes are left alone. Non-empty input
        // shows the clear caption in a theme-dependent color, and empty input restores the buyer
        // and card captions in the Cash button's foreground.
        if (!string.IsNullOrWhiteSpace(cardNum))
        {
            if (TouchMode == POSScreenModesSE.TouchScreen.Value)
            {
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption.Text = CommonResources.ClearWord;
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption.Foreground =
                    (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom(
                        Settings.IsDarkTheme ? "#fb7376" : "#dd0326");
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption1.Text = TradeResources.TheCard;
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption1.Foreground =
                    _saleTouchModeButtonsPadUserControl.ButtonCardCaption.Foreground;
            }
            else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
            {
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption.Text = CommonResources.ClearWord;
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption.Foreground =
                    (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom(
                        Settings.IsDarkTheme ? "#fb7376" : "#dd0326");
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption1.Text = TradeResources.TheCard;
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption1.Foreground =
                    _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption.Foreground;
            }
        }
        else
        {
            if (TouchMode == POSScreenModesSE.TouchScreen.Value)
            {
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption.Text = TradeResources.Buyers;
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption.Foreground =
                    _saleTouchModeButtonsPadUserControl.ButtonCash.Foreground;
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption1.Text = TradeResources.Card;
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption1.Foreground =
                    _saleTouchModeButtonsPadUserControl.ButtonCash.Foreground;
            }
            else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
            {
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption.Text = TradeResources.Buyers;
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption.Foreground =
                    _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCash.Foreground;
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption1.Text = TradeResources.Card;
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCardCaption1.Foreground =
                    _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonCash.Foreground;
            }
        }
    }

    /// <summary>
    /// theSamePriceType means the change is accepted. A sale with a non-zero total asks Yes/No with
    /// No as the default, and No leaves everything unchanged. When accepted, the method sets the
    /// type and rounding, reprices rows at the sale date with the consumer VAT, checks the VAT
    /// type, and recalculates discounts for non-retail documents.
    /// </summary>
    private void PriceListTypeEditValueChanged(string priceListType)
    {
        bool theSamePriceType = false;
        // Example: an empty sale with a total of 0 applies the new type without a prompt.
        if (_saleTotalAmmount != 0)
        {
            var result =
                MessageBox.Show(TradeResources.ValidateChangePrices, TradeResources.ProgramName,
                    MessageBoxButton.YesNo, MessageBoxImage.Question,
                    MessageBoxResult.No);
            if (result == MessageBoxResult.Yes)
            {
                theSamePriceType = true;
            }
        }
        else
        {
            theSamePriceType = true;
        }

        if (theSamePriceType)
        {
            _priceListType = priceListType;
            _priceListTypeRoundDgr = TradeSettings.TradeCacheService.PriceType.GetItem(_priceListType)?.Round ?? "";

            PriceHelper.GetPriceListRowVATType(_priceListType, out var retailVAT, out var consVAT);

            UpdateSaleRowPrices(StatusBar.TB_Time.Text.ToDateOnly(), consVAT,
                _priceListTypeRoundDgr);

            // VATTypeValidate runs only when the price type's retail VAT differs from the one
            // mapped from the current _vatType.
            if (retailVAT != Methods.VATAndRetailVATMapping(_vatType, true))
            {
                VATTypeValidate(retailVAT);
            }

            if (!_isRetail)
            {
                // Discounts are recalculated here only when no separate discount price list type
                // is set.
                if (string.IsNullOrWhiteSpace(_discountPriceListType))
                {
                    CalculateDiscountsAndTotals();
                    // The CO discount runs only when neither automatic setting is on and the panel
                    // shows a non-zero percent; a zero percent, as left by ClearPartnerCard, skips
                    // it.
                    if (!(Settings.ParametersService.AlwaysCalcDiscountAuto() ||
                          Settings.ParametersService.CalcDiscountAuto()) &&
                        Convert.ToDecimal(BonusInfo.TB_DiscountPercent.Text) !=
                        decimal.Zero)
                    {
                        CalculateDiscount(JSDiscType.JSDT_CO);
                    }
                }
            }
        }
    }

    #endregion
}
