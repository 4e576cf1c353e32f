// Stands in for the marking machine's own work: the trigger words, the SD card copies and the
// marking itself, done at once as plain copies.
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.Communication;
using static VellaTro.MarkinBox.Sketchbook.MBMemories;
using SerialConsts = VellaTro.MarkinBox.Sketchbook.Serial.Consts;
using FileConsts = VellaTro.MarkinBox.Sketchbook.MBFile.Consts;

namespace MarkinBoxMachine
{
    public partial class MarkinBoxMachine
    {
        const int BytesOfSerialSettings = SerialConsts.NumOfSerial * SerialConsts.BytesOfSerialSetting;
        const int BytesOfFileNames = Sizes.NumOfFiles * Sizes.WordsOfFileName * 2;

        int pinX;
        int pinY;

        /// <summary>
        /// Runs what the written words trigger; each trigger word is cleared when done. False
        /// when an operation could not be run.
        /// </summary>
        bool RunWritten(int address, int bytes)
        {
            bool Written(MemoryAddress a) => a.Address >= address && a.Address < address + bytes && Word(a.Address) != 0;
            var ok = true;
            if (Written(Addresses.CommonOperation))
            {
                ok = RunCommonOperation(Word(Addresses.CommonOperation.Address));
                SetWord(Addresses.CommonOperation, 0);
            }
            if (Written(Addresses.SettingPermanentMarkingFileNoToSdCard))
            {
                Array.Copy(memory, Addresses.PermanentMarkingFileNo.Address, sdCard, Addresses.SdCard.PermanentMarkingFileNo, 2);
                SetWord(Addresses.SettingPermanentMarkingFileNoToSdCard, 0);
            }
            if (Written(Addresses.SettingMachineModelNoToSdCard))
            {
                Array.Copy(memory, Addresses.MachineModelNo.Address, sdCard, Addresses.SdCard.MachineModelNo, 2);
                SetWord(Addresses.SettingMachineModelNoToSdCard, 0);
            }
            if (Written(Addresses.PinIsMoving))
            {
                pinX += Word(Addresses.OptionsOfPinMoving.Address);
                pinY += Word(Addresses.OptionsOfPinMoving.Increment(1).Address);
                SetWord(Addresses.MarkingHeadPinIsAtOrigin, (short)(pinX == 0 && pinY == 0 ? 1 : 0));
                SetWord(Addresses.PinIsMoving, 0);
            }
            if (Written(Addresses.MovingHeadToOrigin))
            {
                pinX = 0;
                pinY = 0;
                SetWord(Addresses.MarkingHeadPinIsAtOrigin, 1);
                SetWord(Addresses.MovingHeadToOrigin, 0);
            }
            if (Written(Addresses.MarkingStatus) && Word(Addresses.MarkingStatus.Address) == (short)MarkingStatus.Marking)
            {
                StartMarking();
            }
            return ok;
        }

