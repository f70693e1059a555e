/*
 * Sends commands to a device through one shared driver and reads named results back, all in the
 * same order: set an event kind and name, write any arguments, execute, then read data items.
 * Shared holds the process-wide state that every helper goes through: the driver, the bridge, the
 * current mode, the simulated flag, the error state and the text buffer. FactoryDriver stores the
 * event kind, code and name in fields, so each later write, execute or read uses the most recent
 * SetEvent. DeviceSettings creates one instance of each helper and returns it every time. Every
 * call returns an int status, where 0 means success. In simulated mode the driver returns 0
 * without touching the device, so reads leave the caller's values as they were.
 */
using App.Strings;
using IsoWin;
using System;
using System.Windows.Forms;
using System.Xml;

namespace App.Serialization
{
    /// <summary>
    /// Builds a serial number from two integer parts read from one device variable, and returns it
    /// as text.
    /// </summary>
    class SerialNumberReader : IStringLoader
    {
        /// <summary>
        /// On any nonzero status the method returns at once and text is left untouched. Text is
        /// assigned only after both parts have been read.
        /// </summary>
        public int LoadText(ref string text)
        {

            int result = 0;
            int value = 0;
            Shared.Driver.SetEvent(StatusCode.Variable, StringTable.GetString95());
            result = Shared.Driver.WriteText(StringTable.GetString204());
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.Execute();
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.ReadInt(StringTable.GetString204(), StringTable.GetString205(), ref value);
            if (result != 0)
            {
                return result;
            }
            // The high part is written in hex with no padding, so its digits lead the combined
            // string.
            string high = Convert.ToString(value, 16);
            result = Shared.Driver.ReadInt(StringTable.GetString204(), StringTable.GetString206(), ref value);
            if (result != 0)
            {
                return result;
            }
            // The low part is zero-padded to eight hex digits, so each part keeps its place; for
            // example high 0x1A and low 0x2B give 0x1A0000002B = 111669149739.
            long serial = Convert.ToInt64(high + Convert.ToString(value, 16).PadLeft(8, '0'), 16);
            // The table prefix is put in front of the decimal serial, and then only the last 12
            // characters are kept. A serial with 12 or more digits drops the prefix entirely:
            // 111669149739 keeps just its own digits. Substring needs the combined text to be at
            // least 12 characters long, or it throws ArgumentOutOfRangeException.
            text = StringTable.GetString207();
            text = text + Convert.ToString(serial, 10);
            text = text.Substring(text.Length - 12, 12);
            return 0;



        }

    }



    /// <summary>
    /// Supplies the window state: fixed texts from the string table, fixed numbers, and the helper
    /// objects. Each helper is created once, when the settings object is built, and the same
    /// instance is returned on every call. FilePath and UserName return the same table entry.
    /// </summary>
    class DeviceSettings : IWindowState
    {







        /// <summary>
        /// Exposed through Values as its IValueReader.
        /// </summary>
        AlarmRegistry alarmRegistry = new AlarmRegistry();
        IIntCounter counter = new IndexReader();
        IFormHost formHost = new ModeSwitch();
        IStringLoader loader = new SerialNumberReader();
        IStringProcessor processor = new StatusReader();

        public short DefaultOffset()
        {
            return 0;
        }
        public string Title()
        {
            return StringTable.GetString208();
        }
        public string FilePath()
        {
            return StringTable.GetString209();
        }
        public string UserName()
        {
            return StringTable.GetString209();
        }

        public string Description()
        {
            return StringTable.GetString210();
        }
        public string Caption()
        {
            return StringTable.GetString211();
        }
        public IStringProcessor Processor()
        {
            return processor;
        }

        public IStringLoader Loader()
        {
            return loader;
        }


        public IFormHost Host()
        {
            return formHost;
        }

        public IIntCounter Counter()
        {
            return counter;
        }

        public short Port()
        {
            return 100;
        }

        public IValueReader Values()
        {
            return alarmRegistry;
        }

    }



    /// <summary>
    /// Implements the stream writer on top of a FactoryDriver that it creates and owns. Disposing
    /// the gateway disposes that driver.
    /// </summary>
    class DeviceGateway : IStreamWriter, IDisposable
    {
        private FactoryDriver driver = new FactoryDriver();
        private bool disposed;


