/*
 * Holds fixed character limits for actor text fields and a helper that cuts a string to a given
 * length. ActorFieldLengthHelper inherits FieldLengthHelper, so TrimToSize is reachable through
 * either class name.
 */
namespace BELNOLIO.VismaBusiness.Helpers
{
    public class ActorFieldLengthHelper : FieldLengthHelper
    {
        /// <summary>
        /// These are static readonly, not const, so they cannot appear in attribute arguments or
        /// switch case labels.
        /// </summary>
        public static readonly int Nm = 80;
        public static readonly int MailAd = 60;
        public static readonly int Title = 80;
        public static readonly int BsNo = 24;
        public static readonly int Phone = 20;
        public static readonly int MobPh = 20;
        public static readonly int Fax = 20;

        public static readonly int Information1 = 40;
        public static readonly int Information2 = 40;
        public static readonly int Information3 = 40;
        public static readonly int Information4 = 40;
        public static readonly int Information5 = 40;
        public static readonly int Information6 = 40;
        public static readonly int Information7 = 40;
        public static readonly int Information8 = 40;
    }

    public class FieldLengthHelper
    {
        /// <summary>
        /// A null value gives null back, because null &gt; p is false. A value no longer than p
        /// comes back unchanged, and a longer one is cut to its first p characters: "abcdef" with p
        /// = 4 gives "abcd". p must not be negative, because a negative p with a non-null value
        /// makes Substring throw. The method is internal, so only this assembly can call it.
        /// </summary>
        internal static string TrimToSize(string value, int p)
        {
            string res = value;
            if (value?.Length > p)
            {
                res = value?.Substring(0, p);
            }
            return res;
        }
    }
}
