// Stand-in for the Tapdaq ad service: ads load a frame after they are asked for, then are ready until shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tapdaq
{
	public static class AdService
	{
		public static readonly List<string> Shown = new List<string>();   // every ad shown, by placement
		public static readonly List<string> Clicks = new List<string>();  // every cross-promotion click
		public static readonly List<string> Banners = new List<string>(); // cross promotions on screen now
		static readonly HashSet<string> loaded = new HashSet<string>();

		public static void Init(Action onInitialised) { Engine.Later(onInitialised); }

		public static void Load(string placement, Action onLoaded)
		{
			Engine.Later(() => { loaded.Add(placement); onLoaded(); });
		}

		public static bool IsReady(string placement) { return loaded.Contains(placement); }

		// Shows a loaded ad (consuming it); false when none is loaded.
		public static bool Show(string placement)
		{
			if (!loaded.Remove(placement)) return false;
			Shown.Add(placement);
			Debug.Log("Tapdaq: showing " + placement);
			return true;
		}

		// The reward arrives when the video has played, a frame later.
		public static void ShowRewarded(string placement, Action<TDVideoReward> onReward)
		{
			if (Show(placement)) Engine.Later(() => onReward(new TDVideoReward { RewardAmount = 20 }));
		}

		// A loaded native ad's image (a placeholder sprite named after it), or null.
		public static Sprite NativeImage(string placement)
		{
			return Show(placement) ? new Sprite { name = placement } : null;
		}

		public static void Click(string placement) { Clicks.Add(placement); Debug.Log("Tapdaq: click " + placement); }

		public static void ShowBanner(string placement) { Banners.Add(placement); Shown.Add(placement); }
		public static void HideBanners() { Banners.Clear(); }

		internal static void Reset() { Shown.Clear(); Clicks.Clear(); Banners.Clear(); loaded.Clear(); }
	}
}
