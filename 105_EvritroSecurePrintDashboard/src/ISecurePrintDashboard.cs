namespace Evritro.SecurePrintDashboard
{
    /// <summary>The Secure Print Dashboard service: customers' cloud state, health and diagnostics.</summary>
    public interface ISecurePrintDashboard : IState, IHealth, IDiagnostics
    {
    }
}
