using System;

namespace VellaTro.MarkinBox.Sketchbook.UnitConverter
{
    public static class Degrees
    {
        /// <summary>
        /// 180 degrees give π radians.
        /// </summary>
        public static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
    }
}
