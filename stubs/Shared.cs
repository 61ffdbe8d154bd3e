// Stand-in for the game server's localization (Eco.Shared.Localization) and client RPC
// (Eco.Shared.Networking). No translation table is here, so localizing gives back the text,
// formatted where arguments are given; an RPC to a client asks its question on the console
// and returns the answer typed there (y/n for a bool).
using System;
using System.Threading.Tasks;

namespace Eco.Shared.Localization
{
    public static class Localizer
    {
        public static string Do(FormattableString text) { return text.ToString(); }

        public static string DoStr(string text) { return text; }

        public static string Format(string format, params object[] args) { return string.Format(format, args); }
    }
}

namespace Eco.Shared.Networking
{
    public interface INetObject
    {
    }

    public static class NetObjectExtensions
    {
        public static Task<T> RPCAsync<T>(this INetObject target, string method, params object[] args)
        {
            return Task.Run(() =>
            {
                Console.WriteLine("[RPC to " + target + "] " + method + ": " + string.Join(" ", args) + (typeof(T) == typeof(bool) ? " (y/n)" : ""));
                string answer = Console.ReadLine()?.Trim() ?? "";
                object value = typeof(T) == typeof(bool) ? answer.StartsWith("y", StringComparison.OrdinalIgnoreCase) : Convert.ChangeType(answer, typeof(T));
                return (T)value;
            });
        }
    }
}
