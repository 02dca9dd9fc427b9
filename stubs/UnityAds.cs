// Stand-in for Unity Ads (UnityEngine.Advertisements): ad services are not rebuilt. It is never ready and shows nothing.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static void Initialize (string gameId, bool testMode) {
		}

		public static bool IsReady () {
			return false;
		}

		public static void Show () {
		}
	}
}
