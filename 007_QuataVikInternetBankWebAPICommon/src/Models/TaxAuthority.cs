/*
 * A tax authority record with its code, names, type and an active flag, also exposed to COM
 * clients.
 */
using System;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// The fixed Guid gives COM a stable class id. AutoDual builds a dual interface from the public
    /// members in declaration order, so reordering or inserting properties changes the layout that
    /// early-bound COM clients see.
    /// </summary>
    [ComVisible(true)]
    [Guid("3C8E1C98-9686-462B-836D-FB9F2D10192E")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class TaxAuthority
    {
        #region Properties

        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// A plain Boolean with no default set, so a new instance starts inactive.
        /// </summary>
        public Boolean IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }

        #endregion

        #region Private Members

        private String _Code;
        private String _Name;
        private String _DisplayName;
        private String _Type;
        private Boolean _IsActive;

        #endregion
    }
}
