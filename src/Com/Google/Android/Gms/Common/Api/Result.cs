/*
 * Google API result contract: every result exposes its Status.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    using UnityEngine;

    public interface Result
    {
        Status getStatus();
    }
}
