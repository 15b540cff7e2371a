/*
 * Keeps the visitor's ProvinceID and CityID cookies usable. Check reads both cookies through
 * Cookie and resets them to a fixed default province and city "0" for one day when a value is
 * missing or not an integer, or when the province is below 1. GetProvinceID and GetCityID run
 * Check first, then read and parse the cookie again, and return 0 if it still does not parse.
 * Cookie.setCookie also writes into the request collection, so a value reset during Check is what
 * the getter reads in the same request.
 */
using MIROVIA.Services;

namespace MIROVIA.Services
{
    /// <summary>
    /// CheckCookie操作类
    /// </summary> 
    public sealed class CheckCookieService
    {
        private static CheckCookieService _instance;
        /// <summary>
        /// 实例化CheckCookieService
        /// </summary>
        /// <returns></returns>
        public static CheckCookieService Instance()
        {
            if (_instance == null)
            {
                _instance = new CheckCookieService();
            }
            return _instance;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        private CheckCookieService()
        {

        }
        /// <summary>
        /// 检测cookies是否存在数据
        /// </summary>
        public void Check()
        {
            // Each failed test calls GoBackAndSetCookies and goes on to the next test. The later
            // tests still work on the strings read at the start.
            Cookie mycook = new Cookie();
            //检测省份ID
            string strProvinceID = mycook.getCookie("ProvinceID");
            if (string.IsNullOrEmpty(strProvinceID))
            {
                GoBackAndSetCookies();
            }
            int intProvinceID = 0;
            if (!int.TryParse(strProvinceID, out intProvinceID))
            {
                GoBackAndSetCookies();
            }
            // A province of 0 or less counts as unset, even though it parses.
            if (intProvinceID < 1)
            {
                GoBackAndSetCookies();
            }

            //检测城市ID
            string strCityID = mycook.getCookie("CityID");
            if (string.IsNullOrEmpty(strCityID))
            {
                GoBackAndSetCookies();
            }
            // The city only has to parse as an integer, so 0 is accepted here; that matches the
            // "0" written as the default.
            int intCityID = 0;
            if (!int.TryParse(strCityID, out intCityID))
            {
                GoBackAndSetCookies();
            }
        }
        /// <summary>
        /// 初始化Cookies
        /// </summary>
        private void GoBackAndSetCookies()
        {
            // The old cookies are expired in the response first, then new values are added under
            // the same names.
            ClearCookies();

            Cookie mycook = new Cookie();

            mycook.setCookie("ProvinceID", "310000", 1);

            mycook.setCookie("CityID", "0", 1);

            mycook = null;
        }

        /// <summary>
        /// 清空Cookies
        /// </summary>
        public void ClearCookies()
        { 
            Cookie mycook = new Cookie();
            mycook.delCookie("ProvinceID");
            mycook.delCookie("CityID");
            mycook = null;
        }

        /// <summary>
        /// 获取ProvinceID
        /// </summary>
        /// <returns></returns>
        public int GetProvinceID()
        {
            // Check runs before the read so a bad or missing cookie has already been replaced. If
            // the value read back still fails TryParse, the method returns 0.
            this.Check();
            Cookie mycook = new Cookie();
            string strProvinceID = mycook.getCookie("ProvinceID");
            int intProvinceID = 0;
            if (int.TryParse(strProvinceID, out intProvinceID))
            {
                return intProvinceID;
            }
            return 0;
        }

        /// <summary>
        /// 获取CityID
        /// </summary>
        /// <returns></returns>
        public int GetCityID()
        {
            this.Check();
            Cookie mycook = new Cookie();
            string strCityID = mycook.getCookie("CityID");
            int intCityID = 0;
            if (int.TryParse(strCityID, out intCityID))
            {
                return intCityID;
            }
            return 0;
        }
    }
}