        public void SetEvent(StatusCode kind)
        {
            driver.SetEventKind(kind);
        }


        public void SetEventCode(int code)
        {
            driver.SetEventCode(code);
        }

        public void Dispose()
        {
            Release(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose passes true, so the owned driver is released. The finalizer passes false, so the
        /// driver is not touched, because it may already have been finalized. The disposed flag
        /// turns every call after the first into a no-op.
        /// </summary>
        protected virtual void Release(bool disposing)
        {
            if (disposed)
                return;
            if (disposing)
            {
                driver.Dispose();
            }
            disposed = true;
        }
        /// <summary>
        /// Runs the current event and discards the value it returns, keeping only the status.
        /// </summary>
        public int Execute()
        {
            int value = 0;
            return driver.ReadValue(ref value);
        }
        /// <summary>
        /// Runs the current event and hands the driver's value back through the ref argument.
        /// </summary>
        public int Execute(ref int value)
        {
            return driver.ReadValue(ref value);
        }

        ~DeviceGateway()
        {
            Release(false);
        }


        public void SetEvent(StatusCode kind, string name)
        {
            driver.SetEventKindAndName(kind, name);
        }


        /// <summary>
        /// The array's length sets how many items are requested, and 4 is passed as the data type
        /// tag. Values are converted only on success outside simulated mode, so in any other case
        /// the array keeps its previous contents. Convert.ToByte throws OverflowException for any
        /// item outside 0 to 255.
        /// </summary>
        public int ReadBytes(string name, ref byte[] values)
        {
            int result = 0;
            object[] items = new object[values.Length];
            result = driver.ReadDataItems(name, ref items, 4, items.Length);
            if (result == 0 && !(Shared.IsSimulated))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = Convert.ToByte(items[i]);
                }
            }
            return result;
        }


