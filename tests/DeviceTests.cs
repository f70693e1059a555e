/*
 * DeviceTests checks each device helper against a table of names to integer arrays that the driver
 * answers from. xUnit creates a new instance for every test: the field initializer runs
 * Program.Connect, the constructor clears the static table and sent list and resets Shared, and
 * Dispose releases the gateway. A test seeds names with Device or Title, calls a helper, then
 * checks its status, its ref result and the values the driver recorded as sent.
 */
using App.Serialization;
using IsoWin;
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Each test wires Shared as Program.Main does and answers from the driver stand-in's table.
    /// </summary>
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so Shared is rewired, and
        /// IsSimulated set back to false, before the table is cleared.
        /// </summary>
        private DeviceGateway gateway = Program.Connect(new string[0]);

        public DeviceTests()
        {
            // Table and Sent are static and outlive each test. Clearing them means any name a test
            // does not seed is missing, and the driver answers 1 for it.
            Toppai.Table.Clear();
            Toppai.Sent.Clear();
            Shared.CurrentMode = Shared.ModeValue.Off;
            Shared.ErrorState = 0;
        }

        public void Dispose()
        {
            gateway.Dispose();
        }

        /// <summary>
        /// A value made only of comma-separated integers becomes those integers, for example "5"
        /// becomes [5]. Anything else, such as "Device 01", becomes its nine UTF-8 bytes.
        /// </summary>
        private static void Device(string name, string value)
        {
            Toppai.Table[name] = Toppai.Parse(value);
        }

        /// <summary>
        /// For "Press 4" the XML is "&lt;S222&gt;Press 4&lt;/S222&gt;", which is 6 + 7 + 7 = 20
        /// characters, so S220 is seeded with 20 and S221 with those 20 bytes.
        /// </summary>
        private static void Title(string title)
        {
            string xml = "<S222>" + title + "</S222>";
            Device("S219", "0");
            Device("S220", xml.Length.ToString());
            Device("S221", xml);
        }

        [Fact]
        public void Serial_JoinsTheHexPartsWithTheLowPaddedAndKeepsTwelveCharacters()
        {
            Device("S95", "0");
            Device("S204S212S205", "1");
            Device("S204S212S206", "5");
            string text = null;
            Assert.Equal(0, Shared.Bridge.Loader().LoadText(ref text));
            // The expected text fits 1 × 2^32 + 5 = 4294967301, padded on the left with zeros to
            // 12 characters.
            Assert.Equal("004294967301", text);
        }

        [Fact]
        public void Serial_FailedReadReturnsItsStatus()
        {
            Device("S95", "0");
            // With 26 as the first part, the load returns 1 and text keeps the value that was
            // passed in.
            Device("S204S212S205", "26");
            string text = "old";
            Assert.Equal(1, Shared.Bridge.Loader().LoadText(ref text));
            Assert.Equal("old", text);
        }

        [Fact]
        public void Mode_ReadsOnAndCachesIt_OtherValuesLeaveTheModePassed()
        {
            Shared.ModeValue mode = Shared.ModeValue.Off;
            Device("S218", "1");
            Assert.Equal(0, Shared.Bridge.Host().ReadMode(ref mode));
            Assert.Equal(Shared.ModeValue.On, mode);
            Assert.Equal(Shared.ModeValue.On, Shared.CurrentMode);
            mode = Shared.ModeValue.Off;
            // After a 7, the result is the passed Off, and the cache follows it back to Off from
            // the earlier On.
            Device("S218", "7");
            Assert.Equal(0, Shared.Bridge.Host().ReadMode(ref mode));
            Assert.Equal(Shared.ModeValue.Off, mode);
            Assert.Equal(Shared.ModeValue.Off, Shared.CurrentMode);
        }

        [Fact]
        public void Mode_SwitchUpdatesTheCacheOnlyOnSuccess_FailedReadIsReturned()
        {
            Device("S218", "0");
            Device("S223", "0");
            Assert.Equal(0, Shared.Bridge.Host().SwitchMode(Shared.ModeValue.On));
            Assert.Equal(Shared.ModeValue.On, Shared.CurrentMode);
            // With S218 at 1 and S224 seeded, switching Off still returns 1, and the cache keeps
            // On.
            Device("S218", "1");
            Device("S224", "0");
            Assert.Equal(1, Shared.Bridge.Host().SwitchMode(Shared.ModeValue.Off));
            Assert.Equal(Shared.ModeValue.On, Shared.CurrentMode);
            Toppai.Table.Remove("S218");
            Assert.Equal(1, Shared.Bridge.Host().SwitchMode(Shared.ModeValue.Off));
        }

        [Fact]
        public void AttachForm_TintsYellowInSimulationElseGreenWhenOffAndOrangeWhenOn()
        {
            using (Form form = new Form())
            {
                // Colors are compared with ToArgb because Color equality also compares names,
                // which FromArgb and BackColor may not share.
                Shared.CurrentMode = Shared.ModeValue.On;
                Shared.Bridge.Host().AttachForm(form);
                Assert.Equal(Color.FromArgb(255, 128, 0).ToArgb(), form.BackColor.ToArgb());
                Shared.CurrentMode = Shared.ModeValue.Off;
                Shared.Bridge.Host().AttachForm(form);
                Assert.Equal(Color.FromArgb(128, 255, 128).ToArgb(), form.BackColor.ToArgb());
                // Simulation overrides either mode. The next test's Connect resets IsSimulated.
                Shared.IsSimulated = true;
                Shared.Bridge.Host().AttachForm(form);
                Assert.Equal(Color.FromArgb(255, 255, 128).ToArgb(), form.BackColor.ToArgb());
            }
        }

        [Fact]
        public void Title_TakesTheTextOfTheNodeTheQueryFinds_LengthZeroLeavesIt()
        {
            Title("Press 4");
            string title = null;
            Assert.Equal(0, Shared.Bridge.Host().ReadTitle(ref title));
            Assert.Equal("Press 4", title);
            // A length of 0 returns status 0 and leaves the previous title in place.
            Device("S220", "0");
            Assert.Equal(0, Shared.Bridge.Host().ReadTitle(ref title));
            Assert.Equal("Press 4", title);
        }

        [Fact]
        public void ParameterCommands_SendTheirArgumentsInOrder()
        {
            Device("S214", "0");
            Device("S217", "0");
            Assert.Equal(0, Shared.Reader.ProcessPair(5, "a", "b"));
            Assert.Equal(0, Shared.Reader.ProcessIndex(3));
            Assert.Equal(0, Shared.Reader.ProcessAll());
            // ProcessPair sends 0, 5, "a", "b"; ProcessIndex sends 0, 3; ProcessAll sends "S8",
            // "S8", 100.
            Assert.Equal(new object[] { 0, 5, "a", "b", 0, 3, "S8", "S8", 100 }, Toppai.Sent);
        }

        [Fact]
        public void TrimText_StopsAfterNineCharactersOrAt255OrZero()
        {
            Device("S95", "0");
            for (int index = 0; index < 9; index++)
            {
                Device("S96S212S97" + index + "S98", "65");
            }
            string text = null;
            Assert.Equal(0, Shared.Reader.TrimText(ref text));
            Assert.Equal("AAAAAAAAA", text);
            // A 255 at position 2 stops the read after "AA". A 0 at position 0 yields null instead
            // of an empty string.
            Device("S96S212S972S98", "255");
            Assert.Equal(0, Shared.Reader.TrimText(ref text));
            Assert.Equal("AA", text);
            Device("S96S212S970S98", "0");
            Assert.Equal(0, Shared.Reader.TrimText(ref text));
            Assert.Null(text);
        }

        [Fact]
        public void NormalizeAndEncodeText_SendTheirCommandAndReadNineBytes()
        {
            Device("S215", "0");
            Device("S216", "Device 01");
            string text = null;
            Assert.Equal(0, Shared.Reader.NormalizeText(ref text));
            Assert.Equal("Device 01", text);
            text = null;
            Assert.Equal(0, Shared.Reader.EncodeText(ref text));
            Assert.Equal("Device 01", text);
            // The two calls differ only in their first sent value, 70 for Normalize and 64 for
            // Encode, each followed by 9.
            Assert.Equal(new object[] { 70, 9, 64, 9 }, Toppai.Sent);
        }

        [Fact]
        public void IncrementAndDecrement_ReadTheValueAndZeroItOnFailure()
        {
            Device("S228", "5");
            int value = 0;
            Assert.Equal(0, Shared.Bridge.Counter().Increment(ref value));
            Assert.Equal(5, value);
            // Decrement's name is not seeded, so it fails with 1 and zeroes the value that
            // Increment set to 5.
            Assert.Equal(1, Shared.Bridge.Counter().Decrement(ref value));
            Assert.Equal(0, value);
        }

        [Fact]
        public void Reset_SendsTwoAndSetsErrorStateOnFailure()
        {
            Device("S230", "0");
            int value = 3;
            Assert.Equal(0, Shared.Bridge.Counter().Reset(ref value));
            Assert.Equal(0, Shared.ErrorState);
            Toppai.Table.Remove("S230");
            Assert.Equal(1, Shared.Bridge.Counter().Reset(ref value));
            Assert.Equal(-1, Shared.ErrorState);
            Assert.Equal(new object[] { 2, 2 }, Toppai.Sent);
        }

        [Fact]
        public void Accumulate_BuildsSixDigitsCountingANegativeAsZero_FailedDigitSetsErrorState()
        {
            Device("S95", "0");
            // The six digits are read from positions 16 to 21. The -4 counts as 0, giving 001230,
            // which is 1230.
            int[] digits = { 0, 0, 1, 2, 3, -4 };
            for (int index = 0; index < 6; index++)
            {
                Device("S231S212S232" + (index + 16) + "S98", digits[index].ToString());
            }
            int total = 0;
            Assert.Equal(0, Shared.Bridge.Counter().Accumulate(ref total));
            Assert.Equal(1230, total);
            Assert.Equal(0, Shared.ErrorState);
            // Removing position 21 makes the fifth digit read fail, so the call returns 1 and
            // ErrorState becomes -1.
            Toppai.Table.Remove("S231S212S23221S98");
            Assert.Equal(1, Shared.Bridge.Counter().Accumulate(ref total));
            Assert.Equal(-1, Shared.ErrorState);
        }

        [Fact]
        public void Snapshot_BuildsSixDigitsAndKeepsTheTitleFromCharacter15_FailedTitleReadIsReturned()
        {
            Device("S99", "0");
            for (int index = 6; index < 12; index++)
            {
                Device("S233S213S234" + index + "S98", index == 11 ? "7" : "0");
            }
            Title("Example device title");
            int total = 0;
            Assert.Equal(0, Shared.Bridge.Counter().Snapshot(ref total));
            Assert.Equal(7, total);
            // In "Example device title", "Example " takes 8 characters and "device " 7, so the
            // text from character 15 is "title".
            Assert.Equal("title", Shared.Buffer);
            Device("S220", "0");
            Assert.Equal(0, Shared.Bridge.Counter().Snapshot(ref total));
            Assert.Equal("", Shared.Buffer);
            Toppai.Table.Remove("S219");
            Assert.Equal(1, Shared.Bridge.Counter().Snapshot(ref total));
            Assert.Equal(-1, Shared.ErrorState);
        }

        [Fact]
        public void Simulation_DriverReturnsZeroSendsNothingAndLeavesValues()
        {
            gateway.Dispose();
            // The first gateway is disposed before reconnecting so that only one gateway is live.
            // /simulate makes driver calls return 0 without touching values or Sent.
            gateway = Program.Connect(new[] { "/simulate" });
            int value = 7;
            Assert.Equal(0, Shared.Bridge.Counter().Increment(ref value));
            Assert.Equal(7, value);
            Assert.Equal(0, Shared.Reader.ProcessAll());
            byte[] data = { 1, 2 };
            Assert.Equal(0, Shared.Driver.ReadBytes("S216", ref data));
            Assert.Equal(new byte[] { 1, 2 }, data);
            Assert.Empty(Toppai.Sent);
        }
    }
}
