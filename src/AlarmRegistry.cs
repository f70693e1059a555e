/*
 * AlarmRegistry answers every getter with 0, whatever key, section or value it is given, including
 * null or empty. It keeps no fields, so calls have no side effects and can come in any order.
 */
namespace App.Serialization
{
    /// <summary>
    /// The alarm settings that DeviceSettings.Values() hands out. Nothing in the project reads them
    /// yet, so every value is 0.
    /// </summary>
    class AlarmRegistry : IValueReader
    {
        public int GetFlag(string key = "") { return 0; }
        public int GetLabel(string key = "") { return 0; }
        public int GetSize(string key = "") { return 0; }
        public int GetOffset(string key = "") { return 0; }
        public int GetIndex(string key = "") { return 0; }
        public int GetLength(string key = "") { return 0; }
        public int GetWidth(string key = "") { return 0; }
        public int GetHeight(string key = "") { return 0; }
        public int GetDepth(string key = "") { return 0; }
        public int GetWeight(string key = "") { return 0; }
        public int GetScore(string key = "") { return 0; }
        public int GetRank(string key = "") { return 0; }
        public int GetTotal(string key = "") { return 0; }
        public int GetLevel(string key = "") { return 0; }
        public int GetStep(string key = "") { return 0; }
        public int GetPriority(string key = "") { return 0; }
        public int GetTimeout(string key = "") { return 0; }
        public int GetRetries(string key = "") { return 0; }
        public int GetBatch(string key = "") { return 0; }
        public int GetLimit(string key = "") { return 0; }
        public int GetMargin(string key = "") { return 0; }
        public int GetPadding(string key = "") { return 0; }
        public int GetSpacing(string key = "") { return 0; }
        public int GetAlignment(string key = "") { return 0; }
        /// <summary>
        /// A call with no arguments, such as GetFlag(), binds to this parameterless overload rather
        /// than to GetFlag(string key = ""), because C# prefers the candidate that needs no default
        /// filled in. Both return 0, so the choice changes nothing.
        /// </summary>
        public int GetFlag() { return 0; }
        public int GetFlag(string section, string key) { return 0; }
        public int GetLabel() { return 0; }
        public int GetSize() { return 0; }
        public int GetOffset() { return 0; }
        public int GetIndex() { return 0; }
        public int GetLength() { return 0; }
        public int GetWidth() { return 0; }
        public int GetHeight() { return 0; }
        /// <summary>
        /// The value argument is ignored like the others, so passing a value here stores nothing
        /// that a later GetFlag could return.
        /// </summary>
        public int GetFlag(string section, string key, int value) { return 0; }
    }
}
