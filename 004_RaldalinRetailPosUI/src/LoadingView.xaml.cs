/*
 * Shows a looping green waiting animation with a bindable message. The storyboard starts when the
 * control loads and stops when it unloads, and a flag tracks whether the view is on screen so Esc
 * cancels only then. Cancelling stops the paying movie and navigates to an empty movie view.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI {
	/// <summary>
	/// LoadingView.xaml 的交互逻辑
	/// </summary>
	public partial class LoadingView : UserControl {
		public static DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(LoadingView), new PropertyMetadata("Message"));

		private System.Windows.Media.Animation.Storyboard story = Application.Current.FindResource("Storyboard.Waiting.Green") as System.Windows.Media.Animation.Storyboard;
		public LoadingView() {
			InitializeComponent();
			this.Loaded += (s, e) => {
				StartStory();
				IsAlive = true;
			};
			this.Unloaded += (s, e) => {
				StopStory();
				IsAlive = false;
			};
			// The static event keeps this handler after unloading, so IsAlive gates it.
			KeyEventCenter.EscPressed += (s, e) => {
				if (!IsAlive) return;
				Cancel_Click(null, null);
			};
		}
		bool IsAlive { get; set; }
		public void StartStory() {
			// Passing true makes the storyboard controllable, which Stop relies on.
			this.story.Begin(this.ImgLoop, true);
		}

		public void StopStory() {
			this.story.Stop(this.ImgLoop);
		}

		public string Message {
			get { return (string)this.GetValue(MessageProperty); }
			set { this.SetValue(MessageProperty, value); }
		}
		/// <summary>
		/// Pairs the movie layout in MovieRegion with this view in MovieContent.
		/// </summary>
		public static object[] GetViews() {
			return new object[] {
				new RegionView<MovieLayout>("MovieRegion", "MovieLayout"), CurrentView()
			};
		}
		public static object CurrentView() {
			return new RegionView<LoadingView>("MovieContent", "LoadingView");
		}

		/// <summary>
		/// Sender and args go unused, so the Esc handler passes nulls.
		/// </summary>
		void Cancel_Click(object sender, RoutedEventArgs e) {
			ErpEventCenter.StopPayingMovie(null);
			NavService.NavigateToPage<MovieNullView>(true, null);
		}

	}


}
