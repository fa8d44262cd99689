/*
 * Values 1 and 2; the default 0 matches neither member.
 */
namespace SharedKernel.Global
{
    public enum MissingFingerprintType
    {
        FingerprintIn = 1,
        FingerprintOut = 2,
    }
}
