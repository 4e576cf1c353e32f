/*
 * Drives a marking device by reading and writing words in its memory, with every command run
 * through CommandTaskManager. Each low-level method builds one ReadingCommandBuilder or
 * WritingCommandBuilder for an address from Addresses. It sends the command through Read or Write
 * and wraps the raw bytes in a typed response. SD card work is done by writing an operation code
 * to Addresses.CommonOperation and then polling that address with WaitToFinishWriting until the
 * device changes it. Higher-level methods chain these calls with short delays to load and save
 * files on the SD card, to set up direct, MB-mode or permanent marking, and to poll a marking run
 * to its end. Most chains stop at the first response that is not IsOk and return false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using VellaTro.MarkinBox.Sketchbook.Drivers;
using VellaTro.MarkinBox.Sketchbook;
using static VellaTro.MarkinBox.Sketchbook.MBMemories;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Every member is static, and the class keeps no fields besides two constants, so methods can
    /// be called from anywhere. Callers still have to respect the call order of the multi-step
    /// sequences below, because each sequence leaves device memory in an intermediate state between
    /// steps.
    /// </summary>
    public class CommandExecuter
    {
        /// <summary>
        /// Budget in milliseconds for WaitToFinishWriting, measured against Environment.TickCount.
        /// It is separate from the 5000 or 10000 passed to each command's Build, and it bounds only
        /// the polling loop as a whole.
        /// </summary>
        const int TimeOut = 3000;

        /// <summary>
        /// Copies one stored file from the SD card into the device's current marking file, one
        /// field at a time. The device file number is one-based, so fileIndex 4 selects file number
        /// 5. The method returns true on every path that does not throw, so callers cannot detect a
        /// failed step from the result.
        /// </summary>
        public static async Task<bool> LoadFileFromSdCard(int fileIndex)
        {
            await SetRemoteMarkingFileNo((short)(fileIndex + 1));
            await Task.Delay(50);
            var numOfField = 0;
            // The field count comes from the file map entry at fileIndex. If the read fails,
            // numOfField stays 0, the field loop is skipped, and 0 is still written as the current
            // file's field count.
            var fileMap = await ReadRemoteFileMap(fileIndex);
            if (fileMap.IsOk)
            {
                numOfField = fileMap.Value;
            }
            await Task.Delay(50);
            // A count above Sizes.MaxNumOfField is treated as 0, so an out-of-range map entry
            // loads no fields instead of looping over too many.
            numOfField = (numOfField > Sizes.MaxNumOfField) ? 0 : numOfField;
            Log.Info("[LoadingFileFromSdCard] " + string.Format("フィールド数：{0}", numOfField.ToString()));
            for (var fieldIndex = 0; fieldIndex < numOfField; fieldIndex++)
            {
                // The field index is written before the load command is issued, and each command's
                // polling finishes before the next index is set. Changing this order would make
                // the load read a different field.
                await SetFieldIndexOfRemoteSdCardFile((short)fieldIndex);
                await Task.Delay(50);
                await LoadFieldFromSdCard();
                await Task.Delay(50);
            }
            // The field count is written only after every field has been loaded, and the mode is
            // then switched to Direct.
            await SetNumOfFieldOfCurrentMarkingFile((short)numOfField);
            await Task.Delay(50);
            await SetMarkingMode(MarkingMode.Direct);
            await Task.Delay(50);
            return true;
        }

        /// <summary>
        /// Loads the SD card's file map and file names into device memory only when the device flag
        /// at FilesDidLoadFromSdCard reads 0. When the flag is nonzero the method does nothing. It
        /// returns true on every path that does not throw.
        /// </summary>
        public static async Task<bool> LoadFileNameAndMapOnSdCard()
        {
            var response = await ReadFlagFileLoadedFromSdCard();
            if (response.Value == 0)
            {
                await Task.Delay(50);
                // The flag is set to 1 before the two load commands run. Any later call therefore
                // skips the loads, whether or not these loads finished.
                await SetFlagFileLoadedFromSdCard(1);
                await Task.Delay(100);
                await LoadFileMapFromSdCard();
                await Task.Delay(100);
                await LoadFileNamesFromSdCard();
                await Task.Delay(100);
            }
            return true;
        }

        /// <summary>
        /// Reads the current marking file back as a list of MBData, one read per field. A failed
        /// count read, or a count of 0, yields an empty list. A field whose read fails is skipped,
        /// so the list can be shorter than the count and later fields move to lower positions.
        /// </summary>
        public static async Task<List<MBData>> ReadCurrentFile()
        {
            var result = new List<MBData>();
            var resNumOfField = await ReadNumOfFieldInCurrentFile();
            if (!resNumOfField.IsOk)
            {
                Log.Debug("[Reader - ReadCurrentFile] フィールド数が0のため、ファイルの読み込みを終了します。");
                return result;
            }
            Log.Debug("[Reader - ReadCurrentFile] フィールド数 ... " + resNumOfField.Value.ToString());
            for (var i = 0; i < resNumOfField.Value; i++)
            {
                var v = await ReadFieldOfCurrentFile(i);
                if (v.IsOk)
                {
                    result.Add(v.Value);
                }
            }
            return result;
        }
            
        /// <summary>
        /// Writes the count only into the RemoteFileMaps word for fileIndex in device memory, and
        /// sends no SD card operation command. The result is just that write's IsOk.
        /// </summary>
        public static async Task<bool> SaveFileMapToSdCard(int fileIndex, int numOfField)
        {
            return (await SetRemoteFileMap(fileIndex, (short)numOfField)).IsOk;
        }

        /// <summary>
        /// Saves fields as file fileIndex on the SD card by read-modify-write through the exchange
        /// area. First the file map block that holds this file's entry is loaded, patched with the
        /// new count and saved back. Then the file's existing data is loaded in 512-byte chunks,
        /// each field is written over it, and the same chunks are saved back. Any failing step
        /// returns false and leaves the card partly written. With an empty list only the map entry
        /// changes, set to 0.
        /// </summary>
        public static async Task<bool> SaveFileToSdCard(int fileIndex, List<MBData> fields)
        {
            // Sets the SD card address, the exchange area address and the size used by the next
            // LoadValueFromSdCard or SaveValueToSdCard. Every load and save below is preceded by
            // this call.
            if (!(await SetSdCardDataWritingInfo(Addresses.SdCard.FileBlock.StartOfFileMap(fileIndex), Addresses.SdCardDataExchangeArea.FileMap.Address, Sizes.SdCard.FileMapBlock.Bytes)).IsOk)
            {
                return false;
            }
            await Task.Delay(50);
            // The whole block is loaded first, so the other files' map entries in the same block
            // are written back unchanged when the block is saved.
            if (!(await LoadValueFromSdCard()).IsOk)
            {
                return false;
            }
            await Task.Delay(50);
            if (!(await SetNumOfFieldToSdCardDataExchangeArea(fileIndex, (short)fields.Count)).IsOk)
            {
                return false;
            }
            await Task.Delay(50);
            if (!(await SaveValueToSdCard()).IsOk)
            {
                return false;
            }
            await Task.Delay(50);

            // Total bytes of field data to transfer. With a field size of 200 bytes and 3 fields
            // this is 600, and both chunk loops run at offsets 0 and 512. The second chunk still
            // moves a full 512 bytes, so bytes past the last field keep their SD card contents.
            var bytesOfFields = fields.Count * MBFile.Consts.NumofFieldBytes;
            // Loading the existing chunks before the fields are written keeps whatever follows the
            // last field inside the final chunk, because that chunk is saved back whole.
            for (var i = 0; i < bytesOfFields; i += 512)
            {
                if (!(await SetSdCardDataWritingInfo(Addresses.SdCard.FileBlock.StartOfFile(fileIndex) + i, Addresses.SdCardDataExchangeArea.File.Address + i, 512)).IsOk)
                {
                    return false;
                }
                await Task.Delay(50);
                if (!(await LoadValueFromSdCard()).IsOk)
                {
                    return false;
                }
                await Task.Delay(50);
            }
            // Each field is binarized into its own slot of the exchange area. This happens only
            // after all chunks were loaded, so the loaded data does not overwrite the new fields.
            for (var i = 0; i < fields.Count; i++)
            {
                if (!(await SetFileToSdCardDataExchangeArea(i, fields[i])).IsOk)
                {
                    return false;
                }
                await Task.Delay(50);
            }
            // Uses the same chunk addresses and sizes as the load loop, this time saving the
            // exchange area back to the card.
            for (var i = 0; i < bytesOfFields; i += 512)
            {
                if (!(await SetSdCardDataWritingInfo(Addresses.SdCard.FileBlock.StartOfFile(fileIndex) + i, Addresses.SdCardDataExchangeArea.File.Address + i, 512)).IsOk)
                {
                    return false;
                }
                await Task.Delay(50);
                if (!(await SaveValueToSdCard()).IsOk)
                {
                    return false;
                }
                await Task.Delay(50);
            }

            return true;
        }

        /// <summary>
        /// Writes the model number into device memory first, then triggers storing it to the SD
        /// card. Reversing the two steps would store the previous number.
        /// </summary>
        public static async Task<bool> SaveMachineModelNo(short number)
        {
            if (!(await SetMachineModelNo(number)).IsOk)
            {
                return false;
            }
            if (!(await SetMachineModelNoToSdCard()).IsOk)
            {
                return false;
            }
            return true;
        }

        // 1. 打刻モード
        public static async Task<bool> SetUpMarking(List<MBData> fields, bool isTestMode)
        {
            // A null or empty list returns false before any command is sent. Otherwise the device
            // is put into Direct mode, its file numbers, alert and pause state are reset, and the
            // fields and their count are written. In test mode each field's power and speed are
            // then overridden.
            if (fields == null || fields.Count == 0)
            {
                Log.Debug("[StartingMarking - Execute] フィールド数が0のため、打刻をスキップします。");
                return false;
            }

            if ((await SetMarkingMode(MarkingMode.Direct)).IsOk)
            {
                Log.Debug("[StartingMarking - Execute] 成功しました ... SettingMarkingMode");
            }
            else
            {
                Log.Debug("[StartingMarking - Execute] 失敗しました ... SettingMarkingMode");
                return false;
            }

            // Writes 999 as the remote marking file number, the same value SetupMBModeMarking
            // writes. StartMarking writes 0 here after a successful run.
            if ((await SetRemoteMarkingFileNo(999)).IsOk)
            {
                Log.Debug("[StartingMarking - Execute] 成功しました ... SettingRemoteMarkingFileNo");
            }
            else
            {
                Log.Debug("[StartingMarking - Execute] 失敗しました ... SettingRemoteMarkingFileNo");
                return false;
            }

            // Clearing the permanent marking number and then committing it with
            // SetPermanentMarkingFileNoToSdCard is the same pair of steps
            // UnsafeClearPermanentMarking performs.
            if ((await ClearPermanentMarkingFileNo()).IsOk)
            {
                Log.Debug("[SetupMBModeMarking] 成功しました ... ClearPermanentMarkingFileNo");
            }
            else
            {
                Log.Debug("[SetupMBModeMarking] 失敗しました ... ClearPermanentMarkingFileNo");
                return false;
            }

            if ((await SetPermanentMarkingFileNoToSdCard()).IsOk)
            {
                Log.Debug("[SetupMBModeMarking] 成功しました ... SetMBModeFileMarkingFileNoToSdCard");
            }
            else
            {
                Log.Debug("[SetupMBModeMarking] 失敗しました ... SetMBModeFileMarkingFileNoToSdCard");
                return false;
            }

            if ((await SetAlert(Alert.NoAlert)).IsOk)
            {
                Log.Debug("[StartingMarking - Execute] 成功しました ... SettingAlarm");
            }
            else
            {
                Log.Debug("[StartingMarking - Execute] 失敗しました ... SettingAlarm");
                return false;
            }
                        
            if ((await SetMarkingPausingStatus(MarkingPausingStatus.NotPausing)).IsOk)
            {
                Log.Debug("[StartingMarking - Execute] 成功しました ... SettingPausingMarkingStatus");
            }
            else
            {
                Log.Debug("[StartingMarking - Execute] 失敗しました ... SettingPausingMarkingStatus");
                return false;
            }

            // Each field lands at index times MBFile.Consts.NumofFieldWords words after
            // Addresses.CurrentFile. This loop is the only place in the method that catches
            // exceptions, and it turns them into a false result after logging.
            for (var i = 0; i < fields.Count; i++)
            {
                Log.Debug("[StartingMarking - Execute] 処理中です ... SettingCurrentMarkingField , " + i.ToString());
                try
                {
                    var response = await SetCurrentMarkingField(i, fields[i]);
                    if (response.IsOk)
                    {
                        Log.Debug("[StartingMarking - Execute] 成功しました ... SettingCurrentMarkingField , " + i.ToString());
                    }
                    else
                    {
                        Log.Debug("[StartingMarking - Execute] 失敗しました ... SettingCurrentMarkingField , " + i.ToString());
                        return false;
                    }
                }
                catch (Exception e)
                {
                    Log.Debug("[StartingMarking - Execute] エラー発生 ... SettingCurrentMarkingField , " + i.ToString());
                    Log.Debug(e.ToString());
                    Log.Debug(e.StackTrace);
                    return false;
                }
            }

            // The count is written after all fields, so it only covers fields that were written
            // successfully.
            if (!(await SetNumOfFieldOfCurrentMarkingFile((short)fields.Count)).IsOk)
            {
                Log.Debug("[StartingMarking - Execute] 失敗しました ... SettingNumOfFieldOfCurrentMarkingFile");
                return false;
            }

            // Test mode runs after the fields were written, so power 100 and speed 50 replace the
            // values that came from each MBData. They are written at the PowerWord and SpeedWord
            // offsets inside each field.
            if (isTestMode)
            {
                for (var i = 0; i < fields.Count; i++)
                {

                    var responsePower = await SetMarkingPowerOfCurrentMarkingField(i, 100);
                    if (responsePower.IsOk)
                    {
                        Log.Debug("[StartingMarking - Execute] 成功しました ... SettingMarkingPowerOfCurrentMarkingField , " + i.ToString());
                    }
                    else
                    {
                        Log.Debug("[StartingMarking - Execute] 失敗しました ... SettingMarkingPowerOfCurrentMarkingField , " + i.ToString());
                        return false;
                    }

                    var responseSpeed = await SetMarkingSpeedOfCurrentMarkingField(i, 50);
                    if (responseSpeed.IsOk)
                    {
                        Log.Debug("[StartingMarking - Execute] 成功しました ... SettingMarkingSpeedOfCurrentMarkingField , " + i.ToString());
                    }
                    else
                    {
                        Log.Debug("[StartingMarking - Execute] 失敗しました ... SettingMarkingSpeedOfCurrentMarkingField , " + i.ToString());
                        return false;
                    }
                }
            }
            return true;
        }
        
        // -- MB Mode --
        
        // 2. MBモード
        public static async Task<bool> SetupMBModeMarking(List<MBData> fields)
        {
            // Prepares File mode with head-button marking enabled. The alert and pause state are
            // reset before the permanent marking number is cleared and committed, and then the
            // fields and their count are written. There is no null check, and an empty list writes
            // a count of 0 and returns true.
            if ((await SetMarkingMode(MarkingMode.File)).IsOk)
            {
                Log.Debug("[SetupMBModeMarking] 成功しました ... SetMarkingMode");
            }
            else
            {
                Log.Debug("[SetupMBModeMarking] 失敗しました ... SetMarkingMode");
                return false;
            }

            if ((await SetRemoteMarkingFileNo(999)).IsOk)
            {
                Log.Debug("[SetupMBModeMarking] 成功しました ... SetRemoteMarkingFileNo");
            }
            else
            {
                Log.Debug("[SetupMBModeMarking] 失敗しました ... SetRemoteMarkingFileNo");
                return false;
            }

            if ((await SetAlert(Alert.NoAlert)).IsOk)
            {
                Log.Debug("[SetupMBModeMarking] 成功しました ... SetAlert");
            }
            else
            {
                Log.Debug("[SetupMBModeMarking] 失敗しました ... SetAlert");
                return false;
            }

            if ((await SetMarkingPausingStatus(MarkingPausingStatus.NotPausing)).IsOk)
            {
                Log.Debug("[SetupMBModeMarking] 成功しました ... SetMarkingPausingStatus");
            }
            else
            {
                Log.Debug("[SetupMBModeMarking] 失敗しました ... SetMarkingPausingStatus");
                return false;
            }

            if ((await SetHeadButtonMarkingAbility(HeadButtonMarkingAbility.Enable)).IsOk)
            {
                Log.Debug("[SetupMBModeMarking] 成功しました ... SetHeadButtonMarkingAbility");
            }
            else
            {
                Log.Debug("[SetupMBModeMarking] 失敗しました ... SetHeadButtonMarkingAbility");
                return false;
            }

            if ((await ClearPermanentMarkingFileNo()).IsOk)
            {
                Log.Debug("[SetupMBModeMarking] 成功しました ... ClearPermanentMarkingFileNo");
            }
            else
            {
                Log.Debug("[SetupMBModeMarking] 失敗しました ... ClearPermanentMarkingFileNo");
                return false;
            }

            if ((await SetPermanentMarkingFileNoToSdCard()).IsOk)
            {
                Log.Debug("[SetupMBModeMarking] 成功しました ... SetMBModeFileMarkingFileNoToSdCard");
            }
            else
            {
                Log.Debug("[SetupMBModeMarking] 失敗しました ... SetMBModeFileMarkingFileNoToSdCard");
                return false;
            }

            for (var i = 0; i < fields.Count; i++)
            {
                if ((await SetCurrentMarkingField(i, fields[i])).IsOk)
                {
                    Log.Debug("[SetupMBModeMarking] 成功しました ... SetCurrentMarkingField");
                }
                else
                {
                    Log.Debug("[SetupMBModeMarking] 失敗しました ... SetCurrentMarkingField");
                    return false;
                }
            }
            if ((await SetNumOfFieldOfCurrentMarkingFile((short)fields.Count)).IsOk)
            {
                Log.Debug("[SetupMBModeMarking] 成功しました ... SetNumOfFieldOfCurrentMarkingFile");
            }
            else
            {
                Log.Debug("[SetupMBModeMarking] 失敗しました ... SetNumOfFieldOfCurrentMarkingFile");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores fields as a permanent file and makes the device use it. The file is saved to the
        /// SD card, its map entry is updated and saved together with the names, and serial settings
        /// are saved for its number. Then the permanent marking number is written and committed.
        /// File infos are loaded first when RemoteFileManager has not loaded them yet, and the
        /// result of that load is not checked.
        /// </summary>
        public static async Task<bool> SetupPermanentMarking(List<MBData> fields)
        {
            // Index 255 turns into file number 256 through the same one-based rule
            // LoadFileFromSdCard uses. The serial settings and the permanent number both use 256.
            var fileIndex = 255;
            var fileNumber = fileIndex + 1;
            if (!RemoteFileManager.Instance.DidLoadFileInfos)
            {
                await RemoteFileManager.Instance.LoadFileInfos();
            }

            // The file data goes to the card before the map and names, so the saved map count
            // describes data that is already stored.
            if (!await SaveFileToSdCard(fileIndex, fields))
            {
                return false;
            }
            if (!await RemoteFileManager.Instance.SetFileMap(fileIndex, fields.Count))
            {
                return false;
            }
            if (!await RemoteFileManager.Instance.SaveFileNameAndFileMapToSdCard())
            {
                return false;
            }
            if (! await SerialSettingsManager.Instance.Save(fileNumber))
            {
                return false;
            }
            // The permanent number is changed only after every save succeeded. A failure earlier
            // in the method leaves the previous permanent marking setting in place.
            if (!(await SetPermanentMarkingFileNo((short)fileNumber)).IsOk)
            {
                return false;
            }
            if (!(await SetPermanentMarkingFileNoToSdCard()).IsOk)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs UnsafeClearPermanentMarking through the current state's ProcessCommunication.
        /// Awaiting that call yields a delegate, which is invoked here to get a nullable bool. A
        /// null result is reported as false.
        /// </summary>
        public static async Task<bool> ClearPermanentMarking()
        {
            var cleared = (await CommunicationClientManager
                .Instance
                .GetCurrentState()
                .ProcessCommunication(UnsafeClearPermanentMarking)
            )();
            return cleared.HasValue && cleared.Value;
        }

        /// <summary>
        /// Writes 0 as the permanent marking number and commits it with
        /// SetPermanentMarkingFileNoToSdCard. It loads file infos first when they are missing,
        /// without checking that load.
        /// </summary>
        private static async Task<bool> UnsafeClearPermanentMarking()
        {
            if (!RemoteFileManager.Instance.DidLoadFileInfos)
            {
                await RemoteFileManager.Instance.LoadFileInfos();
            }

            if (!(await SetPermanentMarkingFileNo(0)).IsOk)
            {
                return false;
            }
            if (!(await SetPermanentMarkingFileNoToSdCard()).IsOk)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same two steps as UnsafeClearPermanentMarking but with the caller's number. Unlike
        /// ClearPermanentMarking, it is not routed through CommunicationClientManager.
        /// </summary>
        public static async Task<bool> SavePermanentMarkingFileNo(short fileNo)
        {
            if (!RemoteFileManager.Instance.DidLoadFileInfos)
            {
                await RemoteFileManager.Instance.LoadFileInfos();
            }

            if (!(await SetPermanentMarkingFileNo(fileNo)).IsOk)
            {
                return false;
            }
            if (!(await SetPermanentMarkingFileNoToSdCard()).IsOk)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts marking and polls alert, marking status and pause status until the device reports
        /// NotMarking. Each loop pass waits about 600 ms in delays plus the command time, and there
        /// is no overall timeout. It returns false on an alert, on a failed status read, on a
        /// Stopping state, or on a result other than OK.
        /// </summary>
        public static async Task<bool> StartMarking(Action<bool> pauseCallback)
        {
            if ((await SetMarkingStatus(MarkingStatus.Marking)).IsOk)
            {
                Log.Debug("[StartingMarking - Execute] 成功しました ... SettingMarkingStatus");
            }
            else
            {
                Log.Debug("[StartingMarking - Execute] 失敗しました ... SettingMarkingStatus");
                return false;
            }
            // The 200 ms pause after setting Marking comes before the first status read.
            await Task.Delay(200);
            // start marking.
            while (true)
            {
                var alert = await ReadAlert();
                // A failed alert read is ignored, and only a successfully read value other than
                // NoAlert ends the run.
                if (alert.IsOk && alert.Value != (short)Alert.NoAlert)
                {
                    Log.Debug("[StartingMarking - Execute] 打刻中にアラート発生 ... " + alert.Value.ToString());
                    return false;
                }
                await Task.Delay(50);
                var markingStatus = await ReadMarkingStatus();
                if (markingStatus.IsOk)
                {
                    Log.Debug("[StartingMarking - Execute] 打刻ステータス ... " + markingStatus.Value.ToString());
                    // NotMarking ends polling and moves on to the result check. Any other
                    // successfully read value keeps the loop going.
                    if (markingStatus.Value == (short)MarkingStatus.NotMarking)
                    {
                        Log.Debug("[StartingMarking - Execute] 打刻終了");
                        break;// 打刻が終了
                    }
                    else
                    {
                        Log.Debug("[StartingMarking - Execute] 打刻継続");
                    }
                }
                else
                {
                    Log.Debug("[StartingMarking - Execute] 失敗しました ... ReadMarkingStatus");
                    return false;
                }
                await Task.Delay(50);
                // pauseCallback is called on every pass with true while Pausing and false
                // otherwise, so it must not be null. A failed pause read skips the callback for
                // that pass.
                var pausingStatus = await ReadMarkingPausingStatus();
                if (pausingStatus.IsOk)
                {
                    if (pausingStatus.Value == (short)MarkingPausingStatus.Pausing)
                    {
                        Log.Debug("[StartingMarking - Execute] ポーズ中");
                        pauseCallback(true);
                    }
                    else if (pausingStatus.Value == (short)MarkingPausingStatus.Stopping)
                    {
                        Log.Debug("[StartingMarking - Execute] 打刻終了（停止）");
                        return false;
                    }
                    else
                    {
                        pauseCallback(false);
                    }
                }
                await Task.Delay(500);
            }
            // 打刻結果の確認
            await Task.Delay(50);
            // A failed result read is not treated as failure. Only a successfully read value other
            // than OK returns false.
            var markingResult = await ReadMarkingResult();
            if (markingResult.IsOk)
            {
                Log.Debug("[StartingMarking - Execute] 打刻結果 ... " + markingResult.Value.ToString());
                if (markingResult.Value != (short)MarkingResult.OK)
                {
                    return false;// 打刻結果NG
                }
            }
            await Task.Delay(50);
            // remote fileのリセット
            var responseReset = await SetRemoteMarkingFileNo(0);
            if (responseReset.IsOk)
            {
                Log.Debug("[StartMarking - Execute] 成功しました ... SetRemoteMarkingFileNo(0)");
            }
            else
            {
                Log.Debug("[StartMarking - Execute] 失敗しました ... SetRemoteMarkingFileNo(0)");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tag passed as the first argument of every Log.Debug(Title, ...) call below.
        /// </summary>
        const string Title = "CommandExecuter";

        /// <summary>
        /// Polls the address a write targeted until the device changes what was written there,
        /// which marks the operation as done. The method returns false once TimeOut milliseconds
        /// have passed. Polls run back to back without a delay, so each pass costs one read
        /// command. For example, sending 00 97 and reading back 00 97 keeps waiting, while reading
        /// back 00 00 ends the wait.
        /// </summary>
        public static async Task<bool> WaitToFinishWriting(WritingCommandBuilder builder)
        {
            var firstMillis = Environment.TickCount;
            while (true)
            {
                // Taken fresh on each pass from the same builder, so the comparison is always
                // against the bytes originally sent.
                var valueSent = builder.ReadOnlyDatas;
                var res = await ReadCommandSurvival(builder);
                // A failed read never ends the loop by itself. The loop ends only on a successful
                // read whose bytes differ, or on the timeout.
                if (res.IsOk && !Living(valueSent, res.Value))
                {
                    break;
                }
                if (Environment.TickCount - firstMillis < TimeOut)
                {
                    Log.Debug($"[WaitToFinishWriting - Execute] コマンド「{builder.ToString()}」の終了を待機しています。");
                }
                else
                {
                    Log.Debug($"[WaitToFinishWriting - Execute] コマンド「{builder.ToString()}」の終了待機をタイムアウトします。");
                    return false;
                }
            }
            return true; // タイムアウトしない限りは常にtrue
        }

        /// <summary>
        /// True while the bytes read back still match the bytes sent. When either list is empty it
        /// returns false, which ends the wait. Only the shorter length is compared, so sent 00 97
        /// against read 00 counts as still pending.
        /// </summary>
        private static bool Living(ReadOnlyCollection<byte> valueSent, List<byte> res)
        {
            if (valueSent.Count == 0 || res.Count == 0)
            {
                return false;
            }
            for (var i = 0; i < res.Count && i < valueSent.Count; i++)
            {
                if (res[i] != valueSent[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs each command in order and concatenates the extracted bytes. The response counts as
        /// OK only when at least one byte came back, so a read that returns nothing is reported as
        /// failed even if the commands completed.
        /// </summary>
        private static async Task<IRawResponse> Read(List<ICommand> commands)
        {
            var res = new List<byte>();
            foreach(var command in commands)
            {
                res.AddRange(ReadingResponseExtracter.Extract(await CommandTaskManager.Instance.StartCommand(command)));
            }
            return new RawResponseContainer(res.Count > 0, res);
        }

        /// <summary>
        /// Reads one word at Addresses.Alert. StartMarking compares the value against Alert.NoAlert
        /// on every polling pass.
        /// </summary>
        public static async Task<ResponseShort> ReadAlert()
        {
            Log.Debug(Title, nameof(ReadAlert));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.Alert,
                1
            ).Build(5000, 3)));
        }

        /// <summary>
        /// The count Sizes.NumOfCalendarDays is passed as the number of words to read, as in the
        /// month and year variants below.
        /// </summary>
        public static async Task<ResponseChars> ReadCalendarDayReplacements()
        {
            Log.Debug(Title, nameof(ReadCalendarDayReplacements));
            return new ResponseChars(await Read(new ReadingCommandBuilder(
                Addresses.CalendarDayReplacements,
                Sizes.NumOfCalendarDays
            ).Build(5000, 3)));
        }

        public static async Task<ResponseChars> ReadCalendarMonthReplacements()
        {
            Log.Debug(Title, nameof(ReadCalendarMonthReplacements));
            return new ResponseChars(await Read(new ReadingCommandBuilder(
                Addresses.CalendarMonthReplacements,
                Sizes.NumOfCalendarMonths
            ).Build(5000, 3)));
        }

        public static async Task<ResponseChars> ReadCalendarYearReplacements()
        {
            Log.Debug(Title, nameof(ReadCalendarYearReplacements));
            return new ResponseChars(await Read(new ReadingCommandBuilder(
                Addresses.CalendarYearReplacements,
                Sizes.NumOfCalendarYears
            ).Build(5000, 3)));
        }

        /// <summary>
        /// Reads 15 words starting at CalendarShiftReplacements. SetCalendarShiftReplacements
        /// writes from a different address, NumOfCalendarShiftReplacements.
        /// </summary>
        public static async Task<ReponseMBCalendarShiftData> ReadCalendarShiftReplacements()
        {
            Log.Debug(Title, nameof(ReadCalendarShiftReplacements));
            return new ReponseMBCalendarShiftData(await Read(new ReadingCommandBuilder(
                Addresses.CalendarShiftReplacements,
                15
            ).Build(5000, 3)));
        }

        /// <summary>
        /// Reads 32 words, the same block SetSerialSettings writes from a binarizer.
        /// </summary>
        public static async Task<ReponseMBSerialSettingsData> ReadSerialSettings()
        {
            Log.Debug(Title, nameof(ReadSerialSettings));
            return new ReponseMBSerialSettingsData(await Read(new ReadingCommandBuilder(
                Addresses.SerialSettings,
                32
            ).Build(5000, 3)));
        }
        
        public static async Task<ReponseMBSerialCountersData> ReadSerialCounters()
        {
            Log.Debug(Title, nameof(ReadSerialCounters));
            return new ReponseMBSerialCountersData(await Read(new ReadingCommandBuilder(
                Addresses.SerialCounters,
                32
            ).Build(5000, 3)));
        }

        /// <summary>
        /// Reads one word at the builder's own data type and address, the same location the write
        /// command targeted. WaitToFinishWriting uses this read to compare against the sent bytes.
        /// </summary>
        public static async Task<ResponseRaw> ReadCommandSurvival(WritingCommandBuilder builder)
        {
            Log.Debug(Title, nameof(ReadCommandSurvival));
            return new ResponseRaw(await Read(new ReadingCommandBuilder(
                new MemoryAddress(builder.DataType, builder.Addr),
                1).Build(5000, 3)
            ));
        }

        public static async Task<ResponseShort> ReadNumOfFieldInCurrentFile()
        {
            Log.Debug(Title, nameof(ReadNumOfFieldInCurrentFile));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.NumOfFieldOfCurrentFile,
                1
            ).Build(5000, 3)));
        }

        /// <summary>
        /// Field indexOfField begins indexOfField times NumofFieldWords words after CurrentFile.
        /// For example, field 2 starts two field lengths in, and the read covers exactly one field.
        /// </summary>
        public static async Task<ResponseMBData> ReadFieldOfCurrentFile(int indexOfField)
        {
            Log.Debug(Title, nameof(ReadFieldOfCurrentFile));
            return new ResponseMBData(await Read(new ReadingCommandBuilder(
                Addresses.CurrentFile.Increment(indexOfField * MBFile.Consts.NumofFieldWords),
                MBFile.Consts.NumofFieldWords
            ).Build(5000, 3)));
        }

        public static async Task<ResponseShort> ReadPermanentMarkingFileNo()
        {
            Log.Debug(Title, nameof(ReadPermanentMarkingFileNo));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.PermanentMarkingFileNo,
                1
            ).Build(5000, 3)));
        }

        public static async Task<ResponseShort> ReadFlagFileLoadedFromSdCard()
        {
            Log.Debug(Title, nameof(ReadFlagFileLoadedFromSdCard));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.FilesDidLoadFromSdCard,
                1
            ).Build(5000, 3)));
        }

        /// <summary>
        /// File map entries take one word each, so entry fileIndex sits fileIndex words after
        /// RemoteFileMaps.
        /// </summary>
        public static async Task<ResponseShort> ReadRemoteFileMap(int fileIndex)
        {
            Log.Debug(Title, nameof(ReadRemoteFileMap));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.RemoteFileMaps.Increment(fileIndex),
                1
            ).Build(5000, 3)));
        }

        /// <summary>
        /// Reads 255 consecutive map words in one call, covering indexes 0 through 254.
        /// </summary>
        public static async Task<ResponseShorts> ReadRemoteFileMaps()
        {
            Log.Debug(Title, nameof(ReadRemoteFileMaps));
            return new ResponseShorts(await Read(new ReadingCommandBuilder(
                Addresses.RemoteFileMaps,
                255
            ).Build(5000, 3)));
        }

        /// <summary>
        /// Reads all file names as one block of 4080 words. SetRemoteFileName addresses each name
        /// at fileIndex times Sizes.WordsOfFileName inside this block.
        /// </summary>
        public static async Task<ResponseRemoteFileNames> ReadRemoteFileNames()
        {
            Log.Debug(Title, nameof(ReadRemoteFileNames));
            return new ResponseRemoteFileNames(await Read(new ReadingCommandBuilder(
                Addresses.RemoteFileNames,
                4080
            ).Build(5000, 3)));
        }

        public static async Task<ResponseShort> ReadMachineModelNo()
        {
            Log.Debug(Title, nameof(ReadMachineModelNo));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.MachineModelNo,
                1
            ).Build(5000, 3)));
        }

        public static async Task<ResponseShort> ReadMarkingHeadPinIsAtOrigin()
        {
            Log.Debug(Title, nameof(ReadMarkingHeadPinIsAtOrigin));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.MarkingHeadPinIsAtOrigin,
                1
            ).Build(5000, 3)));
        }

        public static async Task<ResponseShort> ReadMarkingStatus()
        {
            Log.Debug(Title, nameof(ReadMarkingStatus));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.MarkingStatus,
                1
            ).Build(5000, 3)));
        }

        public static async Task<ResponseShort> ReadMarkingPausingStatus()
        {
            Log.Debug(Title, nameof(ReadMarkingPausingStatus));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.MarkingPausingStatus,
                1
            ).Build(5000, 3)));
        }

        public static async Task<ResponseShort> ReadMarkingResult()
        {
            Log.Debug(Title, nameof(ReadMarkingResult));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.MarkingResult,
                1
            ).Build(5000, 3)));
        }

        public static async Task<ResponseShort> ReadBSDEnabled()
        {
            Log.Debug(Title, nameof(ReadBSDEnabled));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.BSDEnabled,
                1
            ).Build(5000, 3)));
        }

        public static async Task<ResponseShort> ReadExclusion()
        {
            Log.Debug(Title, nameof(ReadExclusion));
            return new ResponseShort(await Read(new ReadingCommandBuilder(
                Addresses.Exclusion,
                1
            ).Build(5000, 3)));
        }

        /// <summary>
        /// Sends a single command and builds the response from WritingResponseExtracter, which
        /// decides both the OK flag and the returned bytes.
        /// </summary>
        private static async Task<IRawResponse> Write(ICommand command)
        {
            var res = await CommandTaskManager.Instance.StartCommand(command);
            return new RawResponseContainer(WritingResponseExtracter.IsOk(res), WritingResponseExtracter.Extract(res));
        }

        /// <summary>
        /// Operation code 0x97 is written to CommonOperation, followed by a short delay and a poll
        /// until the device changes it. The result of WaitToFinishWriting is discarded, so the
        /// returned response reflects only the write acknowledgement, even when polling timed out.
        /// The other Load and Save operation methods below follow the same pattern with their own
        /// codes and delays.
        /// </summary>
        public static async Task<ResponseRaw> LoadFieldFromSdCard()
        {
            Log.Debug(Title, nameof(LoadFieldFromSdCard));
            var builder = new WritingCommandBuilder(Addresses.CommonOperation, 0x97);
            var res = new ResponseRaw(await Write(builder.Build(false, 5000, 3)));
            // The delay gives the device time before the first poll.
            await Task.Delay(100);
            await WaitToFinishWriting(builder);
            return res;
        }

        public static async Task<ResponseRaw> LoadFileNamesFromSdCard()
        {
            Log.Debug(Title, nameof(LoadFileNamesFromSdCard));
            var builder = new WritingCommandBuilder(Addresses.CommonOperation, 0x13);
            var res = new ResponseRaw(await Write(builder.Build(false, 5000, 3)));
            // Uses a longer 150 ms delay before polling than the field load.
            await Task.Delay(150);
            await WaitToFinishWriting(builder);
            return res;
        }

        public static async Task<ResponseRaw> LoadFileMapFromSdCard()
        {
            Log.Debug(Title, nameof(LoadFileMapFromSdCard));
            var builder = new WritingCommandBuilder(Addresses.CommonOperation, 0x0D);
            var res = new ResponseRaw(await Write(builder.Build(false, 5000, 3)));
            await Task.Delay(150);
            await WaitToFinishWriting(builder);
            return res;
        }

        public static async Task<ResponseRaw> LoadFileMapBlockFromSdCard()
        {
            Log.Debug(Title, nameof(LoadFileMapBlockFromSdCard));
            var builder = new WritingCommandBuilder(Addresses.CommonOperation, 0x02);
            var res = new ResponseRaw(await Write(builder.Build(false, 5000, 3)));
            await Task.Delay(100);
            await WaitToFinishWriting(builder);
            return res;
        }

        public static async Task<ResponseRaw> LoadValueFromSdCard()
        {
            Log.Debug(Title, nameof(LoadValueFromSdCard));
            var builder = new WritingCommandBuilder(Addresses.CommonOperation, 0x03);
            var res = new ResponseRaw(await Write(builder.Build(false, 5000, 3)));
            await Task.Delay(150);
            await WaitToFinishWriting(builder);
            return res;
        }

        public static async Task<ResponseRaw> MoveMarkingHeadToOrigin()
        {
            Log.Debug(Title, nameof(MoveMarkingHeadToOrigin));
            // Writes a fixed two-byte value and returns without polling, so the head may still be
            // moving when the call returns.
            var command = new WritingCommandBuilder(Addresses.MovingHeadToOrigin, new byte[] { 0x00, 0x14 });
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SaveFileNameToSdCard()
        {
            Log.Debug(Title, nameof(SaveFileNameToSdCard));
            var builder = new WritingCommandBuilder(Addresses.CommonOperation, 0x12);
            var res = new ResponseRaw(await Write(builder.Build(false, 5000, 3)));
            // The 500 ms delay before polling is the longest of the operation commands.
            await Task.Delay(500);
            await WaitToFinishWriting(builder);
            return res;
        }
        public static async Task<ResponseRaw> SetFileMapToWorkSpace(int fileIndex, int numOfField)
        {
            Log.Debug(Title, nameof(SetFileMapToWorkSpace));
            // The index wraps inside the workspace through the modulo: with 16 slots, index 20
            // writes slot 4. The count is sent as one byte, so 300 fields would be sent as 44.
            var command = new WritingCommandBuilder(Addresses.FileMapWorkSpace.Increment(fileIndex % Sizes.NumOfFileMapsInWorkSpace), (byte)numOfField);
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SaveFileMapBlockToSdCard()
        {
            Log.Debug(Title, nameof(SaveFileMapBlockToSdCard));
            var builder = new WritingCommandBuilder(Addresses.CommonOperation, 0x04);
            var res = new ResponseRaw(await Write(builder.Build(false, 5000, 3)));
            await Task.Delay(100);
            await WaitToFinishWriting(builder);
            return res;
        }

        public static async Task<ResponseRaw> SaveBasiceSettingsToSdCard()
        {
            Log.Debug(Title, nameof(SaveBasiceSettingsToSdCard));
            var builder = new WritingCommandBuilder(Addresses.CommonOperation, 0x0A);
            var res = new ResponseRaw(await Write(builder.Build(false, 5000, 3)));
            await Task.Delay(100);
            await WaitToFinishWriting(builder);
            return res;
        }

        public static async Task<ResponseRaw> SetSerialSettingsFileNo(short no)
        {
            Log.Debug(Title, nameof(SetSerialSettingsFileNo));
            var command = new WritingCommandBuilder(Addresses.SerialSettingsFileNo, BigEndianBitConverter.GetBytes(no));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> LoadSerialSettingsOfFileFromSdCard()
        {
            Log.Debug(Title, nameof(LoadSerialSettingsOfFileFromSdCard));
            var builder = new WritingCommandBuilder(Addresses.CommonOperation, 0x16);
            // Passes 10000 instead of 5000 to Build, like the other serial settings and value save
            // commands.
            var res = new ResponseRaw(await Write(builder.Build(false, 10000, 3)));
            await Task.Delay(100);
            await WaitToFinishWriting(builder);
            return res;
        }

        public static async Task<ResponseRaw> SaveSerialSettingsOfFileToSdCard()
        {
            Log.Debug(Title, nameof(SaveSerialSettingsOfFileToSdCard));
            var builder = new WritingCommandBuilder(Addresses.CommonOperation, 0x17);
            var res = new ResponseRaw(await Write(builder.Build(false, 10000, 3)));
            await Task.Delay(100);
            await WaitToFinishWriting(builder);
            return res;
        }

        public static async Task<ResponseRaw> SaveValueToSdCard()
        {
            Log.Debug(Title, nameof(SaveValueToSdCard));
            var builder = new WritingCommandBuilder(Addresses.CommonOperation, 0x14);
            var res = new ResponseRaw(await Write(builder.Build(false, 10000, 3)));
            await Task.Delay(100);
            await WaitToFinishWriting(builder);
            return res;
        }

        public static async Task<ResponseRaw> SetAlert(Alert alert)
        {
            Log.Debug(Title, nameof(SetAlert));
            // The enum value is sent as a big-endian short, two bytes.
            var command = new WritingCommandBuilder(Addresses.Alert, BigEndianBitConverter.GetBytes((short)alert));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetCalendarShiftReplacements(MBCalendarShiftDataBinarizer binarizer)
        {
            Log.Debug(Title, nameof(SetCalendarShiftReplacements));
            var command = new WritingCommandBuilder(Addresses.NumOfCalendarShiftReplacements, binarizer.GetBytes());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetCalendarYmdReplacements(MBCalendarDataBinarizer binarizer)
        {
            Log.Debug(Title, nameof(SetCalendarYmdReplacements));
            var command = new WritingCommandBuilder(Addresses.CalendarYmdReplacements, binarizer.GetBytes());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetSerialSettings(MBSerialSettingsDataBinarizer binarizer)
        {
            Log.Debug(Title, nameof(SetSerialSettings));
            var command = new WritingCommandBuilder(Addresses.SerialSettings, binarizer.GetBytes());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetSerialCounters(MBSerialCountersDataBinarizer binarizer)
        {
            Log.Debug(Title, nameof(SetSerialCounters));
            var command = new WritingCommandBuilder(Addresses.SerialCounters, binarizer.GetBytes());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetCurrentMarkingField(int index, MBData field)
        {
            Log.Debug(Title, nameof(SetCurrentMarkingField));
            // The whole field is binarized and written at the same word offset
            // ReadFieldOfCurrentFile reads from.
            var command = new WritingCommandBuilder(Addresses.CurrentFile.Increment(index * MBFile.Consts.NumofFieldWords), new MBDataBinarizer(field).GetBytes());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetFieldIndexOfRemoteSdCardFile(short fieldIndex)
        {
            Log.Debug(Title, nameof(SetFieldIndexOfRemoteSdCardFile));
            var command = new WritingCommandBuilder(Addresses.FieldIndexOfRemoteSdCardFile, BigEndianBitConverter.GetBytes(fieldIndex));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetFlagFileLoadedFromSdCard(short value)
        {
            Log.Debug(Title, nameof(SetFlagFileLoadedFromSdCard));
            var command = new WritingCommandBuilder(Addresses.FilesDidLoadFromSdCard, BigEndianBitConverter.GetBytes(value));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetFileToSdCardDataExchangeArea(int fieldIndex, MBData field)
        {
            Log.Debug(Title, nameof(SetFileToSdCardDataExchangeArea));
            // The exchange area slot comes from SdCardDataExchangeArea.Field(fieldIndex), not from
            // the CurrentFile layout.
            var command = new WritingCommandBuilder(Addresses.SdCardDataExchangeArea.Field(fieldIndex), new MBDataBinarizer(field).GetBytes());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetHeadButtonMarkingAbility(HeadButtonMarkingAbility ability)
        {
            Log.Debug(Title, nameof(SetHeadButtonMarkingAbility));
            var command = new WritingCommandBuilder(Addresses.HeadButtonMarkingAbility, BigEndianBitConverter.GetBytes((short)ability));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetMachineModelNo(short number)
        {
            Log.Debug(Title, nameof(SetMachineModelNo));
            var command = new WritingCommandBuilder(Addresses.MachineModelNo, BigEndianBitConverter.GetBytes(number));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetMachineModelNoToSdCard()
        {
            Log.Debug(Title, nameof(SetMachineModelNoToSdCard));
            var command = new WritingCommandBuilder(Addresses.SettingMachineModelNoToSdCard, new byte[] { 0x00, 0x01 });
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetMarkingMode(MarkingMode mode)
        {
            Log.Debug(Title, nameof(SetMarkingMode));
            // The mode is sent as a single byte, unlike SetMarkingStatus, which sends a big-endian
            // short.
            var command = new WritingCommandBuilder(Addresses.MarkingMode, (byte)mode);
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetMarkingPausingStatus(MarkingPausingStatus status)
        {
            Log.Debug(Title, nameof(SetMarkingPausingStatus));
            // Also a single byte. StartMarking reads the same address back as a short and compares
            // it with the enum values.
            var command = new WritingCommandBuilder(Addresses.MarkingPausingStatus, (byte)status);
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetMarkingPowerOfCurrentMarkingField(int index, short power)
        {
            Log.Debug(Title, nameof(SetMarkingPowerOfCurrentMarkingField));
            // Targets a single word inside field index: its start plus MBData.PowerWord. The speed
            // method below does the same with SpeedWord.
            var command = new WritingCommandBuilder(Addresses.CurrentFile.Increment(index * MBFile.Consts.NumofFieldWords + MBData.PowerWord), BigEndianBitConverter.GetBytes(power));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetMarkingSpeedOfCurrentMarkingField(int index, short speed)
        {
            Log.Debug(Title, nameof(SetMarkingSpeedOfCurrentMarkingField));
            var command = new WritingCommandBuilder(Addresses.CurrentFile.Increment(index * MBFile.Consts.NumofFieldWords + MBData.SpeedWord), BigEndianBitConverter.GetBytes(speed));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetMarkingStatus(MarkingStatus status)
        {
            Log.Debug(Title, nameof(SetMarkingStatus));
            var command = new WritingCommandBuilder(Addresses.MarkingStatus, BigEndianBitConverter.GetBytes((short)status));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        // 自動処理と打刻指示が違うことに注意。
        public static async Task<ResponseRaw> SetPermanentMarkingFileNo(short number)
        {
            Log.Debug(Title, nameof(SetPermanentMarkingFileNo));
            var command = new WritingCommandBuilder(Addresses.PermanentMarkingFileNo, BigEndianBitConverter.GetBytes(number));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> ClearPermanentMarkingFileNo()
        {
            Log.Debug(Title, nameof(ClearPermanentMarkingFileNo));
            // Writes a short 0 to the same address SetPermanentMarkingFileNo uses, so the effect
            // matches SetPermanentMarkingFileNo(0).
            var command = new WritingCommandBuilder(Addresses.PermanentMarkingFileNo, BigEndianBitConverter.GetBytes((short)0).ToArray());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetPermanentMarkingFileNoToSdCard()
        {
            Log.Debug(Title, nameof(SetPermanentMarkingFileNoToSdCard));
            // The written value is fixed whatever number was set. Every path that sets or clears
            // the permanent number calls this right after that write.
            var command = new WritingCommandBuilder(Addresses.SettingPermanentMarkingFileNoToSdCard, BigEndianBitConverter.GetBytes((short)11));// あくまで打刻用には11。
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetNumOfFieldOfCurrentMarkingFile(short number)
        {
            Log.Debug(Title, nameof(SetNumOfFieldOfCurrentMarkingFile));
            var command = new WritingCommandBuilder(Addresses.NumOfFieldOfCurrentFile, BigEndianBitConverter.GetBytes(number));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetNumOfFieldToSdCardDataExchangeArea(int fileIndex, short numOfField)
        {
            Log.Debug(Title, nameof(SetNumOfFieldToSdCardDataExchangeArea));
            // The entry's position within its file map block, found by FileMapIndexInBlock, is
            // doubled before offsetting from the exchange area's file map start.
            var command = new WritingCommandBuilder(
                Addresses.SdCardDataExchangeArea.FileMap.Increment(Sizes.SdCard.FileMapBlock.FileMapIndexInBlock(fileIndex) * 2),
                BigEndianBitConverter.GetBytes(numOfField)
            );
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetRemoteFileMap(int fileIndex, short num)
        {
            Log.Debug(Title, nameof(SetRemoteFileMap));
            // Uses the same one-word-per-file layout as ReadRemoteFileMap.
            var command = new WritingCommandBuilder(Addresses.RemoteFileMaps.Increment(fileIndex), BigEndianBitConverter.GetBytes(num));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetRemoteFileName(short fileIndex, string name)
        {
            Log.Debug(Title, nameof(SetRemoteFileName));
            // The name is converted with TextEncode.Byte1 into Sizes.WordsOfFileName words at that
            // file's slot in the names block.
            var command = new WritingCommandBuilder(
                Addresses.RemoteFileNames.Increment(fileIndex * Sizes.WordsOfFileName),
                BigEndianBitConverter.BinarizeText(name, TextEncode.Byte1, Sizes.WordsOfFileName)
            );
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetRemoteMarkingFileNo(short no)
        {
            Log.Debug(Title, nameof(SetRemoteMarkingFileNo));
            var command = new WritingCommandBuilder(Addresses.RemoteMarkingFileNo, BigEndianBitConverter.GetBytes(no));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetSdCardDataWritingInfo(int addressOfSdCard, int addressOfWorkingSpace, int writingSize)
        {
            Log.Debug(Title, nameof(SetSdCardDataWritingInfo));
            // The payload is four values in order: SD card address, working space address, a 0,
            // and size, each converted by BigEndianBitConverter. SaveFileToSdCard calls this
            // before every LoadValueFromSdCard and SaveValueToSdCard.
            var command = new WritingCommandBuilder(Addresses.SdCardDataWritingInfo, BigEndianBitConverter.GetBytes(addressOfSdCard).ToArray()
                .Concat(BigEndianBitConverter.GetBytes(addressOfWorkingSpace).ToArray())
                .Concat(BigEndianBitConverter.GetBytes(0).ToArray())
                .Concat(BigEndianBitConverter.GetBytes(writingSize).ToArray())
                .ToArray());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetBarcode1WayMarkingMode(bool is1Way)
        {
            Log.Debug(Title, nameof(SetBarcode1WayMarkingMode));
            // The flag is sent as one byte, while SetBSDEnabled and SetExclusion send theirs as a
            // two-byte short.
            var command = new WritingCommandBuilder(Addresses.Barcode1WayMarkingMode, (byte)(is1Way ? 1 : 0));
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetBSDEnabled(bool isEnabled)
        {
            Log.Debug(Title, nameof(SetBSDEnabled));
            var command = new WritingCommandBuilder(Addresses.BSDEnabled, BigEndianBitConverter.GetBytes((short)(isEnabled ? 1 : 0)).ToArray());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> SetExclusion(bool isEnabled)
        {
            Log.Debug(Title, nameof(SetExclusion));
            var command = new WritingCommandBuilder(Addresses.Exclusion, BigEndianBitConverter.GetBytes((short)(isEnabled ? 1 : 0)).ToArray());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }
        public static async Task<ResponseRaw> SetOptionsOfPinMoving(short xPulse, short yPulse, short speed, short mode = 1, short interval = 0)
        {
            Log.Debug(Title, nameof(SetOptionsOfPinMoving));
            // Five shorts in fixed order: x pulses, y pulses, speed, mode and interval. Mode
            // defaults to 1 and interval to 0.
            var command = new WritingCommandBuilder(Addresses.OptionsOfPinMoving, BigEndianBitConverter.GetBytes(xPulse).ToArray()
                .Concat(BigEndianBitConverter.GetBytes(yPulse).ToArray())
                .Concat(BigEndianBitConverter.GetBytes(speed).ToArray())
                .Concat(BigEndianBitConverter.GetBytes(mode).ToArray())
                .Concat(BigEndianBitConverter.GetBytes(interval).ToArray())
                .ToArray());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }

        public static async Task<ResponseRaw> StartToMovePin()
        {
            Log.Debug(Title, nameof(StartToMovePin));
            // Writes the fixed short 14 to PinIsMoving and returns without polling.
            // SetOptionsOfPinMoving is the only method here that writes the movement options.
            var command = new WritingCommandBuilder(Addresses.PinIsMoving, BigEndianBitConverter.GetBytes((short)14).ToArray());
            return new ResponseRaw(await Write(command.Build(false, 5000, 3)));
        }
    }
}
