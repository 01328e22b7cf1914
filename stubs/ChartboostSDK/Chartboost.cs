/*
 * Stand-in for the Chartboost ad service: it shows no ad, it only prints a line saying that an
 * interstitial was asked for, and where.
 */
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string name;

		CBLocation(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) {
			Console.WriteLine("interstitial asked for at " + location);
		}
	}
}
