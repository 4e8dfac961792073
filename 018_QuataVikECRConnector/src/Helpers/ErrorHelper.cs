/*
 * Turns a numeric error code from the ECR into a readable message in Armenian or English, writes
 * it to the log file and returns it. GetErrorMessage picks a prefix by language, selects the
 * message text through one switch over the known codes, and falls back to an unknown-error text
 * for any other code. It then appends a line with the code to the log before returning prefix plus
 * text. Each call writes to the log, so callers touch the file every time they format an error.
 */
using System;
using System.Net.Http;
using System.Text;
using ErrMessageLanguage = QuataVik.ECRConnector.Utilities.ErrMessageLanguage;

namespace QuataVik.ECRConnector.Helpers
{
    /// <summary>
    /// Stateless. Its only member is static and keeps nothing between calls except what it writes
    /// to the log.
    /// </summary>
    public static class ErrorHelper
    {
        /// <summary>
        /// Return Error descripture by error code
        /// </summary>
        /// <param name="errCode">Error code</param>
        /// <param name="errMsgLang">Error messge language</param>
        /// <returns>Error description</returns>
        public static string GetErrorMessage(int errCode, ErrMessageLanguage errMsgLang = ErrMessageLanguage.Armenian)
        {
            // Every case, including default, assigns this before the break, so it is always set
            // when the log line is built.
            string errorMsg;
            // The prefix starts as Armenian, so any language value other than English, not only
            // Armenian itself, keeps the Armenian prefix.
            string ErrField = "ՀԴՄ սխալ. ";

            if (errMsgLang == ErrMessageLanguage.English)
            {
                ErrField = "ECR Error: ";
            }

            // The codes fall into groups visible from their texts: 1xx for request framing, login,
            // printer, receipt, return and prepayment checks; 4xx and 5xx for request and
            // connection failures; 6xx for size and cashless limits.
            switch (errCode)
            {
                // Code 500 is an internal device error. In English the caller gets "ECR Error:
                // Internal error, try to restart ECR", and the log line also carries 500.
                case 500:
                    {
                        // Each case tests for Armenian and otherwise uses English, so a language
                        // value that is neither gets English text under the Armenian prefix set
                        // above.
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "ՀԴՄ ներքին սխալ, փորձեք վերաբեռնավորել(restart) ՀԴՄ-ն";
                        }
                        else
                        {
                            errorMsg = "Internal error, try to restart ECR";
                        }
                        break;
                    }
                // Code 400 covers a rejected request in general, while 402 to 404 below name a
                // specific cause such as protocol version or operation code.
                case 400:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Հարցման սխալ";
                        }
                        else
                        {
                            errorMsg = "Request error";
                        }
                        break;
                    }
                // Code 402 reports a protocol version mismatch. In English the result reads "ECR
                // Error: Incorrect protocol version".
                case 402:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Սխալ արձանագրության տարբերակ";
                        }
                        else
                        {
                            errorMsg = "Incorrect protocol version";
                        }
                        break;
                    }
                // Code 403 means the connection was refused. The text tells the operator to enter
                // this computer's IP address as the automation system IP on the ECR, and the
                // English text ends with a trailing space that stays in the returned string.
                case 403:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Չարտոնագրված գործողություն, ՀԴՄ-ում որպես ավտոմատ համակարգի IP հասցե անհրաժեշտ է նշել Ձեր համակարգչի IP հասցեն";
                        }
                        else
                        {
                            errorMsg = "Unauthorized connection, in ECR You need to fill Your computer's IP address as automation system IP. ";
                        }
                        break;
                    }
                // Code 404 reports an operation code that was not accepted.
                case 404:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Գործողության սխալ կոդ";
                        }
                        else
                        {
                            errorMsg = "Incorrect operation code";
                        }
                        break;
                    }
                // Codes 101 to 105 describe problems in how a request was framed: password
                // encoding, session key, header, sequential number and JSON body.
                case 101:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Գաղտնաբառով կոդավորման սխալ";
                        }
                        else
                        {
                            errorMsg = "Encoding error: Incorrect password";
                        }
                        break;
                    }
                // Code 102 is the session-key counterpart of 101. In English it returns "ECR
                // Error: Incorrect session key".
                case 102:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Սեսիայի բանալիով կոդավորման սխալ";
                        }
                        else
                        {
                            errorMsg = "Incorrect session key";
                        }
                        break;
                    }
                // Code 103 reports a malformed request header.
                case 103:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Գլխագրի ֆորմատի սխալ";
                        }
                        else
                        {
                            errorMsg = "Incorrect request header";
                        }
                        break;
                    }
                // Code 104 reports that the request's sequential number was not accepted.
                case 104:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Հարցման հերթական համարի սխալ";
                        }
                        else
                        {
                            errorMsg = "Incorrect request sequential number";
                        }
                        break;
                    }
                // Code 105 reports a body that is not well-formed JSON.
                case 105:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "JSON ֆորմատավորման սխալ";
                        }
                        else
                        {
                            errorMsg = "Incorrect JSON format";
                        }
                        break;
                    }
                // Codes 111 to 113 are login failures: wrong password, unknown user and inactive
                // user. Their English texts all start with "Login error:".
                case 111:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Օպերատորի գաղտնաբառի սխալ";
                        }
                        else
                        {
                            errorMsg = "Login error: Incorrect user password";
                        }
                        break;
                    }
                // Code 112 in English returns "ECR Error: Login error: Such user does not exist",
                // so the result carries two error labels.
                case 112:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Այդպիսի օպերատոր գոյություն չունի";
                        }
                        else
                        {
                            errorMsg = "Login error: Such user does not exist";
                        }
                        break;
                    }
                // Code 113 reports a user that exists but is not active.
                case 113:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Օպերատորը ակտիվ չէ";
                        }
                        else
                        {
                            errorMsg = "Login error: Inactive user";
                        }
                        break;
                    }
                // Code 121 reports an incorrect user, separate from the login codes 111 to 113.
                case 121:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Սխալ օգտվող";
                        }
                        else
                        {
                            errorMsg = "Incorrect user";
                        }
                        break;
                    }
                // Codes 141 and 142 concern the last receipt: either its record is missing, or it
                // belongs to another cashier.
                case 141:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Վերջին կտրոնի գրառումը բացակայում է";
                        }
                        else
                        {
                            errorMsg = " Last receipt’s  record is missing";
                        }
                        break;
                    }
                // Code 142 in English returns "ECR Error: Last receipt belongs to another
                // cashier".
                case 142:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Վերջին կտրոնը պատկանում է այլ օգտատիրոջը";
                        }
                        else
                        {
                            errorMsg = "Last receipt belongs to another cashier";
                        }
                        break;
                    }
                // Codes 143 to 145 are printer faults: general error, initialization error and
                // paper out.
                case 143:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Տպիչի ընդհանուր սխալ";
                        }
                        else
                        {
                            errorMsg = "Printer error";
                        }
                        break;
                    }
                // Code 144 reports that the printer failed to initialize.
                case 144:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Տպիչի ինիցիալիզացիայի սխալ";
                        }
                        else
                        {
                            errorMsg = "Printer initialization error";
                        }
                        break;
                    }
                // Code 145 traced in English: the log gets "ECR Error: 145 No paper" between two
                // newlines, and the caller gets "ECR Error: No paper".
                case 145:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Տպիչում վերջացել է թուղթը";
                        }
                        else
                        {
                            errorMsg = "No paper";
                        }
                        break;
                    }
                // Code 151 reports a department code that does not exist.
                case 151:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Այդպիսի բաժին գոյություն չունի";
                        }
                        else
                        {
                            errorMsg = "Incorrect department code";
                        }
                        break;
                    }
                // Code 152 says the paid amount is less than the receipt's total amount.
                case 152:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Մուծված գումարը ընդհանուր գումարից պակաս է";
                        }
                        else
                        {
                            errorMsg = "Paid amount is less than total amount";
                        }
                        break;
                    }
                // Code 153 says the receipt amount exceeds a specified limit. The limit value
                // itself is not part of the message.
                case 153:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Կտրոնի գումարը գերազանզում է սահմանված շեմը";
                        }
                        else
                        {
                            errorMsg = "Receipt amount exceeds specified limit";
                        }
                        break;
                    }
                // Code 154 says the receipt amount must be positive.
                case 154:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Կտրոնի գումարը պետք է լինի դրական թիվ";
                        }
                        else
                        {
                            errorMsg = "Receipt amount must be positive";
                        }
                        break;
                    }
                // Codes 155 and 156 concern synchronization: 155 says it is needed and 156 says it
                // failed. Code 185 below ties a blocked return to the same need.
                case 155:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Անհրաժեշտ է համաժամանակեցնել ՀԴՄ-ն";
                        }
                        else
                        {
                            errorMsg = "Synchronization needed";
                        }
                        break;
                    }
                // Code 156 in English returns "ECR Error: Synchronization failed".
                case 156:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Համաժամանակեցումը չհաջողվեց";
                        }
                        else
                        {
                            errorMsg = "Synchronization failed";
                        }
                        break;
                    }
                // Codes 157 and 158 concern returns: an invalid return receipt ID, or a receipt
                // that was already returned.
                case 157:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Սխալ վերադարձի կտրոնի համար";
                        }
                        else
                        {
                            errorMsg = "Invalid ID of return receipt";
                        }
                        break;
                    }
                // Code 158 in English returns "ECR Error: Receipt is already returned".
                case 158:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Կտրոնն արդեն վերադարձված է";
                        }
                        else
                        {
                            errorMsg = "Receipt is already returned";
                        }
                        break;
                    }
                // Code 159 covers product price and quantity together in one message.
                case 159:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Ապրանքի գինը և քանակը չի կարող լինել ոչ դրական";
                        }
                        else
                        {
                            errorMsg = "Product price and quantity cannot be negative";
                        }
                        break;
                    }
                // Code 160 states the accepted discount range: not negative and less than 100, so
                // 0 fits and 100 does not.
                case 160:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Զեղչի տոկոսը պետք է լինի ոչ բացասական թիվ և լինի 100-ից փոքր";
                        }
                        else
                        {
                            errorMsg = "Discount percent must be not negative and less than 100";
                        }
                        break;
                    }
                // Codes 161 to 163 reject product fields: an incorrect code, an incorrect name and
                // an empty unit of measure.
                case 161:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Ապրանքի կոդը սխալ է";
                        }
                        else
                        {
                            errorMsg = "Product code is incorrect";
                        }
                        break;
                    }
                // Code 162 reports an incorrect product name.
                case 162:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Ապրանքի անվանումը սխալ է";
                        }
                        else
                        {
                            errorMsg = "Product name is incorrect";
                        }
                        break;
                    }
                // Code 163 reports an empty product unit of measure.
                case 163:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Ապրանքի չափման միավորը չի կարող լինել դատարկ";
                        }
                        else
                        {
                            errorMsg = "Product unit of measure cannot be empty";
                        }
                        break;
                    }
                // Code 164 reports a failed non-cash payment.
                case 164:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Անկանխիկ վճարման խափանում";
                        }
                        else
                        {
                            errorMsg = "Non cash payment failed";
                        }
                        break;
                    }
                // Code 165 reports a product price of exactly 0, a narrower case than the price
                // and quantity rule in 159.
                case 165:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Ապրանքի գինը չի կարող լինել 0";
                        }
                        else
                        {
                            errorMsg = "Product price cannot be 0";
                        }
                        break;
                    }
                // Code 166 reports an error while calculating the final price.
                case 166:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Վերջնական գնի հաշվարկի սխալ";
                        }
                        else
                        {
                            errorMsg = "Final price calculation error";
                        }
                        break;
                    }
                // Codes 167 and 168 compare the non-cash amount with the total. Code 167 applies
                // when it is greater than the total, and 168 when it already covers the total so
                // no cash is needed.
                case 167:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Անկանխիկ գումարը ավելի մեծ է քան կտրոնի ընդհանուր գումարը";
                        }
                        else
                        {
                            errorMsg = "Non cash amount is greater than receipt’s total amount";
                        }
                        break;
                    }
                // Code 168 in English returns "ECR Error: Non cash amount covers the total amount
                // (no cash is needed)".
                case 168:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Անկանխիկ գումարը ծածկում է ընդհանուր գումարը (Կանխիկ գումարն ավելորդ է)";
                        }
                        else
                        {
                            errorMsg = "Non cash amount covers the total amount (no cash is needed)";
                        }
                        break;
                    }
                // Code 169 says more than one filter field was sent for a fiscal report, so a
                // report takes only one filter field.
                case 169:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Ֆիսկալ հաշվետվության ֆիլտրների սխալ ընտրություն (մեկից ավել ֆիլտրերի դաշտ է ուղարկվել)";
                        }
                        else
                        {
                            errorMsg = "Incorrect selection of fiscal report’s filters (more than one filters field has been sent)";
                        }
                        break;
                    }
                // Code 170 states the fiscal report date rule: the interval must not exceed 2
                // months.
                case 170:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Ֆիսկալ հաշվետվության ժամանակ սխալ ամսաթվային միջակայք է ուղարկվել: Միջակայքը չպետք է գերազանցի 2 ամիսը";
                        }
                        else
                        {
                            errorMsg = "In Fiscal report incorrect date interval has been sent. Interval must not exceed 2 months";
                        }
                        break;
                    }
                // Code 171 reports a product price value that is not allowed.
                case 171:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Ապրանքի գնի անթույլատրելի արժեք";
                        }
                        else
                        {
                            errorMsg = "Product price invalid value";
                        }
                        break;
                    }
                // Code 172 says the receipt is not a products, simple or prepayment receipt.
                case 172:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Կտրոնը ապրանքներով, պարզ կամ կանխավճարի կտրոն չէ";
                        }
                        else
                        {
                            errorMsg = "Receipt is not products, simple or prepayment receipt";
                        }
                        break;
                    }
                // Code 173 reports an incorrect discount type.
                case 173:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Սխալ զեղչի տեսակ";
                        }
                        else
                        {
                            errorMsg = "Incorrect discount type";
                        }
                        break;
                    }
                // Codes 174 to 182 are return checks. They cover a missing receipt, a wrong
                // registration number, a missing last receipt, receipt types without returns,
                // amounts, partial payment, quantities and returning a return.
                case 174:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Վերադարձվող կտրոնը գոյություն չունի";
                        }
                        else
                        {
                            errorMsg = "Return receipt does not exist";
                        }
                        break;
                    }
                // Code 175 reports an incorrect registration number for the receipt being
                // returned.
                case 175:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Վերադարձվող կտրոնի սխալ գրանցման համար";
                        }
                        else
                        {
                            errorMsg = "Return receipt’s incorrect registration number";
                        }
                        break;
                    }
                // Code 176 reports that the last receipt does not exist, unlike 141, where only
                // its record is missing.
                case 176:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Վերջին կտրոնը գոյություն չունի";
                        }
                        else
                        {
                            errorMsg = "Last receipt does not exists";
                        }
                        break;
                    }
                // Code 177 says a return cannot be made for the selected receipt types.
                case 177:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Նշված տիպի կտրոնների համար վերադարձ հնարավոր չէ կատարել";
                        }
                        else
                        {
                            errorMsg = "For selected types of receipts return cannot be made";
                        }
                        break;
                    }
                // Code 178 says the requested amount cannot be returned.
                case 178:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Հարցված գումարը հնարավոր չէ վերադարձնել";
                        }
                        else
                        {
                            errorMsg = "Requested amount cannot be returned";
                        }
                        break;
                    }
                // Code 179 says a partial payment receipt must be returned in full.
                case 179:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Մասնակի վճարում կտրոնը պետք է վերադարձվի ամբողջությամբ";
                        }
                        else
                        {
                            errorMsg = "Partial payment receipt must be fully returned";
                        }
                        break;
                    }
                // Code 180 says the full return amount is greater than the receipt's total.
                case 180:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Ամբողջական վերադարձի ավելի գումար (վերադարձվող գումարը գերազանցում է կտրոնի ընդհանուր գումարը)";
                        }
                        else
                        {
                            errorMsg = "Full return amount is greater than receipt’s total amount";
                        }
                        break;
                    }
                // Code 181 reports an invalid quantity for a returned product.
                case 181:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Վերադարձվող ապրանքի սխալ քանակ";
                        }
                        else
                        {
                            errorMsg = "Returned product’s invalid quantity";
                        }
                        break;
                    }
                // Code 182 says the receipt chosen for return is itself a receipt of return type.
                case 182:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Վերադարձվող կտրոնը իրենից ներկայացնում է վերադարձ տիպի կտրոն";
                        }
                        else
                        {
                            errorMsg = "Return receipt is a receipt with return type";
                        }
                        break;
                    }
                // Code 183 reports an invalid CPA classifier, while 192 below reports one that is
                // missing.
                case 183:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Սխալ ԱՏԳԱԱ/ԱԴԳՏ կոդ";
                        }
                        else
                        {
                            errorMsg = "Invalid CPA classifier";
                        }
                        break;
                    }
                // Codes 184, 186 and 187 concern prepayment: an invalid return request, an invalid
                // sum and an invalid list.
                case 184:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Կանխավճարի վերադարձի անթույլատրելի հարցում";
                        }
                        else
                        {
                            errorMsg = "Invalid request of prepayment return";
                        }
                        break;
                    }
                // Code 185 says this receipt cannot be returned until the ECR system is
                // synchronized, linking returns to 155.
                case 185:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Հնարավոր չէ կատարել տվյալ կտրոնի վերադարձը: Անհրաժեշտ է ՀԴՄ ծրագրի համաժամանակեցում";
                        }
                        else
                        {
                            errorMsg = "Return for selected receipt cannot be made. ECR system synchronization is needed";
                        }
                        break;
                    }
                // Code 186 reports an invalid sum during prepayment.
                case 186:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Կանխավճարի դեպքում սխալ գումար";
                        }
                        else
                        {
                            errorMsg = "Invalid sum during prepayment";
                        }
                        break;
                    }
                // Code 187 reports an invalid list during prepayment.
                case 187:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Կանխավճարի դեպքում սխալ ցուցակ";
                        }
                        else
                        {
                            errorMsg = "Invalid list during prepayment";
                        }
                        break;
                    }
                // Codes 188 and 189 report invalid sums and invalid rounding.
                case 188:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Սխալ գումարներ";
                        }
                        else
                        {
                            errorMsg = "Invalid sums";
                        }
                        break;
                    }
                // Code 189 in English returns "ECR Error: Invalid rounding".
                case 189:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Սխալ կլորացում";
                        }
                        else
                        {
                            errorMsg = "Invalid rounding";
                        }
                        break;
                    }
                // Code 190 says payment is unavailable.
                case 190:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Վճարումը հասանելի չէ";
                        }
                        else
                        {
                            errorMsg = "Payment is unavailable";
                        }
                        break;
                    }
                // Code 191 states the cash in/out rule: the sum must be greater than zero, so 0 is
                // refused.
                case 191:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Կանխիկի մուտքի/ելքի ժամանակ գումարը պետք է մեծ լինի 0-ից";
                        }
                        else
                        {
                            errorMsg = "Sum must be greater than zero during cash in/out";
                        }
                        break;
                    }
                // Code 192 says the CPA classifier is required.
                case 192:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "ԱՏԳ կոդը պարտադիր է";
                        }
                        else
                        {
                            errorMsg = "CPA classifier is required";
                        }
                        break;
                    }
                // Code 193 reports an invalid format of the partner's TIN.
                case 193:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Գնորդի ՀՎՀՀ-ի ֆորմատը սխալ է";
                        }
                        else
                        {
                            errorMsg = "Invalid Format of Partner's Tin";
                        }
                        break;
                    }
                // Codes 501 and 502 report connectivity: 501 a failed connection to the SRC
                // server, and 502 no internet access.
                case 501:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "ՊԵԿ սերվերի հետ կապի խնդիր";
                        }
                        else
                        {
                            errorMsg = "SRC server connection error";
                        }
                        break;
                    }
                // Code 502 in English returns "ECR Error: No internet access".
                case 502:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Չկա համացանցի հասանելիություն";
                        }
                        else
                        {
                            errorMsg = "No internet access";
                        }
                        break;
                    }
                // Code 612 says the transferred data exceeds the size limit of 30 kb named in the
                // text.
                case 612:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Փոխանցվող տվյալների չափը գերազանցում է սահմանված չափը (30 կբ)";
                        }
                        else
                        {
                            errorMsg = "The amount of data being transferred exceeds the specified size (30 kb)";
                        }
                        break;
                    }
                // Codes 613 to 615 each allow only cashless transactions: when a buyer's TIN is
                // given, when ECR settings limit it, or when the amount is above 300,000.00 AMD.
                case 613:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Գնորդի ՀՎՀՀ-ով թույլատրվում է միայն անկանխիկ գործարք";
                        }
                        else
                        {
                            errorMsg = "Only cashless transaction is allowed with buyer's TIN";
                        }
                        break;
                    }
                // Code 614 is the cashless restriction set by the ECR settings.
                case 614:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Թույլատրվում է միայն անկանխիկ գործարքներ, սահմանափակված է ՀԴՄ-ի կարգաբերումներից";
                        }
                        else
                        {
                            errorMsg = "Only cashless transaction is allowed, limited by ECR settings";
                        }
                        break;
                    }
                // Code 615 names its own threshold: an amount above 300,000.00 AMD allows only a
                // cashless transaction.
                case 615:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Թույլատրվում է միայն անկանխիկ գործարքներ, գումարը գերազանցում է սահմանաչափը (300,000.00 դրամ)";
                        }
                        else
                        {
                            errorMsg = "Only cashless transaction is allowed, the amount exceeds the limit (300,000.00 AMD)";
                        }
                        break;
                    }
                // Codes 194 to 196 come after the 6xx cases, which has no effect because a switch
                // matches by value, not by order. Code 194 says no emark codes may be sent with a
                // prepayment.
                case 194:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Կանխավճարի դեպքում չպետք է ուղարկվեն emark կոդեր:";
                        }
                        else
                        {
                            errorMsg = "No emark codes should be sent in case of prepayment.";
                        }
                        break;
                    }
                // Code 195 reports an emark code with a format error.
                case 195:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Emark կոդի ֆորմատի սխալ:";
                        }
                        else
                        {
                            errorMsg = "Emark code format error.";
                        }
                        break;
                    }
                // Code 196 reports a wrong country code.
                case 196:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Այլ երկրի ծածկագիր:";
                        }
                        else
                        {
                            errorMsg = "Wrong country code.";
                        }
                        break;
                    }
                // Any code without a case lands here, including 0, negatives and gaps such as 197
                // or 503. The log line still records the numeric code, the only place it survives.
                default:
                    {
                        if (errMsgLang == ErrMessageLanguage.Armenian)
                        {
                            errorMsg = "Անհայտ սխալ";
                        }
                        else
                        {
                            errorMsg = "Unknown Error";
                        }
                        break;
                    }
            }
            // The log line adds the numeric code and puts newlines around the text. For example,
            // 404 in English logs "ECR Error: 404 Incorrect operation code" on a line of its own.
            var msg = Environment.NewLine + ErrField + errCode.ToString() + " " + errorMsg+ Environment.NewLine;
            // AppendAllText creates the file if it is missing and throws on an I/O failure, in
            // which case no message is returned. The path is fetched from ECR.GetLogFilePath on
            // every call.
            System.IO.File.AppendAllText(ECR.GetLogFilePath(), msg);
            // The returned text omits the code, so a caller that needs the number must keep
            // errCode itself. For example, 404 returns "ECR Error: Incorrect operation code".
            return ErrField + errorMsg;
        }
    }
}
