/*
 * Text helpers for a DevExpress PopupCalcEdit fed by an on-screen keypad.
 * ForwardSymbolFromPadToTextEditPanel inserts a key's text at the caret or over the selection. It
 * builds the new text with ConcatFieldNumericTextWithSymbolsLeftToRight, which joins two strings
 * and then cuts the characters after the first dot down to the given precision through the two
 * Remove helpers and GetLastAvailableIndexOfFieldAfterGivenSymbol. Comma group separators are
 * stripped from the display text before splicing in the middle, and the caret is then moved past
 * the inserted text.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public class UIHelper
    {
        /// <summary>
        /// Example: "12.3" and "45" with precision 2 join to "12.345"; the dot is at 2, so the cut
        /// index is 2 + 1 + 2 = 5 and the result is "12.34".
        /// </summary>
        public static string ConcatFieldNumericTextWithSymbolsLeftToRight(string sLeft, string sRight, int precisonLength)
        {
            int sLeftLength = sLeft.Length;
            int sRightLength = sRight.Length;
            int sFieldLength = sLeftLength + sRightLength;

            char[] charArray = new char[sFieldLength];

            for (int i = 0; i <= sFieldLength - 1; i++)
            {
                if (i < sLeftLength)
                {
                    charArray[i] = sLeft[i];
                }
                else
                {
                    charArray[i] = sRight[i - sLeftLength];
                }
            }

            return RemoveRedundantSymbolsAfterDotOfTextWithPrecision(new string(charArray), precisonLength);
        }

        /// <summary>
        /// Returns the index just past the allowed characters after the first occurrence of symbol,
        /// or -1 when symbol is absent. Example: "1.2345" with "." and 2 gives 1 + 1 + 2 = 4.
        /// </summary>
        public static int GetLastAvailableIndexOfFieldAfterGivenSymbol(string fieldText, string symbol, int lengthAfterSymbol)
        {
            int symbolIndex = fieldText.IndexOf(symbol);

            if (symbolIndex == -1)
            {
                return -1;
            }

            int symbolLastIndex = symbolIndex + symbol.Length;
            int lastAvailableIndexOfField = symbolLastIndex + lengthAfterSymbol;

            return lastAvailableIndexOfField;
        }

        public static String RemoveRedundantSymbolsOfTextAfterSymbol(string fieldText, string symbol, int lengthAfterSymbol)
        {
            int lastAvailableIndexOfField = GetLastAvailableIndexOfFieldAfterGivenSymbol(fieldText, symbol, lengthAfterSymbol);

            if (lastAvailableIndexOfField == -1)
            {
                return fieldText;
            }

            // The index can be past the end when fewer characters follow the symbol; the text is
            // then returned unchanged.
            if (lastAvailableIndexOfField < fieldText.Length)
            {
                return fieldText.Remove(lastAvailableIndexOfField);
            }

            return fieldText;
        }

        public static String RemoveRedundantSymbolsAfterDotOfTextWithPrecision(string fieldText, int lengthAfterSymbol)
        {
            return RemoveRedundantSymbolsOfTextAfterSymbol(fieldText, ".", lengthAfterSymbol);
        }

        public static String RemoveRedundantCommaSymbolsOfText(string fieldText)
        {
            return fieldText.Replace(",", "");
        }

        public static void ForwardSymbolFromPadToTextEditPanel(DevExpress.Xpf.Editors.PopupCalcEdit textEditControl, String value, Int16 precision)
        {
            int caretIndex = textEditControl.CaretIndex;
            int selectionLength = textEditControl.SelectionLength;
            string fieldText = textEditControl.Text;
            String displayText = textEditControl.DisplayText;

            int fieldTextLength = textEditControl.DisplayText.Length;

            if (selectionLength == 0)
            {
                // True when the caret sits right on the dot and the key is not a dot itself.
                bool dotSingnExists = (caretIndex == displayText.IndexOf(".") && value != ".");

                // Once the text fills the mask length, input left of the dot or at the dot is
                // refused. If there is no dot, IndexOf gives -1, neither test holds, and input
                // goes on.
                if (fieldTextLength >= textEditControl.Mask.Length && (caretIndex < displayText.IndexOf(".") || dotSingnExists))
                {
                    return;
                }


                // At the end or the start the raw Text is joined directly; in between, the
                // DisplayText is split at the caret and its commas are removed.
                if (caretIndex == fieldTextLength)
                {
                    textEditControl.Text = ConcatFieldNumericTextWithSymbolsLeftToRight(fieldText, value, precision);
                }
                else if (caretIndex == 0)
                {
                    textEditControl.Text = ConcatFieldNumericTextWithSymbolsLeftToRight(value, fieldText, precision);
                }
                else
                {
                    // Clamped so Substring cannot run past the display text.
                    if (caretIndex > fieldTextLength)
                    {
                        caretIndex = fieldTextLength;
                    }

                    string sLeft = displayText.Substring(0, caretIndex);
                    string sRigth = displayText.Substring(caretIndex);

                    sLeft = RemoveRedundantCommaSymbolsOfText(sLeft);
                    sRigth = RemoveRedundantCommaSymbolsOfText(sRigth);

                    // The precision cut runs twice: after inserting the key and again after
                    // appending the right part.
                    textEditControl.Text = ConcatFieldNumericTextWithSymbolsLeftToRight(ConcatFieldNumericTextWithSymbolsLeftToRight(sLeft, value, precision), sRigth, precision);
                }
            }
            else
            {
                // A selection is replaced only by a key no longer than the selection; a longer key
                // is ignored.
                if (selectionLength < value.Length)
                {
                    return;
                }

                textEditControl.SelectedText = value;

                if (selectionLength > 0)
                {
                    textEditControl.SelectionLength = 0;
                }
            }

            //если во второй позиции выводимого текста разделитель групп разрядов и длина строки увеличилась, перемещаемся к след. поз. курсора
            if (textEditControl.DisplayText[1] == ',' && textEditControl.DisplayText.Length > fieldTextLength)
            {
                ++caretIndex;
            }

            // caretIndex still holds the caret from before the insertion, possibly shifted by one
            // for a separator, so adding the key's length puts the caret after the inserted text.
            textEditControl.CaretIndex = caretIndex + value.Length;
        }


    }
}
