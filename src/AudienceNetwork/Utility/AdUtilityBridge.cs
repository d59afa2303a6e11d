/*
 * Supplies screen-size figures to the ad code through one shared IAdUtilityBridge, chosen once
 * when the class loads. On the macOS editor it is this class, which returns fixed numbers; every
 * other platform gets AdUtilityBridgeAndroid.
 */
using UnityEngine;

namespace AudienceNetwork.Utility
{
    internal class AdUtilityBridge : IAdUtilityBridge
    {
        static public readonly IAdUtilityBridge Instance = createInstance();

        internal AdUtilityBridge()
        {
        }

        static private IAdUtilityBridge createInstance()
        {
            if (Application.platform != RuntimePlatform.OSXEditor)
            {
                return new AdUtilityBridgeAndroid();
            }
            return new AdUtilityBridge();
        }

        public virtual double deviceWidth()
        {
            return 2208;
        }

        public virtual double deviceHeight()
        {
            return 1242;
        }

        public virtual double width()
        {
            return 1104;
        }

        public virtual double height()
        {
            return 621;
        }

        /// <summary>
        /// The fixed width and height are half of deviceWidth and deviceHeight (2208 / 2 = 1104,
        /// 1242 / 2 = 621), and convert returns 2 whatever it is given.
        /// </summary>
        public virtual double convert(double deviceSize)
        {
            return 2;
        }

        public virtual void prepare() { }
    }
}
