namespace VellaTro.MarkinBox.Sketchbook.Tables
{
    /// <summary>
    /// The machine models, by model number, and the one in use: the first row, the default.
    /// </summary>
    public static class MachineModelNoManager
    {
        public sealed class MachineModel
        {
            readonly IntSize2D latticeSize;

            internal MachineModel(int latticeWidth, int latticeHeight)
            {
                this.latticeSize = new IntSize2D(latticeWidth, latticeHeight);
            }

            /// <summary>
            /// The canvas in lattice units: it spans 0 to X across and 0 to Y down.
            /// </summary>
            public IntSize2D LatticeSize() => latticeSize;
        }

        static readonly MachineModel[] Models =
        {
            new MachineModel(100, 100),
            new MachineModel(160, 100),
            new MachineModel(200, 200),
        };

        public static MachineModel Get() => Models[0];
    }
}
