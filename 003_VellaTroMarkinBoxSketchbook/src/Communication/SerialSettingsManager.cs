using System.Threading.Tasks;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Saves the machine's current serial settings as those of a file.
    /// </summary>
    public class SerialSettingsManager
    {
        static SerialSettingsManager _Instance = new SerialSettingsManager();
        public static SerialSettingsManager Instance { get { return _Instance; } }

        public async Task<bool> Save(int fileNumber)
        {
            if (!(await CommandExecuter.SetSerialSettingsFileNo((short)fileNumber)).IsOk)
            {
                return false;
            }
            return (await CommandExecuter.SaveSerialSettingsOfFileToSdCard()).IsOk;
        }
    }
}
