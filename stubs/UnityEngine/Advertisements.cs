// Stand-in for the Unity Ads service: an ad is always ready; Show plays it for a few seconds of
// real (unscaled) frame time and then calls back Finished, or Skipped when the player closes it first.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		public const float PlaySeconds = 5f;
		static ShowOptions playing;
		static float played;
		static bool closed;

		public static bool isShowing { get { return playing != null; } }
		public static bool IsReady(string placementId) { return playing == null; }

		// Never calls back inside Show: the result comes in a later frame.
		public static void Show(string placementId, ShowOptions options) {
			if (playing == null) Engine.FrameHooks += Tick;
			playing = options ?? new ShowOptions();
			played = 0f;
			closed = false;
			Debug.Log("Ad '" + placementId + "' is playing");
		}

		internal static void Reset() { playing = null; }

		// The player closes the ad before its end.
		public static void Close() { if (playing != null) closed = true; }

		static void Tick() {
			played += Time.unscaledDeltaTime;
			if (!closed && played < PlaySeconds) return;
			ShowOptions done = playing;
			playing = null;
			Engine.FrameHooks -= Tick;
			done.resultCallback?.Invoke(closed ? ShowResult.Skipped : ShowResult.Finished);
		}
	}
}
