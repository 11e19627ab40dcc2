// Stand-in for SynqIt.HttpUtility: hands on to the framework's System.Web.HttpUtility.
namespace SynqIt
{
    public static class HttpUtility
    {
        public static string UrlEncode(string str)
        {
            return System.Web.HttpUtility.UrlEncode(str);
        }
    }
}
