/*
 * Bank directory entry that adds no members of its own to BankBase.
 */
using QuataVik.SME.Common.Models.Directories;

namespace QuataVik.SME.Trade.Common.Models.Directories;

public class Bank: BankBase
{
}