        /// <summary>
        /// Does the same as ReadBytes, but passes data type tag 3 and converts each item with
        /// Convert.ToInt32.
        /// </summary>
        public int ReadInts(string name, ref int[] values)
        {
            int result = 0;
            object[] items = new object[values.Length];
            result = driver.ReadDataItems(name, ref items, 3, items.Length);
            if (result == 0 && !(Shared.IsSimulated))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = Convert.ToInt32(items[i]);
                }
            }
            return result;
        }


        /// <summary>
        /// The item name is the variable name, a separator from the table, and then the item. The
        /// cast unboxes, so the driver must return a boxed byte exactly, or an InvalidCastException
        /// is thrown.
        /// </summary>
        public int ReadByte(string name, string item, ref byte value)
        {
            int result = 0;
            object[] items = new object[1];
            result = driver.ReadDataItems(name + StringTable.GetString212() + item, ref items, 4, 1);
            if (result == 0 && !(Shared.IsSimulated))
            {
                value = (byte)items[0];
            }
            return result;
        }


        /// <summary>
        /// The cast unboxes, so the returned object must be a boxed int exactly.
        /// </summary>
        public int ReadInt(string name, string item, ref int value)
        {
            int result = 0;
            object[] items = new object[1];
            result = driver.ReadDataItems(name + StringTable.GetString212() + item, ref items, 3, 0);
            if (result == 0 && !(Shared.IsSimulated))
            {
                value = (int)items[0];
            }
            return result;
        }


        /// <summary>
        /// Does the same as ReadByte, but joins name and item with a different separator from the
        /// table.
        /// </summary>
        public int ReadByte2(string name, string item, ref byte value)
        {
            int result = 0;
            object[] items = new object[1];
            result = driver.ReadDataItems(name + StringTable.GetString213() + item, ref items, 4, 1);
            if (result == 0 && !(Shared.IsSimulated))
            {
                value = (byte)items[0];
            }
            return result;
        }


        /// <summary>
        /// Does the same as ReadInt, but uses the separator that ReadByte2 uses.
        /// </summary>
        public int ReadInt2(string name, string item, ref int value)
        {
            int result = 0;
            object[] items = new object[1];
            result = driver.ReadDataItems(name + StringTable.GetString213() + item, ref items, 3, 0);
            if (result == 0 && !(Shared.IsSimulated))
            {
                value = (int)items[0];
            }
            return result;
        }


        /// <summary>
        /// Sends an argument for the current event, tagged with ErrorCode.Integer so the device
        /// knows its type.
        /// </summary>
        public int WriteInt(int value)
        {
            return driver.SetValue(value, ErrorCode.Integer);
        }


        /// <summary>
        /// Sends a text argument for the current event, tagged with ErrorCode.Text.
        /// </summary>
        public int WriteText(string text)
        {
            return driver.SetValue(text, ErrorCode.Text);
        }
    }





    /// <summary>
    /// Each command first sets the event kind and name, then writes its arguments in order, and
    /// Execute runs it. The first nonzero result is returned immediately.
    /// </summary>
    class StatusReader : IStringProcessor
    {
        /// <summary>
        /// Sends the same command as ProcessPair, with both text arguments taken from the same
        /// table entry that Shared.Buffer starts with.
        /// </summary>
        public int ProcessIndex(int index)
        {

            int result = 0;
            string first = StringTable.GetString8();
            string second = StringTable.GetString8();
            Shared.Driver.SetEvent(StatusCode.Parameter, StringTable.GetString214());
            result = Shared.Driver.WriteInt(0);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.WriteInt(index);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.WriteText(first);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.WriteText(second);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.Execute();
            if (result != 0)
            {
                return result;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// The argument order is fixed: 0, then index, then first, then second.
        /// </summary>
        public int ProcessPair(int index, string first, string second)
        {
            int result = 0;
            Shared.Driver.SetEvent(StatusCode.Parameter, StringTable.GetString214());
            result = Shared.Driver.WriteInt(0);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.WriteInt(index);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.WriteText(first);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.WriteText(second);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.Execute();
            if (result != 0)
            {
                return result;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Reads a short string from a device variable, one character per item. The item names
        /// embed the indexes 0 to 8. Text starts as null, so if the first value is 0 or 255 the
        /// result is null rather than empty. For example, values 65, 66, 0 give "AB".
        /// </summary>
        public int TrimText(ref string text)
        {

            int result = 0;
            int value = 0;
            text = null;
            Shared.Driver.SetEvent(StatusCode.Variable, StringTable.GetString95());
            result = Shared.Driver.WriteText(StringTable.GetString96());
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.Execute();
            if (result != 0)
            {
                return result;
            }
            int index = 0;
            // The loop ends after nine characters or at a terminator, and both ways return 0.
            while (true)
            {
                if (index < 9)
                {
                    result = Shared.Driver.ReadInt(StringTable.GetString96(), StringTable.GetString97() + index.ToString() + StringTable.GetString98(), ref value);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Convert.ToChar throws OverflowException for a negative value or for one
                    // above 65535.
                    char character = Convert.ToChar(value);
                    if (character == 0 || character == 255)
                    {
                        break;
                    }
                    text = text + character.ToString();
                    index++;
                    continue;
                }
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// Sends a command with arguments 70 and 9, then reads a 9-byte item and decodes it as
        /// UTF-8. No trailing zeros are trimmed, so in simulated mode the text is nine NUL
        /// characters.
        /// </summary>
        public int NormalizeText(ref string text)
        {

            int result = 0;
            byte[] data = new byte[9];
            Shared.Driver.SetEvent(StatusCode.Command, StringTable.GetString215());
            result = Shared.Driver.WriteInt(70);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.WriteInt(9);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.Execute();
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.ReadBytes(StringTable.GetString216(), ref data);
            if (result != 0)
            {
                return result;
            }
            text = System.Text.Encoding.UTF8.GetString(data);
            return 0;
        }


        /// <summary>
        /// Does the same as NormalizeText, but the first argument is 64.
        /// </summary>
        public int EncodeText(ref string text)
        {
            int result = 0;
            byte[] data = new byte[9];
            Shared.Driver.SetEvent(StatusCode.Command, StringTable.GetString215());
            result = Shared.Driver.WriteInt(64);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.WriteInt(9);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.Execute();
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.ReadBytes(StringTable.GetString216(), ref data);
            if (result != 0)
            {
                return result;
            }
            text = System.Text.Encoding.UTF8.GetString(data);
            return 0;
        }


        /// <summary>
        /// Sends a single integer argument of 100 under a parameter event of its own.
        /// </summary>
        public int ProcessAll()
        {

            int result = 0;
            Shared.Driver.SetEvent(StatusCode.Parameter, StringTable.GetString217());
            result = Shared.Driver.WriteInt(100);
            if (result != 0)
            {
                return result;
            }
            result = Shared.Driver.Execute();
            if (result != 0)
            {
                return result;
            }
            else
            {
                return 0;
            }
        }
    }
    class ModeSwitch : IFormHost
    {
        /// <summary>
        /// The device reports 0 or 1, but ModeValue.On is 255, so the value is mapped case by case
        /// instead of cast. Any other value leaves mode as the caller passed it. On success that
        /// mode is also stored in Shared.CurrentMode.
        /// </summary>
        public int ReadMode(ref Shared.ModeValue mode)
        {


            int result = 0;
            int value = 0;
            Shared.Driver.SetEvent(StatusCode.Command, StringTable.GetString218());
            result = Shared.Driver.Execute(ref value);
            if (result == 0)
            {
                switch (value)
                {
                    case 0:
                        mode = Shared.ModeValue.Off;
                        break;
                    case 1:
                        mode = Shared.ModeValue.On;
                        break;
                }
                Shared.CurrentMode = mode;
            }
            return result;
        }
        /// <summary>
        /// Takes three steps: run one command, run a second that returns the title's length, then
        /// read that many bytes as XML and take the text of the first node matching a table path. A
        /// length of zero or less leaves title unchanged and returns 0. Malformed XML throws
        /// XmlException. If no node matches, Item(0) returns null and reading InnerText throws.
        /// </summary>
        public int ReadTitle(ref string title)
        {

            int result = 0;
            int length = 0;
            byte[] data = null;
            Shared.Driver.SetEvent(StatusCode.Command, StringTable.GetString219());
            result = Shared.Driver.Execute();
            if (result != 0)
            {
                return result;
            }
            Shared.Driver.SetEvent(StatusCode.Command, StringTable.GetString220());
            result = Shared.Driver.Execute(ref length);
            if (result != 0)
            {
                return result;
            }
            if (length > 0)
            {
                data = new byte[length];
                // Only the kind is set here, so the event name stays as the one set by the length
                // command above.
                Shared.Driver.SetEvent(StatusCode.Command);
                result = Shared.Driver.ReadBytes(StringTable.GetString221(), ref data);
                if (result != 0)
                {
                    return result;
                }
                string xml = System.Text.Encoding.UTF8.GetString(data);
                XmlDocument document = new XmlDocument();
                document.LoadXml(xml);
                XmlNodeList nodes = document.SelectNodes(StringTable.GetString222());
                title = nodes.Item(0).InnerText;
            }
            return 0;
        }


        public short Width()
        {
            return 6001;
        }


        public short Height()
        {
            return 6002;
        }


        /// <summary>
        /// When the device is already in the requested mode, nothing is sent and 0 is returned.
        /// CurrentMode changes only when the last command succeeds.
        /// </summary>
        public int SwitchMode(Shared.ModeValue mode)
        {

            int result = 0;
            Shared.ModeValue current = Shared.ModeValue.Off;
            // A failed read is returned, since the current mode is then unknown.
            result = ReadMode(ref current);
            if (result != 0)
            {
                return result;
            }
            if (current != mode)
            {
                if (mode == Shared.ModeValue.On)
                {
                    Shared.Driver.SetEvent(StatusCode.Command, StringTable.GetString223());
                    result = Shared.Driver.Execute();
                }
                else if (mode == Shared.ModeValue.Off)
                {
                    // Turning off takes two commands. The status of the first is not kept, so only
                    // the second one's result is returned.
                    Shared.Driver.SetEvent(StatusCode.Command, StringTable.GetString224());
                    Shared.Driver.Execute();
                    Shared.Driver.SetEvent(StatusCode.Command, StringTable.GetString225());
                    result = Shared.Driver.Execute();
                }
                if (result == 0)
                {
                    Shared.CurrentMode = mode;
                }
            }
            return result;
        }
        /// <summary>
        /// Colors the form from shared state. The simulated flag wins over the mode. If CurrentMode
        /// is neither value, the color is left as it was.
        /// </summary>
        public void AttachForm(Form form)
        {

            if (Shared.IsSimulated)
            {
                SetColor(form, System.Drawing.Color.FromArgb(255, 255, 128));
            }
            else if (Shared.CurrentMode == Shared.ModeValue.Off)
            {
                SetColor(form, System.Drawing.Color.FromArgb(128, 255, 128));
            }
            else if (Shared.CurrentMode == Shared.ModeValue.On)
            {
                SetColor(form, System.Drawing.Color.FromArgb(255, 128, 0));
            }
        }

        /// <summary>
        /// Uses reflection: it reads one property, named by a table entry, from the target, then
        /// sets another named property on that object to the color. If either property is missing,
        /// GetProperty returns null and the call throws NullReferenceException.
        /// </summary>
        private static void SetColor(object target, System.Drawing.Color color)
        {
            object owner = target.GetType().GetProperty(StringTable.GetString227()).GetValue(target, null);
            owner.GetType().GetProperty(StringTable.GetString226()).SetValue(owner, color, null);
        }
    }





    class IndexReader : IIntCounter
    {


        /// <summary>
        /// The counter value comes from the device through Execute. A failure resets it to 0, while
        /// simulated mode leaves the caller's value as it was.
        /// </summary>
        public int Increment(ref int value)
        {


            int result = 0;
            Shared.Driver.SetEvent(StatusCode.Command, StringTable.GetString228());
            result = Shared.Driver.Execute(ref value);
            if (result != 0)
            {
                value = 0;
                return result;
            }
            return 0;
        }
        /// <summary>
        /// Works like Increment, with a different command from the table.
        /// </summary>
        public int Decrement(ref int value)
        {


            int result = 0;
            Shared.Driver.SetEvent(StatusCode.Command, StringTable.GetString229());
            result = Shared.Driver.Execute(ref value);
            if (result != 0)
            {
                value = 0;
                return result;
            }
            return 0;
        }
        /// <summary>
        /// Writes 2 as the command's argument before executing. Either failure sets
        /// Shared.ErrorState to -1 and returns the status.
        /// </summary>
        public int Reset(ref int value)
        {


            int result = 0;
            Shared.Driver.SetEvent(StatusCode.Command, StringTable.GetString230());
            result = Shared.Driver.WriteInt(2);
            if (result != 0)
            {
                Shared.ErrorState = -1;
                return result;
            }
            result = Shared.Driver.Execute(ref value);
            if (result != 0)
            {
                Shared.ErrorState = -1;
                return result;
            }
            return 0;
        }
        /// <summary>
        /// Reads items 16 to 21 of a device variable and folds them into a decimal number, treating
        /// each item as one digit. For example, 1, 2, 3, 4, 5, 6 gives 123456. A negative item
        /// counts as 0, but values above 9 are not clamped, so a 12 carries into the digit before
        /// it.
        /// </summary>
        public int Accumulate(ref int total)
        {


            int result = 0;
            int digit = 0;
            total = 0;
            Shared.Driver.SetEvent(StatusCode.Variable, StringTable.GetString95());
            result = Shared.Driver.WriteText(StringTable.GetString231());
            if (result != 0)
            {
                Shared.ErrorState = -1;
                return result;
            }
            result = Shared.Driver.Execute();
            if (result != 0)
            {
                return result;
            }
            for (int index = 16; index < 22; index++)
            {
                result = Shared.Driver.ReadInt(StringTable.GetString231(), StringTable.GetString232() + index.ToString() + StringTable.GetString98(), ref digit);
                if (result != 0)
                {
                    Shared.ErrorState = -1;
                    return result;
                }
                if (digit < 0)
                {
                    digit = 0;
                }
                total = total * 10 + digit;
            }
            return 0;
        }
        /// <summary>
        /// Does the same digit folding as Accumulate, but over items 6 to 11 through ReadInt2,
        /// under a different variable event. It then reads the title through the bridge into
        /// Shared.Buffer.
        /// </summary>
        public int Snapshot(ref int total)
        {


            int result = 0;
            int digit = 0;
            total = 0;
            Shared.Driver.SetEvent(StatusCode.Variable, StringTable.GetString99());
            result = Shared.Driver.WriteText(StringTable.GetString233());
            if (result != 0)
            {
                Shared.ErrorState = -1;
                return result;
            }
            result = Shared.Driver.Execute();
            if (result != 0)
            {
                Shared.ErrorState = -1;
                return result;
            }
            for (int index = 6; index < 12; index++)
            {
                string item = StringTable.GetString234() + index.ToString() + StringTable.GetString98();
                result = Shared.Driver.ReadInt2(StringTable.GetString233(), item, ref digit);
                if (result != 0)
                {
                    Shared.ErrorState = -1;
                    return result;
                }
                if (digit < 0)
                {
                    digit = 0;
                }
                total = total * 10 + digit;
            }
            // A failed title read is returned. A zero length leaves the title empty, and a title
            // of 15 characters or fewer gives an empty buffer.
            string title = string.Empty;
            result = Shared.Bridge.Host().ReadTitle(ref title);
            if (result != 0)
            {
                Shared.ErrorState = -1;
                return result;
            }
            // For example, a 20-character title leaves its last 5 characters in the buffer.
            Shared.Buffer = title.Substring(Math.Min(15, title.Length));
            return 0;
        }
    }


    /// <summary>
    /// Holds the static state that every helper uses. Driver must be assigned before any command is
    /// sent, and Bridge before Snapshot runs, or the calls throw NullReferenceException.
    /// CurrentMode starts as Off, because Off is the enum's zero value.
    /// </summary>
    static class Shared
    {
        public static int LastStatus;
        public static int LastCount;
        public static int ErrorState = 0;
        public static string Buffer = StringTable.GetString8();
        public static ModeValue CurrentMode;
        public static bool IsSimulated;
        public static IWindowState Bridge;
        public static IStreamWriter Driver;
        public static IStringProcessor Reader;

        public enum ModeValue
        {
            On = 255,
            Off = 0
        }
    }
    /// <summary>
    /// Stores the event kind, code and name, and passes them to every device call made after they
    /// are set. When Shared.IsSimulated is true, each method returns 0 without calling the device
    /// and without changing its ref arguments.
    /// </summary>
    class FactoryDriver : IDisposable
    {
        /// <summary>
        /// Stays 0 until SetEventCode is called.
        /// </summary>
        private int eventCode = 0;
        private IsoWin.Toppai device = new IsoWin.Toppai();
        private StatusCode eventKind;
        private string eventName;
        private bool disposed;

        public void SetEventKind(StatusCode kind)
        {
            eventKind = kind;
        }
        public void SetEventCode(int code)
        {
            eventCode = code;
        }

        public void Dispose()
        {
            Release(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Follows the same pattern as DeviceGateway: the device object is released only when
        /// Dispose is called, never from the finalizer.
        /// </summary>
        protected virtual void Release(bool disposing)
        {
            if (disposed)
                return;
            if (disposing)
            {
                device.Dispose();
            }
            disposed = true;
        }
        public void SetEventKindAndName(StatusCode kind, string name)
        {
            eventKind = kind;
            eventName = name;
        }
        public int ReadValue(ref int value)
        {

            int result = 0;
            if (Shared.IsSimulated)
            {
                return result;
            }
            else
            {
                return device.ExecuteFactoryEventProc((int)eventKind, eventCode, eventName, ref value);
            }
        }

        ~FactoryDriver()
        {
            Release(false);
        }
        /// <summary>
        /// Unlike ReadValue and SetValue, the item name comes from the argument, not from the
        /// stored event name.
        /// </summary>
        public int ReadDataItems(string name, ref object[] items, int dataType, int count)
        {


            int result = 0;
            if (Shared.IsSimulated)
            {
                return result;
            }
            else
            {
                return device.ReadDataFactoryEventProc((int)eventKind, eventCode, name, ref items, dataType, count);
            }
        }
        /// <summary>
        /// The type tag is passed to the device as its int value.
        /// </summary>
        public int SetValue(object value, ErrorCode valueType)
        {


            int result = 0;
            if (Shared.IsSimulated)
            {
                return result;
            }
            else
            {
                return device.SetFactoryEventProc((int)eventKind, eventCode, eventName, value, (int)valueType);
            }
        }
        public int WriteDataItems(string name, ref object[] items, int dataType, int count)
        {


            int result = 0;
            if (Shared.IsSimulated)
            {
                return result;
            }
            else
            {
                return device.WriteDataFactoryEventProc((int)eventKind, eventCode, name, ref items, dataType, count);
            }
        }
    }


}
