/*
 * Declares ten int constants, 0 to 9, in the nested ModeEdit class. Because they are const,
 * callers compile the values in and need recompiling if a value changes.
 */
namespace TallaVel.Common.UI
{
    public class PropertyProperty
    {
        public class ModeEdit
        {
            public const int Entry = 0;
            public const int DDL = 1;
            public const int Number = 2;
            public const int Date = 3;
            public const int Check = 4;
            public const int Memo = 5;
            public const int ModalLookup = 6;
            public const int Rbl = 7;
            public const int Lookup = 8;
            public const int Lookup2 = 9;
        }
    }
}
