using System.Threading.Tasks;
using static VellaTro.MarkinBox.Sketchbook.MBMemories;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Keeps the machine's file names and file maps (number of fields of each file). Index 255
    /// is the permanent-marking file.
    /// </summary>
    public class RemoteFileManager
    {
        public const int PermanentMarkingFileIndex = 255;

        static RemoteFileManager _Instance = new RemoteFileManager();
        public static RemoteFileManager Instance { get { return _Instance; } }

        public bool DidLoadFileInfos { get; private set; }
        public string[] FileNames { get; private set; } = new string[Sizes.NumOfFiles];
        public short[] FileMaps { get; private set; } = new short[Sizes.NumOfFiles];

        /// <summary>
        /// Has the machine load names and maps from its SD card (once after power-up), then reads
        /// them.
        /// </summary>
        public async Task<bool> LoadFileInfos()
        {
            await CommandExecuter.LoadFileNameAndMapOnSdCard();
            var names = await CommandExecuter.ReadRemoteFileNames();
            var maps = await CommandExecuter.ReadRemoteFileMaps();
            var permanent = await CommandExecuter.ReadRemoteFileMap(PermanentMarkingFileIndex);
            if (!names.IsOk || !maps.IsOk || !permanent.IsOk)
            {
                return false;
            }
            names.Value.CopyTo(FileNames);
            maps.Value.CopyTo(FileMaps);
            FileMaps[PermanentMarkingFileIndex] = permanent.Value;
            DidLoadFileInfos = true;
            return true;
        }

        public async Task<bool> SetFileMap(int fileIndex, int numOfField)
        {
            FileMaps[fileIndex] = (short)numOfField;
            return (await CommandExecuter.SetRemoteFileMap(fileIndex, (short)numOfField)).IsOk;
        }

        /// <summary>
        /// Saves the names in the machine's memory to its SD card, and the kept maps into the SD
        /// card's blocks of file maps.
        /// </summary>
        public async Task<bool> SaveFileNameAndFileMapToSdCard()
        {
            if (!(await CommandExecuter.SaveFileNameToSdCard()).IsOk)
            {
                return false;
            }
            var inBlock = Sizes.SdCard.FileMapBlock.NumOfFileMapsInBlock;
            for (var first = 0; first < Sizes.NumOfFiles; first += inBlock)
            {
                var start = Addresses.SdCard.FileBlock.StartOfFileMap(first);
                var exchange = Addresses.SdCardDataExchangeArea.FileMap.Address;
                var size = Sizes.SdCard.FileMapBlock.Bytes;
                var ok = (await CommandExecuter.SetSdCardDataWritingInfo(start, exchange, size)).IsOk
                    && (await CommandExecuter.LoadValueFromSdCard()).IsOk;
                for (var i = first; ok && i < first + inBlock && i < Sizes.NumOfFiles; i++)
                {
                    ok = (await CommandExecuter.SetNumOfFieldToSdCardDataExchangeArea(i, FileMaps[i])).IsOk;
                }
                if (!ok || !(await CommandExecuter.SaveValueToSdCard()).IsOk)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