        bool RunCommonOperation(short code)
        {
            var fileIndex = Word(Addresses.RemoteMarkingFileNo.Address) - 1;
            switch (code)
            {
                case 0x03:
                case 0x14:
                    var info = Addresses.SdCardDataWritingInfo.Address;
                    var sd = BigEndianBitConverter.ToInt32(memory, info);
                    var mem = BigEndianBitConverter.ToInt32(memory, info + 4);
                    var size = BigEndianBitConverter.ToInt32(memory, info + 12);
                    return code == 0x03 ? Copy(sdCard, sd, memory, mem, size) : Copy(memory, mem, sdCard, sd, size);
                case 0x97:
                    var fieldIndex = Word(Addresses.FieldIndexOfRemoteSdCardFile.Address);
                    if (fileIndex < 0 || fileIndex >= Sizes.NumOfFiles || fieldIndex < 0 || fieldIndex >= Sizes.MaxNumOfField)
                    {
                        return false;
                    }
                    var offset = fieldIndex * FileConsts.NumofFieldBytes;
                    return Copy(sdCard, Addresses.SdCard.FileBlock.StartOfFile(fileIndex) + offset,
                        memory, Addresses.CurrentFile.Address + offset, FileConsts.NumofFieldBytes);
                case 0x0D:
                    for (var i = 0; i < Sizes.NumOfFiles; i++)
                    {
                        Copy(sdCard, SdFileMap(i), memory, Addresses.RemoteFileMaps.Increment(i).Address, 2);
                    }
                    return true;
                case 0x13:
                    return Copy(sdCard, Addresses.SdCard.FileNames, memory, Addresses.RemoteFileNames.Address, BytesOfFileNames);
                case 0x12:
                    return Copy(memory, Addresses.RemoteFileNames.Address, sdCard, Addresses.SdCard.FileNames, BytesOfFileNames);
                case 0x16:
                case 0x17:
                    var fileNo = Word(Addresses.SerialSettingsFileNo.Address);
                    if (fileNo < 0 || fileNo > Sizes.NumOfFiles)
                    {
                        return false;
                    }
                    var slot = Addresses.SdCard.SerialSettings + fileNo * BytesOfSerialSettings;
                    var settings = Addresses.SerialSettings.Address;
                    return code == 0x16 ? Copy(sdCard, slot, memory, settings, BytesOfSerialSettings) : Copy(memory, settings, sdCard, slot, BytesOfSerialSettings);
                case 0x0A:
                    return Copy(memory, Addresses.BasicSettings.Address, sdCard, Addresses.SdCard.BasicSettings, 6);
                case 0x02:
                case 0x04:
                    if (fileIndex < 0 || fileIndex >= Sizes.NumOfFiles)
                    {
                        return false;
                    }
                    var first = fileIndex / Sizes.NumOfFileMapsInWorkSpace * Sizes.NumOfFileMapsInWorkSpace;
                    for (var i = 0; i < Sizes.NumOfFileMapsInWorkSpace && first + i < Sizes.NumOfFiles; i++)
                    {
                        var work = Addresses.FileMapWorkSpace.Increment(i).Address;
                        if (code == 0x02)
                        {
                            Copy(sdCard, SdFileMap(first + i), memory, work, 2);
                        }
                        else
                        {
                            Copy(memory, work, sdCard, SdFileMap(first + i), 2);
                        }
                    }
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Where a file's number of fields is on the SD card.
        /// </summary>
        static int SdFileMap(int fileIndex)
        {
            return Addresses.SdCard.FileBlock.StartOfFileMap(fileIndex) + Sizes.SdCard.FileMapBlock.FileMapIndexInBlock(fileIndex) * 4;
        }

        static bool Copy(byte[] from, int fromIndex, byte[] to, int toIndex, int size)
        {
            if (fromIndex < 0 || toIndex < 0 || size < 0 || fromIndex + size > from.Length || toIndex + size > to.Length)
            {
                return false;
            }
            Array.Copy(from, fromIndex, to, toIndex, size);
            return true;
        }

        void StartMarking()
        {
            if (AlertToRaise != 0)
            {
                SetWord(Addresses.Alert, AlertToRaise);
                SetWord(Addresses.MarkingResult, (short)MarkingResult.NG);
                SetWord(Addresses.MarkingStatus, (short)MarkingStatus.NotMarking);
            }
            else if (StopMarking)
            {
                SetWord(Addresses.MarkingPausingStatus, (short)MarkingPausingStatus.Stopping);
            }
            else if (PauseMarking)
            {
                SetWord(Addresses.MarkingPausingStatus, (short)MarkingPausingStatus.Pausing);
            }
            else
            {
                FinishMarking();
            }
        }

        /// <summary>
        /// Ends a paused marking: the fields are marked.
        /// </summary>
        public void Resume()
        {
            lock (memory)
            {
                if (Word(Addresses.MarkingPausingStatus.Address) == (short)MarkingPausingStatus.Pausing)
                {
                    SetWord(Addresses.MarkingPausingStatus, (short)MarkingPausingStatus.NotPausing);
                    FinishMarking();
                }
            }
        }

        void FinishMarking()
        {
            var count = Math.Min((int)Word(Addresses.NumOfFieldOfCurrentFile.Address), Sizes.MaxNumOfField);
            var fields = new List<MBData>();
            for (var i = 0; i < count; i++)
            {
                var at = Addresses.CurrentFile.Address + i * FileConsts.NumofFieldBytes;
                fields.Add(new MBData(memory.Skip(at).Take(FileConsts.NumofFieldBytes).ToArray()));
            }
            Markings.Add(fields);
            SetWord(Addresses.MarkingResult, (short)MarkingResult.OK);
            SetWord(Addresses.MarkingStatus, (short)MarkingStatus.NotMarking);
        }
    }
}
