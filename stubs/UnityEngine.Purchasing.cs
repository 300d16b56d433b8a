// Stand-in for the store's billing (UnityEngine.Purchasing), written for this project: nothing is
// charged, and it answers unpaid; only a test's own call may set it to answer paid.
using System;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        internal static bool answersPaid;

        public static void Buy(string productId, Action<bool> onAnswer)
        {
            onAnswer(answersPaid);
        }
    }
}
