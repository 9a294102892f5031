// Stand-in for the in-app purchase plug-in (not the plug-in): every purchase answers unpaid. Only a test's
// own call to MarkPaid can make an item paid, and only then is PurchaseSuccessful called.
using System;
using System.Collections.Generic;

namespace PELDERIXAndroidInApp
{
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful(string id);
	}

	public static class AndroidInAppPurchases
	{
		internal static HashSet<string> paid = new HashSet<string>();

		/// <summary>For tests only.</summary>
		public static void MarkPaid(string id)
		{
			paid.Add(id);
		}

		public static void PurchaseItem(string id, IinAppPurchaseEvents listener)
		{
			Console.WriteLine("InApp: PurchaseItem " + id + (paid.Contains(id) ? " paid" : " not paid"));
			if (paid.Contains(id))
				listener.PurchaseSuccessful(id);
		}
	}
}
