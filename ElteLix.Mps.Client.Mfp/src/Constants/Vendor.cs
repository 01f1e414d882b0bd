namespace ElteLix.Mps.Client.Mfp.Constants
{
    /// <summary>
    /// The maker or product part a log line or setting belongs to. Both spellings the callers use
    /// (HP/Hp, KM/Km, Obrefen/OBREFEN) name the same maker and share its value.
    /// </summary>
    public enum Vendor
    {
        None = 0,
        Unknown,
        NotSet,
        UNDEFINED,
        Default,
        Any,
        All,
        Base,
        Core,
        Common,
        Universal,
        MPS,
        DEPLOYMENT,
        Evritro,
        PELRITRO,
        HP,
        Hp = HP,
        KM,
        Km = KM,
        DradeVio,
        Obrefen,
        OBREFEN = Obrefen,
        Lexmark,
        Ralvirix,
        Canon
    }
}
