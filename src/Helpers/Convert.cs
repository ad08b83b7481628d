/*
 * Turns a human-readable interval such as "5 m" into a whole number of seconds.
 */
using System;

namespace EvreNo.Helpers
{
    class Convert
    {
        public static int FromStringInterval(string interval)
        {
            //Convert the human readable interval to seconds
            int seconds = 0;

            // Expects a number, one space, then a unit letter in any case. A missing unit throws
            // IndexOutOfRangeException and a non-numeric value throws FormatException. Example: "2
            // H" gives 2*60*60 = 7200, and an unknown unit such as "s" returns the number
            // unchanged.
            string[] sValues = interval.Split(' ');
            int value = System.Convert.ToInt32(sValues[0]);
            string unit = sValues[1].ToLower();
            
            //convert to seconds
            if (unit == "d")
            {
                seconds = value * 24 * 60 * 60;//days
            }else if (unit == "h")
            {
                seconds = value * 60 * 60;//hours
            }
            else if (unit == "m")
            {
                seconds = value * 60;//minutes
            }
            else seconds = value;
            return seconds;
        }
    }
}
