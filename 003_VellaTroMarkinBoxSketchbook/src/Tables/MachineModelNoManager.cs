using System.Linq;

namespace VellaTro.MarkinBox.Sketchbook.Tables
{
    /// <summary>
    /// The machine models by model number, and the one in use. The first row is the default: it
    /// is in use until Set picks another, and Set falls back to it for a number not in the table.
    /// </summary>
    public static class MachineModelNoManager
    {
        public sealed class MachineModel
        {
            readonly IntSize2D latticeSize;

            public short No { get; }

            internal MachineModel(short no, int latticeWidth, int latticeHeight)
            {
                this.No = no;
                this.latticeSize = new IntSize2D(latticeWidth, latticeHeight);
            }

            /// <summary>
            /// The canvas in lattice units: it spans 0 to X across and 0 to Y down.
            /// </summary>
            public IntSize2D LatticeSize() => latticeSize;
        }

        static readonly MachineModel[] Models =
        {
            new MachineModel(0, 100, 100),
            new MachineModel(1, 160, 100),
            new MachineModel(2, 200, 200),
        };

        static MachineModel current = Models[0];

        public static MachineModel Get() => current;

        public static void Set(short no) => current = Models.FirstOrDefault(model => model.No == no) ?? Models[0];
    }
}
