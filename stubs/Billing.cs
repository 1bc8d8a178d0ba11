// Stand-in for the app store's billing service behind JalrolixInApp. It charges nothing and answers
// unpaid; only a test's own call to AnswerPaid makes it answer paid.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace Billing
{
	public static class Store
	{
		static bool paid;

		internal static void AnswerPaid(bool value) { paid = value; }

		/// <summary>Asks the store to buy one product; true when the store says it is paid.</summary>
		public static bool Purchase(string productId)
		{
			UnityEngine.Engine.Report.Add("store: " + productId + (paid ? " paid" : " not paid"));
			return paid;
		}
	}
}
