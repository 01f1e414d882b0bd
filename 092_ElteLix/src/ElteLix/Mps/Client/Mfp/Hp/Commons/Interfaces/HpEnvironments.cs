namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Interfaces
{
    /// <summary>Where the HP accessories (card reader) callback service listens.</summary>
    public interface IAccessoriesEnvironment
    {
        string AccessoriesServiceAddress { get; }
    }

    /// <summary>Where the HP statistics service listens.</summary>
    public interface IStatisticsEnvironment
    {
        string StatisticsServiceAddress { get; }
    }

    /// <summary>Where the OXPd authentication and authorization agents listen.</summary>
    public interface IAuthServiceEnvironment
    {
        string AuthenticationServiceAddress { get; }
        string AuthorizationServiceAddress { get; }
    }

    /// <summary>The card types the HP MFP 24 card reader is set to read.</summary>
    public interface IMfp24SupportedCards
    {
        string CardType1 { get; }
        string CardType2 { get; }
        string CardType3 { get; }
        string CardType4 { get; }
    }
}
