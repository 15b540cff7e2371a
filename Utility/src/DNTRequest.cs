/*
 * Reads named values from the current HTTP request through HttpContext.Current. A missing key
 * gives an empty string, and the int readers fall back to a default when a value doesn't parse.
 */
using System.Web;

namespace HT.DNTRequest
{
    public static class DNTRequest
    {
        public static string GetQueryString(string name)
        {
            return HttpContext.Current.Request.QueryString[name] ?? "";
        }

        public static string GetFormString(string name)
        {
            return HttpContext.Current.Request.Form[name] ?? "";
        }

        public static int GetQueryInt(string name, int defValue)
        {
            int value;
            // A missing key reads as "" and fails to parse, so it returns defValue like any
            // non-number.
            return int.TryParse(GetQueryString(name), out value) ? value : defValue;
        }

        // the query string first, then the form
        public static int GetInt(string name, int defValue)
        {
            // For example, ?id=x with form id=5 gives 5, and with neither parseable the result is
            // defValue.
            int value;
            if (int.TryParse(GetQueryString(name), out value))
                return value;
            return int.TryParse(GetFormString(name), out value) ? value : defValue;
        }
    }
}
