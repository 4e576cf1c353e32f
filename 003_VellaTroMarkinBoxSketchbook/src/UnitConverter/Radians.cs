using System;

namespace VellaTro.MarkinBox.Sketchbook.UnitConverter
{
    public static class Radians
    {
        /// <summary>
        /// π radians give 180 degrees.
        /// </summary>
        public static double ToDegrees(double radians) => radians * 180.0 / Math.PI;
    }
}
