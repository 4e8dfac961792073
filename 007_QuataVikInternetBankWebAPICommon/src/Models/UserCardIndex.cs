/*
 * Pairs a card id with an integer index. Both default to 0, and neither is range- or
 * uniqueness-checked.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class UserCardIndex
    {
        private int _CardId;
        private int _Index;

        public UserCardIndex()
        {
        }
        public int CardId { get => _CardId; set => _CardId = value; }
        public int Index { get => _Index; set => _Index = value; }
    }
}
