// Stand-in for the admob ad plug-in: no network; an interstitial is ready once loaded and used up when shown.
using System;

namespace admob
{
	public class Admob
	{
		static Admob instance;
		bool interstitialReady;

		public static Admob Instance() => instance ??= new Admob();

		public void initAdmob(string bannerId, string interstitialId) { }

		public void loadInterstitial() => interstitialReady = true;

		public bool isInterstitialReady() => interstitialReady;

		public void showInterstitial()
		{
			Console.WriteLine("Admob: showing an interstitial");
			interstitialReady = false;
		}
	}
}
