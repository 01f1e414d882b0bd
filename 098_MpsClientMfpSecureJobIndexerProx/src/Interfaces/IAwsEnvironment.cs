/*
 * Declares read-only AWS environment name, type and region strings.
 */
namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface IAwsEnvironment
    {
        string AwsEnvironmentName { get; }
        string AwsEnvironmentType { get; }
        string AwsRegion { get; }
    }
}
