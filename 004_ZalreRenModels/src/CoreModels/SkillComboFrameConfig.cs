/*
 * Holds integer timing settings plus an alpha value; GetMaxTime returns the longest of the
 * timings.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CoreModels
{
    [FormatterOverride(typeof(CoreModelFormatter))]
	[DataConfigurable()]
    public class SkillComboFrameConfig
    {
        public int FrameTimem;

        public int IconTimem;

        public int FlyFrameTimem;

        public int NameTimem;

        public int AlphaValue;
        public int ClicksTimem;
        
        /// <summary>
        /// Takes the largest of the five timing fields, leaving out AlphaValue; starting from zero
        /// means all-zero or negative timings return 0, e.g. 300, 500, 200, 0, 100 gives 500.
        /// </summary>
        public int GetMaxTime()
        {
            int maxTime = 0;
            if (FrameTimem > maxTime)
            {
                maxTime = FrameTimem;
            }
            if (IconTimem > maxTime)
            {
                maxTime = IconTimem;
            }
            if (FlyFrameTimem > maxTime)
            {
                maxTime = FlyFrameTimem;
            }
            if (NameTimem > maxTime)
            {
                maxTime = NameTimem;
            }
            if (ClicksTimem > maxTime)
            {
                maxTime = ClicksTimem;
            }
            return maxTime;
        }
    }
}
