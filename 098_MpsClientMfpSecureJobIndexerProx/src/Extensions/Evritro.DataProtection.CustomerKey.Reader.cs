// AccessTokenExtensions imports Evritro.DataProtection.CustomerKey.Reader; nothing of it is used
// there, and the customer key reader is Evritro.DataProtection.MfpCustomerKeyReader.
namespace Evritro.DataProtection.CustomerKey.Reader
{
}
