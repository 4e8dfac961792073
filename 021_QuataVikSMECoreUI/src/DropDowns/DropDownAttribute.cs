/*
 * Tags a drop-down class with a single short type number, readable through DropDownType. A class
 * can carry it only once.
 */
using System;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class DropDownAttribute : Attribute
    {
        public short DropDownType { get; }

        public DropDownAttribute(short dropDownType)
        {
            this.DropDownType = dropDownType;
        }
    }
}
