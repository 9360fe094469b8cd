// Stand-in for an Android ad SDK (UnityAndroid.MobilecoreAndroid): empty, as only a field names it.
namespace UnityAndroid
{
    public class MobilecoreAndroid
    {
    }
}
