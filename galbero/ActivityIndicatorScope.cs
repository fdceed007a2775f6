using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace galbero
{
    /// <summary>
    /// Shows the activity indicator for the length of a using block, at least two seconds, for the
    /// pages that have no copy of their own.
    /// </summary>
    class ActivityIndicatorScope : IDisposable
    {
        bool showIndicator;
        ActivityIndicator indicator;
        Task indicatorDelay;

        public ActivityIndicatorScope(ActivityIndicator indicator, bool showIndicator)
        {
            this.indicator = indicator;
            this.showIndicator = showIndicator;

            if (showIndicator)
            {
                indicatorDelay = Task.Delay(2000);
                SetIndicatorActivity(true);
            }
            else
            {
                indicatorDelay = Task.FromResult(0);
            }
        }

        private void SetIndicatorActivity(bool isActive)
        {
            indicator.IsVisible = isActive;
            indicator.IsRunning = isActive;
        }

        public void Dispose()
        {
            if (showIndicator)
            {
                indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
    }
}
