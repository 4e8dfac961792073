/*
 * Base for terminal file formats: subclasses turn TerminalRow lists into file text and read files
 * back, and the base checks scanned rows against the goods cache. Serialize stores the price type,
 * date and alternative-unit flag in protected fields, then joins a header, body and footer from
 * overridable hooks called after those fields are set. In the base, every hook returns empty text,
 * Deserialize returns null and both Implemented flags are false. Validate checks one row in a
 * fixed order and throws TerminalHandlerException with the row's line number on the first failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;
using Resources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Devices.Terminal
{
    /// <summary>
    /// Instruction for serialization, deserialization and validation information from and to files (.dat and other) 
    /// </summary>
    public abstract class TerminalHandler
    {
        #region Fields (protected)

        /// <summary>
        /// Created fresh by each Serialize call, so it holds only the current output.
        /// </summary>
        protected StringBuilder _serializationBuilder;
        /// <summary>
        /// _priceType, _date and _alternativeUnit are set only by Serialize before it calls the
        /// hooks; between calls they keep the last values.
        /// </summary>
        protected string _priceType;
        protected DateTime _date;
        protected bool _alternativeUnit;

        #endregion

        #region Properties

        public abstract string Brand { get; }

        /// <summary>
        /// Defaults to false, matching the base hooks, which produce no text.
        /// </summary>
        public virtual bool SerializationImplemented => false;

        public virtual bool DeserializationImplemented => false;

        /// <summary>
        /// Both default to .dat files; FilesFilter uses the description|pattern form of file dialog
        /// filters.
        /// </summary>
        public virtual string FileExtension => ".dat";
        public virtual string FilesFilter => "Data File (.dat)|*.dat";

        #endregion

        #region Methods (Public)

        public void Initialize()
        {
        }

        /// <summary>
        /// Header, body and footer are appended only when not blank, so a whitespace-only part is
        /// dropped and no separator is added between parts.
        /// </summary>
        public string Serialize(List<TerminalRow> source, string priceType, DateTime date, bool alternativeUnit)
        {
            _priceType = priceType;
            _date = date;
            _alternativeUnit = alternativeUnit;
            _serializationBuilder = new StringBuilder();
            var header = SerializeHeader();
            if (!string.IsNullOrWhiteSpace(header))
            {
                _serializationBuilder.Append(header);
            }

            var body = SerializeBody(source);
            if (!string.IsNullOrWhiteSpace(body))
            {
                _serializationBuilder.Append(body);
            }

            var footer = SerializeFooter();
            if (!string.IsNullOrWhiteSpace(footer))
            {
                _serializationBuilder.Append(footer);
            }

            return _serializationBuilder.ToString();
        }

        protected virtual string SerializeHeader()
        {
            return string.Empty;
        }

        protected virtual string SerializeFooter()
        {
            return string.Empty;
        }

        protected virtual string SerializeBody(List<TerminalRow> source)
        {
            var builder = new StringBuilder();
            string row;
            // Rows whose Serialize result is blank are skipped, so the body can have fewer lines
            // than source has rows.
            foreach (var t in source)
            {
                row = Serialize(t);
                if (!string.IsNullOrWhiteSpace(row))
                {
                    builder.AppendLine(row);
                }
            }

            // AppendLine adds Environment.NewLine after every row, and cutting 2 characters
            // removes the last one where that is CR LF: rows A and B give A, CR LF, B with no
            // trailing break. An empty source gives an empty string.
            if (builder.Length > 2)
            {
                builder.Length -= 2; // remove last new line
            }

            return builder.ToString();
        }

        protected virtual string Serialize(TerminalRow sourceRow)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns null, not an empty sequence, unless overridden.
        /// </summary>
        public virtual IEnumerable<TerminalRow> Deserialize(string fileName)
        {
            return null;
        }

        /// <summary>
        /// The first failing check throws, so both out values are only usable after a normal
        /// return.
        /// </summary>
        public void Validate(bool allowZeroQuantity, TerminalRow row, out MaterialCacheRow goodsRow,
            out MaterialCacheRow.BarCodeRow goodBarCodeRow)
        {
            if (row == null)
            {
                // A null row has no line number, so -1 is reported.
                throw new TerminalHandlerException(-1, Resources.ErrWrongLineFormat);
            }

            // Barcodes longer than 20 characters are refused before the cache lookup; exactly 20
            // passes.
            if (row.BarCode.Length > 20)
            {
                throw new TerminalHandlerException(row.LineNumber, string.Format(Resources.ErrBarCodeLen, (short)20, row.BarCode));
            }

            goodsRow = TradeSettings.TradeCacheService.Material.GetItemByBarCode(row.BarCode, false);
            if (goodsRow == null)
            {
                throw new TerminalHandlerException(row.LineNumber, string.Format(Resources.BarCodeNotExist, row.BarCode));
            }

            // Exact match in the item's barcode list; it can be null if none of the entries equals
            // row.BarCode.
            goodBarCodeRow = goodsRow.BarCodes.Find(p => p.BarCode == row.BarCode);

            // Service items are refused even though their barcode exists.
            if (goodsRow.Type == ItemTypesSE.Services.Value)
            {
                throw new TerminalHandlerException(row.LineNumber,
                    string.Format(Resources.ErrorServiceBarCode, row.BarCode));
            }

            if (!row.Quantity.HasValue)
            {
                throw new TerminalHandlerException(row.LineNumber, Resources.ErrWrongLineFormat);
            }

            // With allowZeroQuantity, a quantity of 0 passes and only negatives fail; without it,
            // 0 also fails, with a different message.
            if (allowZeroQuantity)
            {
                if (row.Quantity.Value < 0)
                {
                    throw new TerminalHandlerException(row.LineNumber, Resources.ErrNegativeQuantity);
                }
            }
            else
            {
                if (row.Quantity.Value <= 0)
                {
                    throw new TerminalHandlerException(row.LineNumber, Resources.ErrNegOrZeroQuantity);
                }
            }
        }

        #endregion
    }
}
