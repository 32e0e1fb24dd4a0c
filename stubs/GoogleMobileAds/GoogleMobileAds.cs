// Stand-in for the Google Mobile Ads SDK: only the namespaces the scripts import; nothing of it is called.
namespace GoogleMobileAds.Api.Mediation.UnityAds
{
}

namespace GoogleMobileAds.Common
{
}
