/*
 * Shared integer constants for string lengths and decimal precisions; each value equals the number
 * in its name.
 */
namespace QuataVik.TaxService.Constants;

public static class XsdLengths
{
    public const int Length256 = 256;
    public const int Length356 = 356;

    public const int Precision2 = 2;
    public const int Precision3 = 3;
    public const int Precision4 = 4;
    public const int Precision5 = 5;
}
