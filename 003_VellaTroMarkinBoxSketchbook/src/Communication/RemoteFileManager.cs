using System.Threading.Tasks;
using static VellaTro.MarkinBox.Sketchbook.MBMemories;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Keeps the machine's file maps (number of fields of each file) and saves them with its file
    /// names. Index 255 is the permanent-marking file.
    /// </summary>
    public class RemoteFileManager
    {
        const int PermanentMarkingFileIndex = 255;

        static RemoteFileManager _Instance = new RemoteFileManager();
        public static RemoteFileManager Instance { get { return _Instance; } }

        public bool DidLoadFileInfos { get; private set; }
        readonly short[] fileMaps = new short[Sizes.NumOfFiles];

        /// <summary>
        /// Has the machine load names and maps from its SD card (once after power-up), then reads
        /// the maps.
        /// </summary>
        public async Task<bool> LoadFileInfos()
        {
            await CommandExecuter.LoadFileNameAndMapOnSdCard();
            var maps = await CommandExecuter.ReadRemoteFileMaps();
            var permanent = await CommandExecuter.ReadRemoteFileMap(PermanentMarkingFileIndex);
            if (!maps.IsOk || !permanent.IsOk)
            {
                return false;
            }
            maps.Value.CopyTo(fileMaps);
            fileMaps[PermanentMarkingFileIndex] = permanent.Value;
            DidLoadFileInfos = true;
            return true;
        }

        public async Task<bool> SetFileMap(int fileIndex, int numOfField)
        {
            fileMaps[fileIndex] = (short)numOfField;
            return (await CommandExecuter.SetRemoteFileMap(fileIndex, (short)numOfField)).IsOk;
        }

        /// <summary>
        /// Reads the machine's current names and maps again, then saves the names to its SD card
        /// and the maps into the SD card's blocks of file maps.
        /// </summary>
        public async Task<bool> SaveFileNameAndFileMapToSdCard()
        {
            if (!await LoadFileInfos() || !(await CommandExecuter.SaveFileNameToSdCard()).IsOk)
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
                    ok = (await CommandExecuter.SetNumOfFieldToSdCardDataExchangeArea(i, fileMaps[i])).IsOk;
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
