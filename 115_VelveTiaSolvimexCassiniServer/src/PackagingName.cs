namespace VelveTia.SolvimexCassiniServer
{
    /// <summary>The product's packages, each with its own registry key (…_MFP_SOLVIMEX, …_MFP_SHARP, or the common one).</summary>
    public enum PackagingName
    {
        SolvimexMFP,
        SharpMFP,
        Common
    }
}
