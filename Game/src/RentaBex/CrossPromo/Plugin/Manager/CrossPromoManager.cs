using RentaBex.Common.Plugin.Domain.Data;
using RentaBex.Common.Plugin.Network;
using RentaBex.CrossPromo.Plugin.Utils;
using RentaBex.CrossPromo.Plugin.View;
using UnityEngine;

namespace RentaBex.CrossPromo.Plugin.Manager
{
    /// <summary>
    /// The view component is required so this object always carries the promotion UI it serves.
    /// </summary>
    [RequireComponent(typeof(CrossPromoView))]
    public class CrossPromoManager : MonoBehaviour
    {

        public static CrossPromoManager Instance;
        public RestAPI RestAPI;
        [SerializeField]
        private NetworkParameters networkParametersIOS;
        [SerializeField]
        private NetworkParameters networkParametersAndroid;
        [SerializeField]
        private NetworkParameters networkParametersWindows;
        void OnEnable()
        {
            // Only the first enabled manager becomes the shared instance; later ones leave
            // Instance and RestAPI as they are.
            if (Instance == null)
            {
                Instance = this;
#if UNITY_IOS
                RestAPI = new RestAPI(networkParametersIOS);
#elif UNITY_STANDALONE_WIN || UNITY_WSA
                RestAPI = new RestAPI(networkParametersWindows);
#else
                RestAPI = new RestAPI(networkParametersAndroid);
#endif
            }
        }

        void OnApplicationQuit()
        {
        }


    }
}
