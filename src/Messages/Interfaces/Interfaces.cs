// Declares the namespace that CommonErrorManager imports; the code uses no type from it (the message
// dispatcher interfaces are in Renlavan.SDK.Common.Interfaces).
namespace Renlavan.SDK.Messages.Interfaces
{
}
