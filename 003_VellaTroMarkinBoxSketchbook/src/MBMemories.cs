namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// The marking machine's memory map. Memory addresses count bytes of the word memory; SD card
    /// addresses count bytes of the card. Every value is a big-endian word unless stated.
    /// </summary>
    public static class MBMemories
    {
        public static class Addresses
        {
            /// <summary>
            /// Trigger word: the machine runs the operation written here, then clears it to 0.
            /// </summary>
            public static readonly MemoryAddress CommonOperation = new MemoryAddress(0x0000);
            public static readonly MemoryAddress Alert = new MemoryAddress(0x0002);
            public static readonly MemoryAddress MarkingMode = new MemoryAddress(0x0004);
            /// <summary>
            /// Writing Marking here starts a marking of CurrentFile.
            /// </summary>
            public static readonly MemoryAddress MarkingStatus = new MemoryAddress(0x0006);
            public static readonly MemoryAddress MarkingPausingStatus = new MemoryAddress(0x0008);
            public static readonly MemoryAddress MarkingResult = new MemoryAddress(0x000A);
            public static readonly MemoryAddress HeadButtonMarkingAbility = new MemoryAddress(0x000C);
            /// <summary>
            /// File number (file index + 1) that operation 0x97 loads from, and whose block of file
            /// maps operations 0x02 / 0x04 move.
            /// </summary>
            public static readonly MemoryAddress RemoteMarkingFileNo = new MemoryAddress(0x000E);
            public static readonly MemoryAddress FieldIndexOfRemoteSdCardFile = new MemoryAddress(0x0010);
            public static readonly MemoryAddress NumOfFieldOfCurrentFile = new MemoryAddress(0x0012);
            public static readonly MemoryAddress PermanentMarkingFileNo = new MemoryAddress(0x0014);
            /// <summary>
            /// Trigger word: copies PermanentMarkingFileNo to the SD card.
            /// </summary>
            public static readonly MemoryAddress SettingPermanentMarkingFileNoToSdCard = new MemoryAddress(0x0016);
            public static readonly MemoryAddress MachineModelNo = new MemoryAddress(0x0018);
            /// <summary>
            /// Trigger word: copies MachineModelNo to the SD card.
            /// </summary>
            public static readonly MemoryAddress SettingMachineModelNoToSdCard = new MemoryAddress(0x001A);
            public static readonly MemoryAddress FilesDidLoadFromSdCard = new MemoryAddress(0x001C);
            public static readonly MemoryAddress SerialSettingsFileNo = new MemoryAddress(0x001E);
            public static readonly MemoryAddress MarkingHeadPinIsAtOrigin = new MemoryAddress(0x0020);
            /// <summary>
            /// Trigger word: moves the pin back to its origin.
            /// </summary>
            public static readonly MemoryAddress MovingHeadToOrigin = new MemoryAddress(0x0022);
            /// <summary>
            /// Trigger word: moves the pin by OptionsOfPinMoving.
            /// </summary>
            public static readonly MemoryAddress PinIsMoving = new MemoryAddress(0x0024);
            /// <summary>
            /// The basic settings (BSDEnabled, Exclusion, Barcode1WayMarkingMode): 3 words that
            /// operation 0x0A saves to the SD card.
            /// </summary>
            public static readonly MemoryAddress BasicSettings = new MemoryAddress(0x0026);
            public static readonly MemoryAddress BSDEnabled = new MemoryAddress(0x0026);
            public static readonly MemoryAddress Exclusion = new MemoryAddress(0x0028);
            public static readonly MemoryAddress Barcode1WayMarkingMode = new MemoryAddress(0x002A);
            /// <summary>
            /// x pulses, y pulses, speed, mode, interval: 5 words.
            /// </summary>
            public static readonly MemoryAddress OptionsOfPinMoving = new MemoryAddress(0x0030);
            /// <summary>
            /// SD address, memory address, 0, size in bytes: 4 big-endian ints used by 0x03 / 0x14.
            /// </summary>
            public static readonly MemoryAddress SdCardDataWritingInfo = new MemoryAddress(0x0040);
            /// <summary>
            /// The number of shifts, then CalendarShiftReplacements.
            /// </summary>
            public static readonly MemoryAddress NumOfCalendarShiftReplacements = new MemoryAddress(0x0060);
            public static readonly MemoryAddress CalendarShiftReplacements = new MemoryAddress(0x0062);
            /// <summary>
            /// Year (10 words), month (12 words) and day (31 words) replacement characters, one a
            /// word, in that order.
            /// </summary>
            public static readonly MemoryAddress CalendarYmdReplacements = new MemoryAddress(0x0080);
            public static readonly MemoryAddress CalendarYearReplacements = new MemoryAddress(0x0080);
            public static readonly MemoryAddress CalendarMonthReplacements = new MemoryAddress(0x0094);
            public static readonly MemoryAddress CalendarDayReplacements = new MemoryAddress(0x00AC);
            public static readonly MemoryAddress SerialSettings = new MemoryAddress(0x0100);
            public static readonly MemoryAddress SerialCounters = new MemoryAddress(0x0140);
            /// <summary>
            /// 24 file maps, one word each.
            /// </summary>
            public static readonly MemoryAddress FileMapWorkSpace = new MemoryAddress(0x0200);
            /// <summary>
            /// The number of fields of each file, one word a file.
            /// </summary>
            public static readonly MemoryAddress RemoteFileMaps = new MemoryAddress(0x0400);
            /// <summary>
            /// The name of each file, 16 words a file.
            /// </summary>
            public static readonly MemoryAddress RemoteFileNames = new MemoryAddress(0x0800);
            /// <summary>
            /// The fields to mark, 88 words a field.
            /// </summary>
            public static readonly MemoryAddress CurrentFile = new MemoryAddress(0x3000);

            public static class SdCardDataExchangeArea
            {
                /// <summary>
                /// Room for one block of SD file maps.
                /// </summary>
                public static readonly MemoryAddress FileMap = new MemoryAddress(0x6000);
                /// <summary>
                /// Room for one SD file.
                /// </summary>
                public static readonly MemoryAddress File = new MemoryAddress(0x6200);

                public static MemoryAddress Field(int fieldIndex)
                {
                    return File.Increment(fieldIndex * MBFile.Consts.NumofFieldWords);
                }
            }

            /// <summary>
            /// The SD card's layout.
            /// </summary>
            public static class SdCard
            {
                /// <summary>
                /// The basic settings, as in memory.
                /// </summary>
                public const int BasicSettings = 0x0000;
                public const int MachineModelNo = 0x0010;
                public const int PermanentMarkingFileNo = 0x0012;
                public const int FileNames = 0x0200;
                /// <summary>
                /// The serial settings of each file number (0 to 256), 64 bytes each.
                /// </summary>
                public const int SerialSettings = 0x2400;

                public static class FileBlock
                {
                    /// <summary>
                    /// Blocks of file maps, then the files.
                    /// </summary>
                    public const int FileMaps = 0x8000;
                    public const int Files = FileMaps + Sizes.SdCard.FileMapBlock.Bytes * Sizes.SdCard.FileMapBlock.NumOfBlocks;

                    /// <summary>
                    /// The start of the block of file maps that holds this file's map.
                    /// </summary>
                    public static int StartOfFileMap(int fileIndex)
                    {
                        return FileMaps + fileIndex / Sizes.SdCard.FileMapBlock.NumOfFileMapsInBlock * Sizes.SdCard.FileMapBlock.Bytes;
                    }

                    public static int StartOfFile(int fileIndex)
                    {
                        return Files + fileIndex * Sizes.SdCard.BytesOfFile;
                    }
                }
            }
        }

        public static class Sizes
        {
            /// <summary>
            /// The word memory, in bytes.
            /// </summary>
            public const int Memory = 0x8600;
            public const int MaxNumOfField = 51;
            public const int NumOfFiles = 256;
            public const int WordsOfFileName = 16;
            public const int NumOfFileMapsInWorkSpace = 24;
            public const int WordsOfCalendarShift = 5;
            public const int NumOfCalendarShifts = 3;
            public const int NumOfCalendarYears = 10;
            public const int NumOfCalendarMonths = 12;
            public const int NumOfCalendarDays = 31;

            public static class SdCard
            {
                /// <summary>
                /// Room for MaxNumOfField fields, rounded up to whole 512-byte blocks.
                /// </summary>
                public const int BytesOfFile = 0x2400;
                public const int Total = Addresses.SdCard.FileBlock.Files + BytesOfFile * NumOfFiles;

                public static class FileMapBlock
                {
                    public const int Bytes = 512;
                    public const int NumOfBlocks = 2;
                    /// <summary>
                    /// A file map takes 2 words (4 bytes) on the card; its first word is the number
                    /// of fields.
                    /// </summary>
                    public const int NumOfFileMapsInBlock = 128;

                    public static int FileMapIndexInBlock(int fileIndex)
                    {
                        return fileIndex % NumOfFileMapsInBlock;
                    }
                }
            }
        }
    }
}
