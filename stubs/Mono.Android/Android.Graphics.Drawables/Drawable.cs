// Stands in for Android.Graphics.Drawables.Drawable of Mono.Android, as the rounded shape a segment is
// drawn with: made from a drawable resource, filled and stroked with a colour, with 8 corner radii.
namespace Android.Graphics.Drawables
{
	public sealed class Drawable
	{
		readonly float[] cornerRadii;

		internal Drawable(int id, int color, int strokeColor, float[] cornerRadii)
		{
			Id = id;
			Color = color;
			StrokeColor = strokeColor;
			this.cornerRadii = (float[])cornerRadii.Clone();
		}

		/// <summary>Id of the drawable resource it was made from.</summary>
		public int Id { get; }

		/// <summary>Fill colour (ARGB).</summary>
		public int Color { get; }

		/// <summary>Border colour (ARGB).</summary>
		public int StrokeColor { get; }

		/// <summary>x and y radius of the top-left, top-right, bottom-right and bottom-left corner.</summary>
		public float[] GetCornerRadii()
		{
			return (float[])cornerRadii.Clone();
		}
	}
}
