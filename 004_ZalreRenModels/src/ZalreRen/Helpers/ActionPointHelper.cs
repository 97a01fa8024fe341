/*
 * Converts an integer count of action points into calendar parts and back. The unit sizes are read
 * from GameConfigInfo.Default.ActionPointUnils on every access, through a lazily created private
 * instance, and all public members are static.
 */
using ZalreRen.Models.ViewModels;


namespace ZalreRen.Helpers
{
    public class ActionPointHelper
    {

        private static ActionPointHelper _inst;

        private static ActionPointHelper inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new ActionPointHelper();
                }
                return _inst;
            }
        }

        public Models.CoreModels.ActionPointUnits UnitsConfig => Models.CoreModels.GameConfigInfo.Default.ActionPointUnils;



        /// <summary>
        /// Index 0 is Morning and index 1 is Night, and IsNight reads them as the start and end of
        /// daylight.
        /// </summary>
        public static int[] LightPoint => new int[] { inst.UnitsConfig.Morning, inst.UnitsConfig.Night };


        public static int Min => inst.UnitsConfig.Min;

        public static int Hour => inst.UnitsConfig.Hour;


        public static int Day => inst.UnitsConfig.Day;


        public static int Month => inst.UnitsConfig.Month;


        public static int Year => inst.UnitsConfig.Year;


        public static int GetYear(int AP)
        {
            return AP / Year;
        }


        /// <summary>
        /// Each part takes the remainder below the next larger unit and divides it by its own unit.
        /// With Day 1440, Hour 60 and Min 1, AP 150 gives GetHour 2, GetMin 30 and GetSec 0.
        /// </summary>
        public static int GetMonth(int AP)
        {
            return (AP % Year) / Month;
        }

        public static int GetDate(int AP)
        {
            return (AP % Month) / Day;
        }

        public static int GetHour(int AP)
        {
            return (AP % Day) / Hour;
        }

        public static int GetMin(int AP)
        {
            return (AP % Hour) / Min;
        }

        public static int GetSec(int AP)
        {
            return AP % Min;
        }

        public static bool IsNight(int AP)
        {
            int T = AP % Day;
            // Night is any time of day before Morning or at or after Night, so daylight is the
            // half-open range [Morning, Night).
            if (T < LightPoint[0]) return true;
            if (T >= LightPoint[1]) return true;
            return false;
        }

        public static int GetAP(int sec = 0, int min = 0, int hour = 0, int date = 0, int month = 0, int year = 0)
        {
            // This undoes the Get methods when each part stays below its next unit. Larger parts
            // simply add up: with Hour 60 and Min 1, min 90 equals hour 1 plus min 30.
            return year * Year + month * Month + date * Day + hour * Hour + min * Min + sec;
        }
    }
}
