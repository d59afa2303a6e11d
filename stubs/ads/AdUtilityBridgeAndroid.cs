// A stand-in for the Audience Network SDK's utility bridge: the interface that AdUtilityBridge
// implements, and its Android subclass, which adds nothing, as there is no Android device here.
namespace AudienceNetwork.Utility
{
    public interface IAdUtilityBridge
    {
        double deviceWidth();
        double deviceHeight();
        double width();
        double height();
        double convert(double deviceSize);
        void prepare();
    }

    internal class AdUtilityBridgeAndroid : AdUtilityBridge
    {
    }
}
