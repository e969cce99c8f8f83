// Declares the namespace that VfcRequestProducer imports; the code uses no type from it.
namespace Renlavan.SDK.ProtocolProviders.ConnectionMonitors
{
}
