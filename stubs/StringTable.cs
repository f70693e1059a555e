// Stand-in for the program's string table. Its strings are hidden and not in this repository; none is
// recovered or decoded here. Each method returns the placeholder "S" and its number, except where the
// caller needs a form: 0 is a file dialog filter (pairs), 6 formats two counts, 207 is the left padding
// that the serial number cuts to 12 characters, and 227/226 name the properties that tint a form.
namespace App.Strings
{
    static class StringTable
    {
        public static string GetString0() { return "S0|*.*"; }
        public static string GetString1() { return "S1"; }
        public static string GetString2() { return "S2"; }
        public static string GetString3() { return "S3"; }
        public static string GetString4() { return "S4"; }
        public static string GetString5() { return "S5"; }
        public static string GetString6() { return "S6 {0} {1}"; }
        public static string GetString7() { return "S7"; }
        public static string GetString8() { return "S8"; }
        public static string GetString95() { return "S95"; }
        public static string GetString96() { return "S96"; }
        public static string GetString97() { return "S97"; }
        public static string GetString98() { return "S98"; }
        public static string GetString99() { return "S99"; }
        public static string GetString204() { return "S204"; }
        public static string GetString205() { return "S205"; }
        public static string GetString206() { return "S206"; }
        public static string GetString207() { return "000000000000"; }
        public static string GetString208() { return "S208"; }
        public static string GetString209() { return "S209"; }
        public static string GetString210() { return "S210"; }
        public static string GetString211() { return "S211"; }
        public static string GetString212() { return "S212"; }
        public static string GetString213() { return "S213"; }
        public static string GetString214() { return "S214"; }
        public static string GetString215() { return "S215"; }
        public static string GetString216() { return "S216"; }
        public static string GetString217() { return "S217"; }
        public static string GetString218() { return "S218"; }
        public static string GetString219() { return "S219"; }
        public static string GetString220() { return "S220"; }
        public static string GetString221() { return "S221"; }
        public static string GetString222() { return "S222"; }
        public static string GetString223() { return "S223"; }
        public static string GetString224() { return "S224"; }
        public static string GetString225() { return "S225"; }
        public static string GetString226() { return "BackColor"; }
        public static string GetString227() { return "TopLevelControl"; }
        public static string GetString228() { return "S228"; }
        public static string GetString229() { return "S229"; }
        public static string GetString230() { return "S230"; }
        public static string GetString231() { return "S231"; }
        public static string GetString232() { return "S232"; }
        public static string GetString233() { return "S233"; }
        public static string GetString234() { return "S234"; }
    }
}
