namespace VelveTia.Common
{
    public enum ColorMode
    {
        Color,
        Mono
    }

    /// <summary>e-STUDIO job-log codes as its job notifications carry them: the login kind of an operation record.</summary>
    public enum SolvimexLoginCode
    {
        LoginPanel = 1,
        LoginCardReader = 2
    }

    /// <summary>The application of an operation record.</summary>
    public enum SolvimexApplication
    {
        Main = 1
    }

    /// <summary>The result status of a job record.</summary>
    public enum SolvimexOperationStatus
    {
        OK = 0
    }

    /// <summary>The duplex mode of a job record.</summary>
    public enum SolvimexOperationDuplex
    {
        OneSide = 0,
        TwoSide = 1
    }
}

namespace VelveTia.Common
{
    /// <summary>The kinds of PrintUsage accounts (only named by the Solvimex MDS site's using aliases).</summary>
    public enum UserType
    {
    }
}
