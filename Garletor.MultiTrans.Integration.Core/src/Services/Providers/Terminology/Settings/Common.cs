/*
 * Bit flags for term status tags. AllTags is the union of all five flags, 1|2|4|8|16 = 31, and is
 * used as the search tag mask.
 */
using System.Windows;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings {
    public class Common {
        public const int Accepted  = 1;
        public const int Temporary = 2;
        public const int Refused   = 4;
        public const int Misspelled= 8;
        public const int Preferred = 16;
        
        public const int AllTags    = 31;
    }
}
