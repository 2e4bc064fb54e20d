/*
 * Callback that receives a completed Google API result of type R.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface ResultCallback<R> where R: Result
    {
        void onResult(R result);
    }
}
