/*
 * Parameter description whose name, caption and SupportedType are set once by the constructor; a
 * null caption becomes an empty string, while a null name is kept as null.
 */
using System;

namespace QuataVik.SME.Common.Models.Data
{
    public class Parameter
    {
        public string Name { get; private set; }

        public string Caption { get; private set; }

        public SupportedType Type { get; private set; }

        public Parameter(string name, string caption, SupportedType type)
        {
            Name = name;
            Type = type;
            Caption = caption ?? "";
        }
    }
}
