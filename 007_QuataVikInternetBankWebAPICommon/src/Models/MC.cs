/*
 * Extends AccountPayment with a list of MCRow entries. Rows stays null until assigned, since the
 * constructor creates no list.
 */
using QuataVik.InternetBank.Web.API.Common.Models;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class MC : AccountPayment
    {
        // Fields
        private List<MCRow> _Rows;

        // Methods
        public MC()
            : base()
        {
        }

        // Properties
        public List<MCRow> Rows
        {
            get { return _Rows; }
            set { _Rows = value; }
        }
    }

}
