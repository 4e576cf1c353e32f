// Stands in for Android.Util.IAttributeSet of Mono.Android: the XML attributes a view is inflated with.
using Android.Runtime;

namespace Android.Util
{
	public interface IAttributeSet : IJavaObject
	{
	}
}
