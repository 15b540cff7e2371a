/*
 * Wraps the cookies of the current HttpContext. setCookie and delCookie write to the response and
 * return false when any exception is thrown. getCookie reads the request and returns null for an
 * absent cookie and an empty string for a cookie with no value.
 */
namespace MIROVIA.Services
{
    using System;
    using System.Web;

    public sealed class Cookie
    {
        public bool setCookie(string strName, string strValue, int days)
        {
            bool isSetCookie;
            try
            {
                HttpCookie cookie = new HttpCookie(strName);
                // Expiry is local time plus the given number of days: 1 keeps the cookie for a
                // day, and a negative number gives a date that has already passed.
                cookie.Expires = DateTime.Now.AddDays(days);
                cookie.Value = strValue;
                HttpContext.Current.Response.Cookies.Add(cookie);
                // The request sees the new value at once, as on .NET (Mono does not copy it over)
                HttpContext.Current.Request.Cookies.Set(cookie);
                isSetCookie = true;
            }
            catch
            {
                isSetCookie = false;
            }
            return isSetCookie;
        }

        public string getCookie(string strName)
        {
            HttpCookie myCookie = HttpContext.Current.Request.Cookies[strName];
            if (myCookie != null)
            {
                // A cookie that exists but has a null value returns an empty string rather than
                // null, so callers can tell "present but empty" from "absent".
                if (myCookie.Value == null)
                {
                    return string.Empty;
                }
                return myCookie.Value;
            }
            return null;
        }

        public bool delCookie(string strName)
        {
            bool isSetCookie;
            try
            {
                HttpCookie cookie = new HttpCookie(strName);
                // Deleting sends an empty cookie with the same name and yesterday's expiry, which
                // tells the browser to drop it.
                cookie.Expires = DateTime.Now.AddDays(-1.0);
                HttpContext.Current.Response.Cookies.Add(cookie);
                isSetCookie = true;
            }
            catch
            {
                isSetCookie = false;
            }
            return isSetCookie;
        }
    }
}
