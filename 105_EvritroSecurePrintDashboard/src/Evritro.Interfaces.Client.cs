// SecurePrintDashboard.cs imports Evritro.Interfaces.Client; nothing of that library is used, the
// client base and its attribute are in Evritro.Bases.Client.
namespace Evritro.Interfaces.Client
{
}
