/*
 * Kinds of method and the separation steps. A task's methodStep holds a methodStepsSep value as an
 * int; the run engine records gel fill (1), marker (4) and sample (6) injections by it.
 */
namespace IxtaLin.MethodClasses
{
    public enum methodTypes
    {
        SEPARATION,
        CONDITIONING,
        TALVEVIOD,
        UTILITY
    }

    public enum methodStepsSep
    {
        Task = 0,
        GelFill = 1,
        Prerun = 2,
        Rinse = 3,
        MarkerInjection = 4,
        Rinse2 = 5,
        SampleInjection = 6,
        Separation = 7
    }
}
