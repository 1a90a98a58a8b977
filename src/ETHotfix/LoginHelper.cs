using UnityEngine;

namespace ETHotfix
{
    /// <summary>
    /// Login state and the bridge to the native (Android) SDK of the package.
    /// </summary>
    public static class LoginHelper
    {
        /// <summary>
        /// Channel of a package with no native SDK (the same default ChargeComponent signs with).
        /// </summary>
        private const int DefaultChannelId = 1000;

        /// <summary>
        /// Set when the login reply is accepted; cleared when the player must log in again.
        /// </summary>
        public static bool IsInLogin;

        /// <summary>
        /// The channel id the package was built for. Only the native SDK of a device package knows another one.
        /// </summary>
        public static int GetChannelId()
        {
            return DefaultChannelId;
        }

        /// <summary>
        /// Calls a function of the native SDK. The SDK exists only in a device package; here the call is logged.
        /// </summary>
        public static void CallJavaFunc(string funcName, params object[] args)
        {
            Debug.Log("CallJavaFunc " + funcName + "(" + string.Join(", ", args) + ")");
        }
    }
}
