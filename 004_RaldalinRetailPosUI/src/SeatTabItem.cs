/*
 * A WPF user control that shows one seat's summary through four string dependency properties and
 * offers edit and delete actions. Both click handlers ask NavService, reached through the static
 * Api import, for a page of the matching type, then hand it the numeric form of Id. Id must hold a
 * parsable value before either button is clicked.
 */
using static Raldalin.RetailPos.Interface.Api;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
	public partial class SeatTabItem : UserControl
	{
		/// <summary>
		/// Each default value is the property's own name, so an unbound control shows that name as
		/// its text.
		/// </summary>
		public static DependencyProperty SeatIdProperty = DependencyProperty.Register("SeatId", typeof(string), typeof(SeatTabItem), new PropertyMetadata("SeatId"));
		public static DependencyProperty GoodQtyProperty = DependencyProperty.Register("GoodQty", typeof(string), typeof(SeatTabItem), new PropertyMetadata("GoodQty"));
		public static DependencyProperty UpdateTimeProperty = DependencyProperty.Register("UpdateTime", typeof(string), typeof(SeatTabItem), new PropertyMetadata("UpdateTime"));
		public static DependencyProperty UpdateOpProperty = DependencyProperty.Register("UpdateOp", typeof(string), typeof(SeatTabItem), new PropertyMetadata("UpdateOp"));
		public string SeatId
		{
			get
			{
				return (string)GetValue(SeatIdProperty);
			}
			set
			{
				SetValue(SeatIdProperty, value);
			}
		}
		public string GoodQty
		{
			get
			{
				return (string)GetValue(GoodQtyProperty);
			}
			set
			{
				SetValue(GoodQtyProperty, value);
			}
		}
		public string UpdateTime
		{
			get
			{
				return (string)GetValue(UpdateTimeProperty);
			}
			set
			{
				SetValue(UpdateTimeProperty, value);
			}
		}
		public string UpdateOp
		{
			get
			{
				return (string)GetValue(UpdateOpProperty);
			}
			set
			{
				SetValue(UpdateOpProperty, value);
			}
		}
		/// <summary>
		/// Unlike the four above, this is a plain property and cannot be bound; long.Parse throws
		/// if it is null or not a whole number.
		/// </summary>
		public string Id { get; set; }
		public SeatTabItem()
		{
			InitializeComponent();
		}
		private void Edit_Click(object sender, RoutedEventArgs e)
		{
			SeatEditView seatEditView = NavService.NavigateToPage<SeatEditView>(true, null);
			// Set runs only after navigation has returned the page instance, so the page receives
			// the id once it exists.
			seatEditView.Set(long.Parse(Id));
		}
		private void Delete_Click(object sender, RoutedEventArgs e)
		{
			SeatDeleteView seatDeleteView = NavService.NavigateToPage<SeatDeleteView>(true, null);
			// Same sequence as editing: navigate to the delete page, then pass it the parsed id.
			seatDeleteView.Set(long.Parse(Id));
		}
	}
}
