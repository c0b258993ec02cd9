/*
 * Defines a progress bar the caller advances by percentage or increments, relabels, resets,
 * completes and polls for cancellation.
 */
namespace com.peltevik.api
{
    /**
     * Progress Bar Interface for Peltevik
     **/
    public interface IMapProgressBar
    {
        void setPercentComplete(int pct);
        void setProgressMessage(string msg);
        void increment();
        void increment(int cnt);
        void reset();
        void complete();
        bool isCanceled();
    } //IMapProgressBar
}
