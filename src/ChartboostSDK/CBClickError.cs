/*
 * Reasons a Chartboost ad click can fail, from bad URIs to an age-gate failure.
 */
namespace ChartboostSDK
{
    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    }
}
