/*
 * Pairs a document name with its type, both free strings with no enum constraining the type.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models.Fentevex
{
    public class FentevexLoanRequiredDocumentResponse
    {
        private string _Name;
        private string _Type;
        public string Name { get => _Name; set => _Name = value; }
        public string Type { get => _Type; set => _Type = value; }
    }
}
