/*
 * Shared enums: the MFP series a device belongs to, with NULL for none, and whether validation
 * goes through MDS or LDAP.
 */
namespace VelveTia.SolvimexMDS.Common
{
    public enum MFPSeries
    {
        eSTUDIO6530C,        //e-studio 6530C Series
        eSTUDIO4520C_855_455,//e-studio 4520/ 455c/Series
        eSTUDIO6550C,        //e-studio 6550C Series
        eSTUDIO4540C_856_456_2550C_2551C,//e-studio 4540/456 c Series
        NULL
    }

    public enum ValidationMode
    {
        MDS,
        LDAP
    }
}
