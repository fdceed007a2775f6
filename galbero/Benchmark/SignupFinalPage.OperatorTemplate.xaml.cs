/*
 * Builds the row template for a list of operator images, plus a disposable scope that shows a busy
 * indicator while work runs. Each row stacks a 10-unit spacer, a 20x20 image bound to the item's
 * Ops, and another spacer. The scope shows the indicator on creation and hides it no sooner than
 * two seconds later, after disposal.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace galbero.Benchmark
{
	public partial class SignupFinalPage : Xamarin.Forms.ContentPage
	{
		private Xamarin.Forms.DataTemplate CreateOpsTemplate()
		{
			return new Xamarin.Forms.DataTemplate(() =>
			{
				var layout = new Xamarin.Forms.StackLayout();

				layout.Children.Add(new Xamarin.Forms.Label { HeightRequest = 10 });

				var image = new Xamarin.Forms.Image
				{
					WidthRequest = 20,
					HeightRequest = 20,
					Margin = new Xamarin.Forms.Thickness(40, 0, 0, 0),
					HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
					VerticalOptions = Xamarin.Forms.LayoutOptions.Start
				};
				image.SetBinding(Xamarin.Forms.Image.SourceProperty, "Ops");
				layout.Children.Add(image);

				layout.Children.Add(new Xamarin.Forms.Label { HeightRequest = 10 });

				return layout;
			});
		}

		class ActivityIndicatorScope : IDisposable
		{
			bool showIndicator;
			Xamarin.Forms.ActivityIndicator indicator;
			Task indicatorDelay;

			public ActivityIndicatorScope(Xamarin.Forms.ActivityIndicator indicator, bool showIndicator)
			{
				this.indicator = indicator;
				this.showIndicator = showIndicator;

				if (showIndicator)
				{
					// The delay starts at construction, so work that finishes in 500 ms still
					// keeps the indicator visible for the full 2000 ms.
					indicatorDelay = Task.Delay(2000);
					SetIndicatorActivity(true);
				}
				else
				{
					indicatorDelay = Task.FromResult(0);
				}
			}

			void SetIndicatorActivity(bool isActive)
			{
				this.indicator.IsVisible = isActive;
				this.indicator.IsRunning = isActive;
			}

			public void Dispose()
			{
				if (showIndicator)
				{
					// Dispose returns without waiting; hiding runs on the synchronization context
					// current at Dispose, which must exist, such as the UI thread.
					indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
				}
			}
		}
	}
}
