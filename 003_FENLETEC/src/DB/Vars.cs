/*
 * Keeps the lower and upper bounds for date, datetime and timestamp values as SQL-style text, and
 * parses the datetime pair into DateTime values on request. The fields are public and writable, so
 * the parse methods use whatever text the fields hold at call time.
 */
using System;

namespace FENLETEC.DB
{
    static public class Vars
    {
        #region Times&Dates
        static public string MinDate = "1000-01-01";
        static public string MaxDate = "9999-12-31";
        static public string MinDateTime = "1000-01-01 00:00:00";
        static public string MaxDateTime = "9999-12-31 23:59:59";
        static public string MinTimeStamp = "1970-01-01 00:00:01";
        static public string MaxTimeStamp = "2038-01-19 03:14:07";

        static public DateTime GetMinDateTime()
        {
            return DateTime.Parse(MinDateTime);
        }

        static public DateTime GetMaxDateTime()
        {
            return DateTime.Parse(MaxDateTime);
        }
        #endregion
    }
}
