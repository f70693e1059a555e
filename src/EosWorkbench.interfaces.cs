/*
 * Declares the contracts used by the serialization code: status and error enums, plus interfaces
 * for reading integer values, loading and processing strings, counting, writing to a stream and
 * hosting a form. IWindowState ties them together by exposing an IFormHost, IValueReader,
 * IIntCounter, IStringProcessor and IStringLoader alongside a port number and several text values.
 * A caller holding one IWindowState can therefore reach every other interface here. Most members
 * return an int and pass data back through ref parameters.
 */
using System;
using System.Windows.Forms;

namespace App.Serialization {
    /// <summary>
    /// Each member has an explicit value, so the numbers stay fixed when cast to or from int; the
    /// numbering jumps from 3 to 9, leaving 4 to 8 unnamed.
    /// </summary>
    public enum StatusCode {
        Ok = 0,
        Pending = 1,
        Failed = 2,
        Cancelled = 3,
        Timeout = 9,
        Command = 10,
        Parameter = 11,
        Variable = 12,
    }

    internal interface IValueReader {
        /// <summary>
        /// Each getter in this block takes an optional key that defaults to an empty string.
        /// </summary>
        int GetFlag(string key = "");
        int GetLabel(string key = "");
        int GetSize(string key = "");
        int GetOffset(string key = "");
        int GetIndex(string key = "");
        int GetLength(string key = "");
        int GetWidth(string key = "");
        int GetHeight(string key = "");
        int GetDepth(string key = "");
        int GetWeight(string key = "");
        int GetScore(string key = "");
        int GetRank(string key = "");
        int GetTotal(string key = "");
        int GetLevel(string key = "");
        int GetStep(string key = "");
        int GetPriority(string key = "");
        int GetTimeout(string key = "");
        int GetRetries(string key = "");
        int GetBatch(string key = "");
        int GetLimit(string key = "");
        int GetMargin(string key = "");
        int GetPadding(string key = "");
        int GetSpacing(string key = "");
        int GetAlignment(string key = "");
        /// <summary>
        /// A call with no argument binds to this parameterless overload, not to the one with a
        /// defaulted key, because C# prefers a candidate that needs no omitted optional parameters;
        /// the same holds for GetLabel through GetHeight below.
        /// </summary>
        int GetFlag();
        int GetFlag(string section, string key);
        int GetLabel();
        int GetSize();
        int GetOffset();
        int GetIndex();
        int GetLength();
        int GetWidth();
        int GetHeight();
        int GetFlag(string section, string key, int value);
    }

    internal interface IStringLoader {
        int LoadText(ref string text);
    }

    internal interface IWindowState {
        [System.Runtime.CompilerServices.SpecialName]
        IFormHost Host();
        [System.Runtime.CompilerServices.SpecialName]
        IValueReader Values();
        [System.Runtime.CompilerServices.SpecialName]
        IIntCounter Counter();
        [System.Runtime.CompilerServices.SpecialName]
        IStringProcessor Processor();
        [System.Runtime.CompilerServices.SpecialName]
        IStringLoader Loader();
        [System.Runtime.CompilerServices.SpecialName]
        short Port();
        [System.Runtime.CompilerServices.SpecialName]
        string Title();
        [System.Runtime.CompilerServices.SpecialName]
        string FilePath();
        [System.Runtime.CompilerServices.SpecialName]
        string UserName();
        [System.Runtime.CompilerServices.SpecialName]
        string Description();
        [System.Runtime.CompilerServices.SpecialName]
        string Caption();
    }

    /// <summary>
    /// Extends IDisposable, so an instance can sit in a using block and should be disposed when it
    /// is no longer needed.
    /// </summary>
    internal interface IStreamWriter : IDisposable {
        void SetEvent(StatusCode kind);
        void SetEventCode(int code);
        int Execute();
        int Execute(ref int value);
        void SetEvent(StatusCode kind, string name);
        /// <summary>
        /// Because the arrays are passed by ref, the implementation may replace the caller's array
        /// outright rather than only fill it.
        /// </summary>
        int ReadBytes(string name, ref byte[] values);
        int ReadInts(string name, ref int[] values);
        int ReadByte(string name, string item, ref byte value);
        int ReadInt(string name, string item, ref int value);
        int ReadByte2(string name, string item, ref byte value);
        int ReadInt2(string name, string item, ref int value);
        int WriteInt(int value);
        int WriteText(string text);
    }

    internal interface IStringProcessor {
        int ProcessIndex(int index);
        int ProcessPair(int index, string first, string second);
        int TrimText(ref string text);
        int NormalizeText(ref string text);
        int EncodeText(ref string text);
        int ProcessAll();
    }

    internal interface IFormHost {
        int ReadMode(ref Shared.ModeValue mode);
        int ReadTitle(ref string title);
        short Width();
        short Height();
        int SwitchMode(Shared.ModeValue mode);
        /// <summary>
        /// This is the only member in the file that takes a Windows Forms type, which is why
        /// System.Windows.Forms is imported.
        /// </summary>
        void AttachForm(Form form);
    }

    internal interface IIntCounter {
        int Increment(ref int value);
        int Decrement(ref int value);
        int Reset(ref int value);
        int Accumulate(ref int value);
        int Snapshot(ref int value);
    }

    /// <summary>
    /// Values run without gaps from 0 to 9, so any int cast in that range maps to a named member.
    /// </summary>
    public enum ErrorCode {
        NotFound = 0,
        Invalid = 1,
        Denied = 2,
        Conflict = 3,
        Expired = 4,
        Unavailable = 5,
        Corrupt = 6,
        Unknown = 7,
        Integer = 8,
        Text = 9,
    }
}
