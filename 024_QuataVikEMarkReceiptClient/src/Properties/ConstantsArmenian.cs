/*
 * Armenian message texts that Resources returns whenever LanguageService.IsArmenian is true, which
 * holds for every UI culture other than en-US and ru-RU. Each constant shares its name with one in
 * ConstantsEnglish, and Resources picks between each pair by that name. A new message therefore
 * needs a constant with the same name in both classes.
 */
namespace QuataVik.EMarkReceiptClient.Properties
{
    public static class ConstantsArmenian
    {
        /// <summary>
        /// EMarkApiException shows this after its prefix for any HTTP 400 response when the text is
        /// Armenian.
        /// </summary>
        public const string BadRequest = "Հարցման տվյալների սխալ, տվյալ receipt_id-ով տեղեկատվություն չի գտնվել";
        public const string InternalServerError = "Սերվերի ներքին սխալ․ Փորձեք ավելի ուշ";
        public const string NotFound = "Ռեսուրսը չի գտնվել";
        public const string Unauthorized = "Չթույլատրված դիմում";
        public const string UnprocessableEntity = "Տեղեկատվությունն ամբողջությամբ վերադարձված է";
        public const string RCT_001_CodeNotFound = "Ծածկագիրը չի գտնվել";
        public const string RCT_002_InvalidReceiptCode = "Սխալ ծածկագիր";
        /// <summary>
        /// The RCT constants are not in numeric order, which has no effect because Resources names
        /// each one directly.
        /// </summary>
        public const string RCT_004_WithdrawnReceiptCode = "Ծածկագիրը «Շրջանառությունից հանված, վաճառված» է";
        public const string RCT_003_UnknownReceiptCode = "Անհայտ ծածկագիր";
        public const string RCT_007_AlreadyPrintedCode = "Ծածկագիրն արդեն ուղարկված է";
        public const string RCT_005_IntroducedReceiptCode = "Ծածկագիրը «Շրջանառության մեջ դրված» է";
        public const string RCT_006_IntroducedReturnedCode = "Ծածկագիրը «Շրջանառության մեջ դրված, վերադարձված» է";
        public const string RCT_009_NotLocalCode = "Այլ երկրի ծածկագիր";
        public const string RCT_010_CorruptedCode = "Սխալ/վնասված ծածկագիր";
        public const string RCT_011_EmittedCode = "Ծածկագիրը «Թողարկված» է";
        public const string RCT_012_AppliedCode = "Ծածկագիրը «Մակնշված» է";
        public const string RCT_013_WrittenOffCode = "Ծածկագիրը «Խոտանված» է";
        public const string UnknownError = "Անհայտ Սխալ";
        public const string RCT_008_AlreadyReturned = "Ծածկագիրն արդեն վերադարձված է";
        public const string RCT_014_DisaggregatedCode = "Ծածկագիրը «Ապաագրեգացված» է";
    }
}
