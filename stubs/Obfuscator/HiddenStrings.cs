// Stand-in for the obfuscator's runtime: the string decoders and the runtime initialiser that the
// protected build calls. The hidden texts are not recovered: each decoder returns a placeholder
// built from the string's number.

namespace e3nXyWx54eXrMCJOPu
{
    public static class eAcKHQHop2SvdpjExo
    {
        public static string qkdh7TOm6M(int n)
        {
            return "[" + n + "]";
        }
    }
}

namespace eNTBWeICFVKVYfGbsc
{
    public static class e1ixUHfYEqqdo6H67a
    {
        /// <summary>The protected build's runtime set-up; there is nothing to set up here.</summary>
        public static void CyLY3TkzKUhuq()
        {
        }
    }
}

namespace StringProtection
{
    public static class StringTable
    {
        public static string Get(int n)
        {
            return "[" + n + "]";
        }
    }
}
