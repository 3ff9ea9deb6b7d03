namespace ClassLib_Utilities.Filters
{
    /// <summary>
    /// An enum to define filters that can be used in session algorithm menu
    /// </summary>
    public enum EFILTERS { Averaging = 0, SavitskyGolay = 1, Binomial = 2, Wavelet = 3, FourierTransform = 4, Last = 5 }
}
