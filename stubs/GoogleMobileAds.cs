// Stand-in for Google Mobile Ads: only the namespace that three scripts import and none uses.
namespace GoogleMobileAds.Api {
	class Unused {
	}
}
