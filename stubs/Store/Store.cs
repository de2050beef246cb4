// Stand-in for the app store's billing service: no money changes hands here, so every purchase
// answers unpaid and no product has a localized price. Only a test's own call may make it answer
// paid.
using UnityEngine;

namespace Billing
{
    public static class Store
    {
        private static bool answerPaid;

        /// <summary>For tests only: the answer the store gives to the purchases that follow.</summary>
        public static void AnswerPaidForTests(bool paid)
        {
            answerPaid = paid;
        }

        /// <summary>True when the purchase was paid.</summary>
        public static bool Purchase(string productId)
        {
            Debug.Log("[store] purchase " + productId + ": " + (answerPaid ? "paid" : "unpaid"));
            return answerPaid;
        }

        public static string GetLocalizedPrice(string productId)
        {
            return null;
        }
    }
}
