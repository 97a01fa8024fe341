namespace ZalreRen.Models.CityModel
{
    /// <summary>
    /// CityDonate.Variety: what a city donation is for. The server reads the same numbers.
    /// </summary>
    public static class CityDonateVariety
    {
        /// <summary>
        /// Gold spent on raising the city's courier station one level.
        /// </summary>
        public const int CourierStationLv = 1;
    }
}
