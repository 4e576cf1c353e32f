// Stands in for Android.Widget.Orientation of Mono.Android: how a group lays out its children.
namespace Android.Widget
{
	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1,
	}
}
