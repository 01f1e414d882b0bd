/*
 * Contract exposing an assembly version string for the environment.
 */
namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IExecutionEnvironment
    {
        string AssemblyVersion { get; }
    }
}
