namespace ClassLib_Utilities
{
    /// <summary>
    /// An enum to define the filters that can be applied to data
    /// </summary>
    public enum eFilters { NoFilt = 0, MovingAvg = 1, Savitzky_Golay = 2, Binomial = 3, Wavelet = 4 }
}
