// Stand-in for OneSignal's Xamarin SDK, a push service that no registry here serves and that is
// not rebuilt. The device registers once a run and gets a player id and a push token of its own.
using System;

namespace Com.OneSignal
{
    public class OneSignal
    {
        public static OneSignal Current { get; } = new OneSignal();

        readonly string playerId = Guid.NewGuid().ToString();
        readonly string pushToken = Guid.NewGuid().ToString("N");

        public void IdsAvailable(Action<string, string> idsAvailable)
        {
            idsAvailable(playerId, pushToken);
        }
    }
}
