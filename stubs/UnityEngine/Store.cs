// A plain stand-in for the app store's billing service, which is not rebuilt: it answers unpaid.
// Only a test's own call may set answerPaid.
namespace UnityEngine
{
	public static class Store
	{
		public static bool answerPaid;

		// Asks the store to buy the product; true when it is paid.
		public static bool Buy(string product)
		{
			return answerPaid;
		}
	}
}
