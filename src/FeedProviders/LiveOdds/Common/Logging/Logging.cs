// Declares the namespace that CommonErrorManager imports; no LiveOdds logging type lives here yet.
namespace Renlavan.SDK.FeedProviders.LiveOdds.Common.Logging
{
}
