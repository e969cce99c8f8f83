// Declares the namespace that VfcEntityFactory and VfcRequestProducer import; the code uses no type from it.
namespace Renlavan.SDK.Common.Internal
{
}
