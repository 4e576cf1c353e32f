/*
 * Drives CommandExecuter and the lower frame builders against an in-memory Machine and checks what
 * reaches it and what comes back: frame layout and numbering, direct and file-mode marking under
 * alerts, stops, pauses and a lost connection, SD-card files, the permanent marking file, and
 * settings that must survive PowerCycle. CommunicationClientManager.Instance is one shared object,
 * so the constructor connects it to this test's machine, and xUnit builds a new class instance,
 * and so a new machine, for each test. Several tests depend on call order: a file is saved before
 * its map, and names and map are loaded after a power cycle before any file is loaded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.AddBytesConverterToByteArray;
using VellaTro.MarkinBox.Sketchbook.Communication;
using VellaTro.MarkinBox.Sketchbook.Drivers;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;
using Xunit;
using static VellaTro.MarkinBox.Sketchbook.MBMemories;
using Machine = MarkinBoxMachine.MarkinBoxMachine;

namespace EmbeddedHardwareRobotics.Tests
{
    /// <summary>
    /// Each test connects a fresh stand-in machine to the one CommunicationClientManager.
    /// </summary>
    public class MachineCommandTests
    {
        /// <summary>
        /// A new machine per test, so FramesReceived and the recorded markings start afresh for
        /// each one.
        /// </summary>
        readonly Machine machine = new Machine();

        public MachineCommandTests()
        {
            // Everything CommandExecuter sends goes through this singleton, so it must point at
            // this test's machine before any command; the disconnection test undoes this at its
            // start.
            CommunicationClientManager.Instance.Connect(machine);
        }

        /// <summary>
        /// Builds a horizontal text with only Text and X set and serializes it straight from the
        /// mutable, which is enough for tests that identify fields by text and position.
        /// </summary>
        static MBData Text(string text, decimal x)
        {
            var field = HorizontalText.Mutable.Create();
            field.Parameter.Text = text;
            field.Parameter.X = x;
            return field.ToSerializable();
        }

        /// <summary>
        /// A new list on each call, so a test that changes one cannot affect another.
        /// </summary>
        static List<MBData> TwoFields() => new List<MBData> { Text("AB", 10), Text("CD", 20) };

        static IEnumerable<string> Texts(IEnumerable<MBData> fields) => fields.Select(f => f.Text);

        [Fact]
        public void FrameIsEnvelopeNumberLengthBodyEndAndChecksumNumbered1To254Then0()
        {
            // The frame number byte at index 5 is copied from the frame itself rather than fixed,
            // since only its place is checked here.
            var bytes = new WritingCommandBuilder(Addresses.Alert, (byte)1).ToBytes();
            // The checksum is the low byte of the sum of the 16 bytes from index 3 (0x02) through
            // index 18 (0x03); the cast to byte drops the carry, so a total of 0x1A3 becomes 0xA3.
            var sum = (byte)bytes.Skip(3).Take(16).Sum(b => b);
            Assert.Equal(new byte[] { 0x16, 0x16, 0x16, 0x02, 0xFF, bytes[5], 0, 10, (byte)'W', (byte)'D', 0, 0, 0, 2, 0, 1, 0, 1, 0x03, sum }, bytes);
            var numbers = new FrameNumberManager();
            var run = Enumerable.Range(0, 256).Select(i => (int)numbers.GetNumber());
            // A new FrameNumberManager hands out 1 first, counts to 254, then wraps to 0 and goes
            // on with 1; 255 never appears in this run.
            Assert.Equal(Enumerable.Range(1, 254).Concat(new[] { 0, 1 }), run);
        }

        [Fact]
        public async Task DirectMarkingMarksExactlyTheFieldsInTestModeAndRefusesAnEmptyList()
        {
            // An empty list is refused before anything is sent, so the machine has counted no
            // frames.
            Assert.False(await CommandExecuter.SetUpMarking(new List<MBData>(), true));
            Assert.Equal(0, machine.FramesReceived);
            var fields = TwoFields();
            Assert.True(await CommandExecuter.SetUpMarking(fields, true));
            Assert.True(await CommandExecuter.StartMarking(paused => { }));
            var marked = Assert.Single(machine.Markings);
            Assert.Equal(Texts(fields), Texts(marked));
            // Set up with true, every marked field reaches the machine with Power 100 and Speed
            // 50, values Text never sets.
            Assert.All(marked, f => Assert.Equal(new short[] { 100, 50 }, new[] { f.Power, f.Speed }));
        }

        [Theory]
        [InlineData("alert", false)]
        [InlineData("stop", false)]
        [InlineData("pause", true)]
        public async Task AlertOrStopDuringMarkingGivesFalseAndPauseCallsBackWithTrue(string happening, bool marked)
        {
            // Only one happening is armed per row, so each result can be traced to it.
            machine.AlertToRaise = (short)(happening == "alert" ? 3 : 0);
            machine.StopMarking = happening == "stop";
            machine.PauseMarking = happening == "pause";
            await CommandExecuter.SetUpMarking(TwoFields(), false);
            var calls = new List<bool>();
            // The callback records the flag it receives and resumes the machine; only the pause
            // row gets a call, with true, and only that row ends with one finished marking and a
            // true result.
            Assert.Equal(marked, await CommandExecuter.StartMarking(paused => { calls.Add(paused); machine.Resume(); }));
            Assert.Equal(marked ? 1 : 0, machine.Markings.Count);
            Assert.Equal(marked ? new[] { true } : new bool[0], calls);
        }

        [Fact]
        public async Task MarkingGivesFalseOnceTheMachineIsLost()
        {
            machine.PauseMarking = true;
            await CommandExecuter.SetUpMarking(TwoFields(), false);
            // On the pause the callback disconnects the manager, and StartMarking must then finish
            // with false rather than keep waiting.
            var marking = CommandExecuter.StartMarking(paused => CommunicationClientManager.Instance.Disconnect());
            // WhenAny returns whichever task ends first, so Assert.Same fails if the marking is
            // still running after 10 seconds.
            Assert.Same(marking, await Task.WhenAny(marking, Task.Delay(10000)));
            Assert.False(await marking);
        }

        [Fact]
        public async Task MBModeSetupLeavesFileModeHeadButtonAndTheFields()
        {
            var fields = TwoFields();
            Assert.True(await CommandExecuter.SetupMBModeMarking(fields));
            // The mode words are read from the machine directly, not through CommandExecuter.
            Assert.Equal((short)MarkingMode.File, machine.ReadWord(Addresses.MarkingMode));
            Assert.Equal((short)HeadButtonMarkingAbility.Enable, machine.ReadWord(Addresses.HeadButtonMarkingAbility));
            // Comparing ToBytes of each record checks that the current file holds the sent fields
            // unchanged and in order.
            Assert.Equal(fields.Select(f => f.ToBytes()), (await CommandExecuter.ReadCurrentFile()).Select(f => f.ToBytes()));
        }

        [Fact]
        public async Task CurrentFileOpensAsTheFieldsLastSent()
        {
            await CommandExecuter.SetUpMarking(TwoFields(), false);
            // Each record read back reopens as a horizontal text whose text and X must match what
            // was sent, in order.
            var read = (await CommandExecuter.ReadCurrentFile()).Select(d => HorizontalText.Constant.Create(d).Parameter);
            Assert.Equal(new[] { ("AB", 10m), ("CD", 20m) }, read.Select(p => (p.Text, p.X)));
        }

        [Fact]
        public async Task SdFileSurvivesPowerCycleAndLeavesItsNeighbour()
        {
            var neighbour = new List<MBData> { Text("N", 1) };
            await CommandExecuter.SaveFileToSdCard(4, neighbour);
            // A file is saved first and then its map, with the number of fields it holds.
            await CommandExecuter.SaveFileMapToSdCard(4, 1);
            // Three fields take two 512-byte blocks.
            var fields = new List<MBData> { Text("F0", 0), Text("F1", 1), Text("F2", 2) };
            // File 3 is written after file 4, so loading file 4 later shows that this write left
            // its neighbour alone.
            await CommandExecuter.SaveFileToSdCard(3, fields);
            await CommandExecuter.SaveFileMapToSdCard(3, fields.Count);
            machine.PowerCycle();
            // After PowerCycle the file names and map are reloaded from the card before any file
            // is loaded into the current file.
            await CommandExecuter.LoadFileNameAndMapOnSdCard();
            await CommandExecuter.LoadFileFromSdCard(3);
            Assert.Equal(Texts(fields), Texts(await CommandExecuter.ReadCurrentFile()));
            await CommandExecuter.LoadFileFromSdCard(4);
            Assert.Equal(new[] { "N" }, Texts(await CommandExecuter.ReadCurrentFile()));
        }

        [Fact]
        public async Task PermanentMarkingIsFile256KeptAcrossPowerCycleLeavesOtherFilesThenClearedAndSet()
        {
            // SetupPermanentMarking is called three times, once after another file was saved and
            // once after a power cycle, and must succeed each time.
            Assert.True(await CommandExecuter.SetupPermanentMarking(TwoFields()));
            var fieldsA = new List<MBData> { Text("EF", 30) };
            await CommandExecuter.SaveFileToSdCard(2, fieldsA);
            await CommandExecuter.SaveFileMapToSdCard(2, fieldsA.Count);
            await CommandExecuter.SetRemoteFileName(2, "BOLTS");
            // The name is set on the machine and then saved to the card, so it can be read back
            // after the power cycles.
            await CommandExecuter.SaveFileNameToSdCard();
            Assert.True(await CommandExecuter.SetupPermanentMarking(TwoFields()));
            machine.PowerCycle();
            Assert.True(await CommandExecuter.SetupPermanentMarking(TwoFields()));
            machine.PowerCycle();
            // The permanent file reads as number 256, while its fields are loaded below from index
            // 255.
            Assert.Equal(256, (await CommandExecuter.ReadPermanentMarkingFileNo()).Value);
            await CommandExecuter.LoadFileNameAndMapOnSdCard();
            Assert.Equal("BOLTS", (await CommandExecuter.ReadRemoteFileNames()).Value[2]);
            await CommandExecuter.LoadFileFromSdCard(2);
            Assert.Equal(new[] { "EF" }, Texts(await CommandExecuter.ReadCurrentFile()));
            // Index 255 holds the fields last given to SetupPermanentMarking, and file 2 beside it
            // kept its own.
            await CommandExecuter.LoadFileFromSdCard(255);
            Assert.Equal(new[] { "AB", "CD" }, Texts(await CommandExecuter.ReadCurrentFile()));
            // Clearing sets the permanent file number to 0, and a number saved afterwards reads
            // back as written.
            Assert.True(await CommandExecuter.ClearPermanentMarking());
            Assert.Equal(0, (await CommandExecuter.ReadPermanentMarkingFileNo()).Value);
            Assert.True(await CommandExecuter.SavePermanentMarkingFileNo(7));
            Assert.Equal(7, (await CommandExecuter.ReadPermanentMarkingFileNo()).Value);
        }

        [Fact]
        public async Task MachineModelSurvivesPowerCycle()
        {
            Assert.True(await CommandExecuter.SaveMachineModelNo(2));
            machine.PowerCycle();
            Assert.Equal(2, (await CommandExecuter.ReadMachineModelNo()).Value);
        }

        [Fact]
        public async Task SerialSettingsCountersAndCalendarReadBackAsSet()
        {
            // Four settings that differ in Format, MaxValue and ClearingTimeMM, so a read that
            // swapped or shifted entries would not match.
            var settings = Enumerable.Range(0, 4).Select(i => new MBSerialData { Format = (short)i, MaxValue = 99999 + i, MinValue = 1, ClearingTimeHH = 23, ClearingTimeMM = (byte)(50 + i) }).ToList();
            await CommandExecuter.SetSerialSettings(new MBSerialSettingsDataBinarizer(settings));
            await CommandExecuter.SetSerialSettingsFileNo(5);
            await CommandExecuter.SaveSerialSettingsOfFileToSdCard();
            // Overwriting with an empty list before loading from the card makes the final read
            // depend on the card copy.
            await CommandExecuter.SetSerialSettings(new MBSerialSettingsDataBinarizer(new List<MBSerialData>()));
            await CommandExecuter.LoadSerialSettingsOfFileFromSdCard();
            var read = (await CommandExecuter.ReadSerialSettings()).Value;
            // Only the five listed values are compared, as tuples in order.
            Assert.Equal(settings.Select(s => (s.Format, s.MaxValue, s.MinValue, s.ClearingTimeHH, s.ClearingTimeMM)), read.Select(s => (s.Format, s.MaxValue, s.MinValue, s.ClearingTimeHH, s.ClearingTimeMM)));

            await CommandExecuter.SetSerialCounters(new MBSerialCountersDataBinarizer(new[] { new MBSerialCounterData { SerialNo = 1, CurrentValue = 123456 } }));
            var counter = (await CommandExecuter.ReadSerialCounters()).Value[0];
            Assert.Equal((1, 123456), (counter.SerialNo, counter.CurrentValue));

            // The year, month and day lists hold 10, 12 and 31 characters, and each must read back
            // as the same string.
            await CommandExecuter.SetCalendarYmdReplacements(new MBCalendarDataBinarizer("ABCDEFGHIJ".ToList(), "abcdefghijkl".ToList(), "0123456789ABCDEFGHIJKLMNOPQRSTU".ToList()));
            Assert.Equal("ABCDEFGHIJ", new string((await CommandExecuter.ReadCalendarYearReplacements()).Value.ToArray()));
            Assert.Equal("abcdefghijkl", new string((await CommandExecuter.ReadCalendarMonthReplacements()).Value.ToArray()));
            Assert.Equal("0123456789ABCDEFGHIJKLMNOPQRSTU", new string((await CommandExecuter.ReadCalendarDayReplacements()).Value.ToArray()));

            await CommandExecuter.SetCalendarShiftReplacements(new MBCalendarShiftDataBinarizer(new[] { new MBCalendarShiftData { Code = 'A', StartingHour = 8, EndingHour = 17, EndingMinute = 30 } }));
            // Assert.Single also checks that exactly one shift comes back.
            var shift = Assert.Single((await CommandExecuter.ReadCalendarShiftReplacements()).Value);
            Assert.Equal(('A', 8, 17, 30), (shift.Code, shift.StartingHour, shift.EndingHour, shift.EndingMinute));
        }

        [Fact]
        public async Task OptionsSurvivePowerCycleOnceSaved()
        {
            await CommandExecuter.SetBSDEnabled(true);
            await CommandExecuter.SetExclusion(true);
            await CommandExecuter.SetBarcode1WayMarkingMode(true);
            // The three options are saved to the card before PowerCycle; the barcode mode is then
            // read from the machine's word rather than through CommandExecuter.
            await CommandExecuter.SaveBasiceSettingsToSdCard();
            machine.PowerCycle();
            Assert.Equal(1, (await CommandExecuter.ReadBSDEnabled()).Value);
            Assert.Equal(1, (await CommandExecuter.ReadExclusion()).Value);
            Assert.Equal(1, machine.ReadWord(Addresses.Barcode1WayMarkingMode));
        }

        [Fact]
        public async Task PinMovesOffItsOriginAndBack()
        {
            await CommandExecuter.SetOptionsOfPinMoving(10, 20, 5);
            await CommandExecuter.StartToMovePin();
            // After starting a move the pin reads as away from its origin (0), and after
            // MoveMarkingHeadToOrigin as at it (1).
            Assert.Equal(0, (await CommandExecuter.ReadMarkingHeadPinIsAtOrigin()).Value);
            await CommandExecuter.MoveMarkingHeadToOrigin();
            Assert.Equal(1, (await CommandExecuter.ReadMarkingHeadPinIsAtOrigin()).Value);
        }

        [Fact]
        public void BytesConverterGivesTheValuesItsCommentsState()
        {
            var bytes = new byte[12];
            bytes.SetInt32(258, 0);
            // SetInt32 writes high byte first: 258 is 0x00000102, giving 0, 0, 1, 2.
            Assert.Equal(new byte[] { 0, 0, 1, 2 }, bytes.Take(4));
            // ToFloat32 turns the stored integer 258 into the float 258, not reading the four
            // bytes as an IEEE float.
            Assert.Equal(258f, bytes.ToFloat32(0));
            bytes.SetInt32(1, 0);
            bytes.SetInt32(2, 4);
            bytes.SetInt32(3, 8);
            // With integers 1, 2 and 3 at bytes 0, 4 and 8, reading three from byte 0 gives all of
            // them, while the same count from byte 4 gives only 2 and 3.
            Assert.Equal(new[] { 1f, 2f, 3f }, bytes.ToFloat32(0, 3));
            Assert.Equal(new[] { 2f, 3f }, bytes.ToFloat32(4, 3));
            bytes.SetInt16(0x1234, 0);
            Assert.Equal(new byte[] { 0x12, 0x34 }, bytes.Take(2));
            bytes.SetFloat16(258f, 0);
            // SetFloat16 stores 258 as the 16-bit integer 0x0102, high byte first, not as a
            // half-precision float.
            Assert.Equal(new byte[] { 1, 2 }, bytes.Take(2));
        }

        [Fact]
        public async Task LongReadGoesInFramesOf256WordsInOrder()
        {
            // A read of 600 words is split into frames of at most 256 words: 256, 256 and the
            // remaining 88.
            var frames = new ReadingCommandBuilder(Addresses.RemoteFileNames, 600).Build(100, 0).Select(c => c.ToBytes());
            var start = Addresses.RemoteFileNames.Address;
            // Each frame carries its start address at bytes 10 to 13 and its word count at 14 and
            // 15, big-endian; the address steps by 512 per 256 words, two bytes per word.
            Assert.Equal(new[] { (start, 256), (start + 512, 256), (start + 1024, 88) },
                frames.Select(f => (BigEndianBitConverter.ToInt32(f, 10), (int)BigEndianBitConverter.ToInt16(f, 14))));
            await CommandExecuter.SetRemoteFileName(0, "FIRST");
            // Names at indexes 0 and 254 must come back at their own positions after the
            // multi-frame read.
            await CommandExecuter.SetRemoteFileName(254, "LAST");
            var names = (await CommandExecuter.ReadRemoteFileNames()).Value;
            Assert.Equal(("FIRST", "LAST"), (names[0], names[254]));
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public async Task ReplyWithBadChecksumOrNgStatusIsNotOk(bool badChecksum, bool ng)
        {
            machine.BadChecksum = badChecksum;
            // Each row spoils the reply one way; reads and writes then report not OK, and both
            // SD-card saves return false.
            machine.NgStatus = ng;
            Assert.False((await CommandExecuter.ReadMachineModelNo()).IsOk);
            Assert.False((await CommandExecuter.SetMachineModelNo(1)).IsOk);
            Assert.False(await CommandExecuter.SaveFileToSdCard(0, TwoFields()));
            Assert.False(await CommandExecuter.SaveFileMapToSdCard(0, 2));
        }

        [Fact]
        public async Task UnansweredWriteIsRetriedThenNotOk()
        {
            machine.NeverAnswer = true;
            // The built write goes to the task manager directly, so its repeats are counted
            // without CommandExecuter in between.
            var reply = await CommandTaskManager.Instance.StartCommand(new WritingCommandBuilder(Addresses.Alert, (byte)1).Build(false, 20, 2));
            Assert.False(WritingResponseExtracter.IsOk(reply));
            // Three frames received means the write went out three times before the reply was
            // given up as not OK.
            Assert.Equal(3, machine.FramesReceived);
        }

        [Fact]
        public async Task DisconnectedStateSendsNothingAndClearPermanentMarkingGivesFalse()
        {
            // Disconnecting first means no frame may reach the machine; both calls fail and
            // FramesReceived stays 0.
            CommunicationClientManager.Instance.Disconnect();
            Assert.False(await CommandExecuter.ClearPermanentMarking());
            Assert.False((await CommandExecuter.SetMachineModelNo(1)).IsOk);
            Assert.Equal(0, machine.FramesReceived);
        }
    }
}
