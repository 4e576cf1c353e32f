// Draft (Area C, issue 7). The test project needs references to 003 and stubs/MarkinBoxMachine.
// Every test here shares the CommunicationClientManager singleton, so they run in one collection.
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
    [Collection("MarkinBoxMachine")]
    public class MarkinBoxCommunicationTests
    {
        readonly Machine machine = new Machine();

        public MarkinBoxCommunicationTests()
        {
            CommunicationClientManager.Instance.Connect(machine);
        }

        static MBData Text(string text, decimal x)
        {
            var field = HorizontalText.Mutable.Create();
            field.Parameter.Text = text;
            field.Parameter.X = x;
            return field.ToSerializable();
        }

        static List<MBData> TwoFields() => new List<MBData> { Text("AB", 10), Text("CD", 20) };

        [Fact]
        public void FrameHasEnvelopeLengthBodyEndAndChecksum()
        {
            var bytes = new WritingCommandBuilder(Addresses.Alert, (byte)1).ToBytes();
            var frameNo = bytes[5];
            Assert.Equal(new byte[] { 0x16, 0x16, 0x16, 0x02, 0xFF, frameNo, 0x00, 0x0A, (byte)'W', (byte)'D', 0, 0, 0, 2, 0, 1, 0, 1, 0x03 }, bytes.Take(19));
            Assert.Equal((byte)bytes.Skip(3).Take(16).Sum(b => b), bytes[19]);
        }

        [Fact]
        public void FrameNumbersRunFrom1To254ThenWrapTo0()
        {
            var manager = new FrameNumberManager();
            var numbers = Enumerable.Range(0, 256).Select(i => manager.GetNumber()).ToList();
            Assert.Equal(1, numbers[0]);
            Assert.Equal(254, numbers[253]);
            Assert.Equal(0, numbers[254]);
            Assert.Equal(1, numbers[255]);
        }

        [Fact]
        public async Task DirectMarkingMarksExactlyTheFieldsInTestMode()
        {
            var fields = TwoFields();
            Assert.True(await CommandExecuter.SetUpMarking(fields, true));
            Assert.True(await CommandExecuter.StartMarking(paused => { }));
            var marked = Assert.Single(machine.Markings);
            Assert.Equal(fields.Select(f => f.Text), marked.Select(f => f.Text));
            Assert.All(marked, f => { Assert.Equal(100, f.Power); Assert.Equal(50, f.Speed); });
        }

        [Fact]
        public async Task EmptyMarkingIsRefusedWithoutTalkingToTheMachine()
        {
            Assert.False(await CommandExecuter.SetUpMarking(new List<MBData>(), false));
            Assert.Equal(0, machine.FramesReceived);
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public async Task AlertOrStopDuringMarkingGivesFalse(bool alert, bool stop)
        {
            machine.AlertToRaise = (short)(alert ? 3 : 0);
            machine.StopMarking = stop;
            await CommandExecuter.SetUpMarking(TwoFields(), false);
            Assert.False(await CommandExecuter.StartMarking(paused => { }));
            Assert.Empty(machine.Markings);
        }

        [Fact]
        public async Task PauseCallsTheCallbackWithTrue()
        {
            machine.PauseMarking = true;
            await CommandExecuter.SetUpMarking(TwoFields(), false);
            var calls = new List<bool>();
            Assert.True(await CommandExecuter.StartMarking(paused => { calls.Add(paused); machine.Resume(); }));
            Assert.Equal(new[] { true }, calls);
        }

        [Fact]
        public async Task MBModeSetupLeavesFileModeHeadButtonAndTheFields()
        {
            var fields = TwoFields();
            Assert.True(await CommandExecuter.SetupMBModeMarking(fields));
            Assert.Equal((short)MarkingMode.File, machine.ReadWord(Addresses.MarkingMode));
            Assert.Equal((short)HeadButtonMarkingAbility.Enable, machine.ReadWord(Addresses.HeadButtonMarkingAbility));
            Assert.Equal(fields.Select(f => f.ToBytes()), (await CommandExecuter.ReadCurrentFile()).Select(f => f.ToBytes()));
        }

        [Fact]
        public async Task CurrentFileReadsBackAsTheSameFields()
        {
            var fields = TwoFields();
            await CommandExecuter.SetUpMarking(fields, false);
            var read = await CommandExecuter.ReadCurrentFile();
            Assert.Equal(new[] { "AB", "CD" }, read.Select(d => HorizontalText.Constant.Create(d).Parameter.Text));
            Assert.Equal(new[] { 10m, 20m }, read.Select(d => HorizontalText.Constant.Create(d).Parameter.X));
        }

        [Fact]
        public async Task SdFileSurvivesPowerCycleAndLeavesItsNeighbour()
        {
            var neighbour = new List<MBData> { Text("N", 1) };
            await CommandExecuter.SaveFileToSdCard(4, neighbour);
            await CommandExecuter.SaveFileMapToSdCard(4, 1);
            var fields = Enumerable.Range(0, 4).Select(i => Text("F" + i, i)).ToList();
            await CommandExecuter.SaveFileToSdCard(3, fields);
            await CommandExecuter.SaveFileMapToSdCard(3, fields.Count);
            machine.PowerCycle();
            await CommandExecuter.LoadFileNameAndMapOnSdCard();
            await CommandExecuter.LoadFileFromSdCard(3);
            Assert.Equal(fields.Select(f => f.Text), (await CommandExecuter.ReadCurrentFile()).Select(f => f.Text));
            await CommandExecuter.LoadFileFromSdCard(4);
            Assert.Equal(new[] { "N" }, (await CommandExecuter.ReadCurrentFile()).Select(f => f.Text));
        }

        [Fact]
        public async Task PermanentMarkingIsFile256AndSurvivesPowerCycle()
        {
            Assert.True(await CommandExecuter.SetupPermanentMarking(TwoFields()));
            machine.PowerCycle();
            Assert.Equal(256, (await CommandExecuter.ReadPermanentMarkingFileNo()).Value);
            await CommandExecuter.LoadFileNameAndMapOnSdCard();
            await CommandExecuter.LoadFileFromSdCard(255);
            Assert.Equal(new[] { "AB", "CD" }, (await CommandExecuter.ReadCurrentFile()).Select(f => f.Text));
            Assert.True(await CommandExecuter.ClearPermanentMarking());
            Assert.Equal(0, (await CommandExecuter.ReadPermanentMarkingFileNo()).Value);
            Assert.True(await CommandExecuter.SavePermanentMarkingFileNo(7));
            Assert.Equal(7, (await CommandExecuter.ReadPermanentMarkingFileNo()).Value);
        }

        [Fact]
        public async Task ClearPermanentMarkingGivesFalseWhenDisconnected()
        {
            CommunicationClientManager.Instance.Disconnect();
            Assert.False(await CommandExecuter.ClearPermanentMarking());
            Assert.Equal(0, machine.FramesReceived);
        }

        [Fact]
        public async Task MachineModelSurvivesPowerCycle()
        {
            Assert.True(await CommandExecuter.SaveMachineModelNo(2));
            machine.PowerCycle();
            Assert.Equal(2, (await CommandExecuter.ReadMachineModelNo()).Value);
        }

        [Fact]
        public async Task SerialSettingsCountersAndCalendarReadBack()
        {
            var settings = Enumerable.Range(0, 4).Select(i => new MBSerialData { Format = (short)i, MaxValue = 99999 + i, MinValue = 1, RepeatingCount = 2, ClearingTimeHH = 23, ClearingTimeMM = 59 }).ToList();
            await CommandExecuter.SetSerialSettings(new MBSerialSettingsDataBinarizer(settings));
            await CommandExecuter.SetSerialSettingsFileNo(5);
            await CommandExecuter.SaveSerialSettingsOfFileToSdCard();
            await CommandExecuter.SetSerialSettings(new MBSerialSettingsDataBinarizer(new List<MBSerialData>()));
            await CommandExecuter.LoadSerialSettingsOfFileFromSdCard();
            var read = (await CommandExecuter.ReadSerialSettings()).Value;
            Assert.Equal(settings.Select(s => (s.Format, s.MaxValue, s.ClearingTimeMM)), read.Select(s => (s.Format, s.MaxValue, s.ClearingTimeMM)));

            await CommandExecuter.SetSerialCounters(new MBSerialCountersDataBinarizer(new[] { new MBSerialCounterData { SerialNo = 1, CurrentValue = 123456 } }));
            var counter = (await CommandExecuter.ReadSerialCounters()).Value[0];
            Assert.Equal((1, 123456), (counter.SerialNo, counter.CurrentValue));

            await CommandExecuter.SetCalendarYmdReplacements(new MBCalendarDataBinarizer("ABCDEFGHIJ".ToList(), "abcdefghijkl".ToList(), "0123456789ABCDEFGHIJKLMNOPQRSTU".ToList()));
            Assert.Equal("ABCDEFGHIJ", new string((await CommandExecuter.ReadCalendarYearReplacements()).Value.ToArray()));
            Assert.Equal("abcdefghijkl", new string((await CommandExecuter.ReadCalendarMonthReplacements()).Value.ToArray()));
            Assert.Equal("0123456789ABCDEFGHIJKLMNOPQRSTU", new string((await CommandExecuter.ReadCalendarDayReplacements()).Value.ToArray()));

            await CommandExecuter.SetCalendarShiftReplacements(new MBCalendarShiftDataBinarizer(new[] { new MBCalendarShiftData { Code = 'A', StartingHour = 8, EndingHour = 17, EndingMinute = 30 } }));
            var shift = Assert.Single((await CommandExecuter.ReadCalendarShiftReplacements()).Value);
            Assert.Equal(('A', 8, 17, 30), (shift.Code, shift.StartingHour, shift.EndingHour, shift.EndingMinute));
        }

        [Fact]
        public async Task OptionsSurvivePowerCycleOnceSaved()
        {
            await CommandExecuter.SetBSDEnabled(true);
            await CommandExecuter.SetExclusion(true);
            await CommandExecuter.SetBarcode1WayMarkingMode(true);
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
            Assert.Equal(0, (await CommandExecuter.ReadMarkingHeadPinIsAtOrigin()).Value);
            await CommandExecuter.MoveMarkingHeadToOrigin();
            Assert.Equal(1, (await CommandExecuter.ReadMarkingHeadPinIsAtOrigin()).Value);
        }

        [Fact]
        public void BytesConverterGivesTheValuesItsCommentsState()
        {
            var bytes = new byte[12];
            bytes.SetInt32(258, 0);
            Assert.Equal(new byte[] { 0, 0, 1, 2 }, bytes.Take(4));
            Assert.Equal(258f, bytes.ToFloat32(0));
            bytes.SetInt32(1, 0);
            bytes.SetInt32(2, 4);
            bytes.SetInt32(3, 8);
            Assert.Equal(new[] { 1f, 2f, 3f }, bytes.ToFloat32(0, 3));
            bytes.SetInt16(0x1234, 0);
            Assert.Equal(new byte[] { 0x12, 0x34 }, bytes.Take(2));
        }

        [Fact]
        public async Task LongReadIsSplitIntoFramesOf256WordsInOrder()
        {
            var commands = new ReadingCommandBuilder(Addresses.RemoteFileNames, 600).Build(100, 0);
            Assert.Equal(new[] { 256, 256, 88 }, commands.Select(c => (int)BigEndianBitConverter.ToInt16(c.ToBytes(), 14)));
            await CommandExecuter.SetRemoteFileName(254, "LAST");
            Assert.Equal("LAST", (await CommandExecuter.ReadRemoteFileNames()).Value[254]);
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public async Task BadChecksumOrNgReplyIsNotOk(bool badChecksum, bool ng)
        {
            machine.BadChecksum = badChecksum;
            machine.NgStatus = ng;
            Assert.False((await CommandExecuter.ReadMachineModelNo()).IsOk);
            Assert.False((await CommandExecuter.SetMachineModelNo(1)).IsOk);
        }

        [Fact]
        public async Task UnansweredWriteIsRetriedThenNotOk()
        {
            machine.NeverAnswer = true;
            var reply = await CommandTaskManager.Instance.StartCommand(new WritingCommandBuilder(Addresses.Alert, (byte)1).Build(false, 20, 2));
            Assert.False(WritingResponseExtracter.IsOk(reply));
            Assert.Equal(3, machine.FramesReceived);
        }
    }
}
