/*
 * Runs a restaurant dashboard screen that shows reservation, check-in and party-size figures as
 * text, bar charts and pie charts, and redraws them whenever the view model raises DataUpdatedEvt.
 * It has two display modes: the Today (default) mode fills the first set of views, and the
 * SpecificDateTime mode fills the views and charts whose names end in 2, plus a list of party-size
 * rows built at run time. A spinner in the toolbar menu picks the mode. Choosing a specific time
 * opens a period-select dialog whose confirmed arguments set DisplayType and SelectedTime and
 * reload, while Today clears the time and reloads. Views must be found and charts configured in
 * OnViewModelSet before any data event arrives, and a loading overlay follows the view model's
 * load-start and load-complete callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using MikePhil.Charting.Charts;
using MikePhil.Charting.Data;
using MikePhil.Charting.Components;
using MikePhil.Charting.Util;
using MikePhil.Charting.Formatter;
using MikePhil.Charting.Listener;
using MikePhil.Charting.Highlight;
using SearchView = Android.Support.V7.Widget.SearchView;
using MvvmCross.Droid.Support.V4;
using Android.Support.V4.App;
using Android.Support.V7.Widget.Helper;

using lanlaVo.cs;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.Droid.cs.app.opt.layouts.fragments.ads;
using lanlaVo.Droid.cs.views_fragments.restaurant;
using lanlaVo.cs.app.opt.view_models.ads;
using lanlaVo.cs.app.opt.datetime;

namespace lanlaVo.Droid.cs.views.restaurant
{
	/// <summary>
	/// The activity stays in portrait and is reused when it is already on top of the task. It
	/// handles orientation and screen-size changes itself, so those changes call
	/// OnConfigurationChanged instead of recreating the activity and repeating the setup in
	/// OnViewModelSet.
	/// </summary>
	[Activity(
		Label                = "title_dashboard",
		ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
		Theme                = "@style/DefaultTheme",
		ScreenOrientation    = ScreenOrientation.Portrait,
		LaunchMode           = Android.Content.PM.LaunchMode.SingleTop
	)]


	public class DashboardActivity : OPTBaseAndroidFragmentActivity<DashboardVModel>
	{
		//--------------------------------------------------------------------------------------------
		//  Constants
		//--------------------------------------------------------------------------------------------
		static readonly string TAG_ADS_VIEWER_01 = "ads_viewer_01";
		/// <summary>
		/// Length in milliseconds of the chart animations that are replayed after each data update
		/// in the default mode.
		/// </summary>
		static readonly int    DURATION          = 1500;



		//--------------------------------------------------------------------------------------------
		//  Variables
		//--------------------------------------------------------------------------------------------
		TextView              value_total_rsvns_count                   ;
		/// <summary>
		/// Text fields of the default mode. UpdateBasicData and UpdateCheckinRatioChartData fill
		/// them from view model values on each update.
		/// </summary>
		TextView              value_total_rsvns_guests_count            ;
		TextView              value_next_hr_rsvns_count                 ;
		TextView              value_next_hr_rsvns_guests_count           ;
		TextView              value_upcoming_rsvns_count                ;
		TextView              value_upcoming_rsvns_guests_count          ;
		TextView              value_checkin_ratio_percent               ;
		TextView              value_checkin_guests_count                ;
		TextView              value_cancel_rate                         ;

		/// <summary>
		/// Views of the SpecificDateTime mode. cover_dist2_details_labels and cover_dist2_details
		/// are two parallel columns that the data handler rebuilds, with one child per party-size
		/// piece in each column.
		/// </summary>
		TextView              label_title2                       ;
		Android.Support.V7.Widget.GridLayout            content_wrapper2                   ;
		TextView              title_period_guest_cover               ;
		TextView              value_period_guest_cover               ;
		TextView              value_period_rsvns_count               ;
		TextView              value_period_at_time_cover_percent;
		LinearLayout          cover_dist2_details_labels         ;
		LinearLayout          cover_dist2_details                ;
		TextView              value_cancel_rate2                 ;

		FloatingActionButton  action_add                         ;

		/// <summary>
		/// Charts of the default mode. UpdateRsvnDistributionChartData keeps the bar chart's
		/// existing data set between updates, while the two pie charts get new data each time.
		/// </summary>
		BarChart              rsvn_distribution                  ;
		PieChart              check_in_ratio_chart              ;
		PieChart              cover_distribution_chart           ;

		/// <summary>
		/// Charts of the SpecificDateTime mode. Their data is rebuilt in full on every update.
		/// </summary>
		BarChart              rsvn_distribution2                  ;
		PieChart              cover_distribution_chart2           ;

		ViewGroup             loading_wrapper                    ;
		ViewGroup             content_wrapper                    ;
		CollapsingToolbarLayout     collapsing_bar_wrapper               ;

		/// <summary>
		/// These stay null until OnCreateOptionsMenu finds a spinner in the menu's action view.
		/// OnSpinnerItemSelection is only reached through the adapter's click callback, so by then
		/// both have been set.
		/// </summary>
		AppCompatSpinner                   spinner               ;

		AdsDisplayFragment    ad_fragment                        ;
		TypeListAdapter       adapter;



		//--------------------------------------------------------------------------------------------
		//  Properties
		//--------------------------------------------------------------------------------------------
		DashboardPeriodSelectVModel.SelectionType  PreviousSelection { get; set; } = DashboardPeriodSelectVModel.SelectionType.Today;
		/// <summary>
		/// True only while a period-select dialog is open and no arguments have been confirmed yet.
		/// OnDashboardArgsChanged clears it on confirmation, and the dialog's dismiss handler uses
		/// it to decide whether to move the spinner back to Today.
		/// </summary>
		bool to_reset = false;


		//--------------------------------------------------------------------------------------------
		//  Methods
		//--------------------------------------------------------------------------------------------
		protected override void OnViewModelSet()
		{
			// The layout must be inflated before base.OnViewModelSet and before the FindViewById
			// calls below, or those lookups cannot find the views.
			SetContentView(Resource.Layout.layout_dashboard);
			base.OnViewModelSet();
			rsvn_distribution                   = FindViewById<BarChart>     (Resource.Id.rsvn_distribution               );
			check_in_ratio_chart               = FindViewById<PieChart>     (Resource.Id.check_in_ratio_chart           );
			cover_distribution_chart            = FindViewById<PieChart>     (Resource.Id.cover_distribution_chart        );

			value_total_rsvns_count             = FindViewById<TextView>     (Resource.Id.value_total_rsvns_count          );
			value_total_rsvns_guests_count      = FindViewById<TextView>     (Resource.Id.value_total_rsvns_guests_count   );
			value_next_hr_rsvns_count           = FindViewById<TextView>     (Resource.Id.value_next_hr_rsvns_count        );
			value_next_hr_rsvns_guests_count    = FindViewById<TextView>     (Resource.Id.value_next_hr_rsvns_guests_count );
			value_upcoming_rsvns_count          = FindViewById<TextView>     (Resource.Id.value_upcoming_rsvns_count       );
			value_upcoming_rsvns_guests_count   = FindViewById<TextView>     (Resource.Id.value_upcoming_rsvns_guests_count);
			value_checkin_ratio_percent        = FindViewById<TextView>     (Resource.Id.value_checkin_ratio_percent     );
			value_checkin_guests_count         = FindViewById<TextView>     (Resource.Id.value_checkin_guests_count      );
			value_cancel_rate                  = FindViewById<TextView>     (Resource.Id.value_cancel_rate               );

			action_add                          = FindViewById<FloatingActionButton>(Resource.Id.action_add);

			label_title2                        = FindViewById<TextView>     (Resource.Id.label_title2                 );
			content_wrapper2                = FindViewById<Android.Support.V7.Widget.GridLayout>   (Resource.Id.content_wrapper2                );
			title_period_guest_cover            = FindViewById<TextView>     (Resource.Id.title_period_guest_cover                );
			value_period_guest_cover            = FindViewById<TextView>     (Resource.Id.value_period_guest_cover                );
			value_period_rsvns_count            = FindViewById<TextView>     (Resource.Id.value_period_rsvns_count                );
			value_period_at_time_cover_percent = FindViewById<TextView>     (Resource.Id.value_period_at_time_cover_percent    );
			cover_dist2_details_labels      = FindViewById<LinearLayout> (Resource.Id.cover_dist2_details_labels        );
			cover_dist2_details             = FindViewById<LinearLayout> (Resource.Id.cover_dist2_details               );
			value_cancel_rate2              = FindViewById<TextView>     (Resource.Id.value_cancel_rate2               );

			rsvn_distribution2                  = FindViewById<BarChart>     (Resource.Id.rsvn_distribution2              );
			cover_distribution_chart2           = FindViewById<PieChart>     (Resource.Id.cover_distribution_chart2       );


			loading_wrapper                     = FindViewById<ViewGroup>        (Resource.Id.loading_wrapper          );
			content_wrapper                     = FindViewById<ViewGroup>        (Resource.Id.content_wrapper          );
			collapsing_bar_wrapper              = FindViewById<CollapsingToolbarLayout>(Resource.Id.collapsing_bar_wrapper);

			// The collapsing bar takes its text from the activity Title. The Title is passed to
			// TextHelper.GetDisplayText as a key, the same way the string keys elsewhere in this
			// class are passed.
			collapsing_bar_wrapper.TitleEnabled = true;
			collapsing_bar_wrapper.Title        = TextHelper.GetDisplayText( this.Title, "", "" );
			collapsing_bar_wrapper.SetCollapsedTitleTextColor(Resources.GetColor(Resource.Color.text_primary_dark));
			collapsing_bar_wrapper.SetCollapsedTitleTextAppearance(Resource.Style.PrimaryTextAppearanceNormal_Spa);
			collapsing_bar_wrapper.ExpandedTitleGravity = (int)( GravityFlags.Bottom | GravityFlags.CenterHorizontal );
			collapsing_bar_wrapper.CollapsedTitleGravity = (int)( GravityFlags.Left | GravityFlags.CenterVertical );

			// ViewModel
			var vmodel   = ( AdsDisplayVModel )NavigationHelper.MakeViewModel( typeof( AdsDisplayVModel ), null );
			// The ad fragment gets its own view model from NavigationHelper and is added under
			// TAG_ADS_VIEWER_01 into fragment_wrapper. The field is kept so the refresh menu item
			// can call NextAd on it.
			ad_fragment  = AdsDisplayFragment.NewInstacne(vmodel);
			var tx       = SupportFragmentManager.BeginTransaction();
			tx.Add(Resource.Id.fragment_wrapper, ad_fragment, TAG_ADS_VIEWER_01);
			tx.Commit();

			// Charts are configured after every view is found and before SetupBehaviors subscribes
			// to data events. This way the first update already draws into configured axes,
			// legends and formatters.
			SetupRsvnDistributionChart();
			SetupRsvnDistributionChart2();
			SetupCheckinRatioChart();
			SetupRsvnWalkinRatioChart();
			SetupCoverDistributionChart();
			SetupCoverDistributionChart2();

			SetupBehaviors();
		}



		private void SetupBehaviors()
		{
			// The overlay is shown at once and stays up until the view model's first
			// OnLoadCompleted callback hides it.
			ShowLoading();

			// Each load the view model starts shows the overlay again. This covers reloads started
			// from OnStart, the refresh menu item and mode changes.
			ViewModel.OnLoadSatrted   = view_model => 
			{
				ShowLoading();

			};
			ViewModel.OnLoadCompleted = view_model => 
			{
				HideLoading();
			};

			// Event-Handlers
			ViewModel.DataUpdatedEvt += (object sender, DataUpdatedEvent evt) => {
				
				// Only the views of the current mode are refreshed; the other mode's views keep
				// whatever they showed before.
				if( ViewModel.DisplayType == DashboardPeriodSelectVModel.SelectionType.SpecificDateTime)
				{
					UpdateRsvnDistributionChartData2();
					UpdateCoverDistributionChartData2();

					// GetDimensionPixelSize already returns pixels, and ApplyDimension with the Px
					// unit returns its input unchanged, so size is that pixel count. For example,
					// 14 px stays 14, and that value is later applied with ComplexUnitType.Px.
					int  size   = ( int )TypedValue.ApplyDimension( ComplexUnitType.Px, this.Resources.GetDimensionPixelSize(Resource.Dimension.cover_count_txt_size), this.Resources.DisplayMetrics );

					// Both columns are emptied first, so repeated data events replace the rows
					// instead of adding new ones below the old ones.
					cover_dist2_details_labels.RemoveAllViews();
					cover_dist2_details.RemoveAllViews();

					// Each piece adds one label to the left column and one value to the right
					// column, so rows line up by index. For example, a piece named A with value 3
					// gives the label "A:" beside a guest-count text built from 3.
					foreach( PartySizeDataPiece piece in ViewModel.PartySizeData2 )
					{
						var label = new TextView(this as Context);
						label.SetTextSize( ComplexUnitType.Px, size );
						label.SetTextColor( Resources.GetColor( Resource.Color.component_gray ) );
						label.Text = piece.Name + ":";
						label.SetMaxLines( 1 );

						var value = new TextView(this as Context);
						value.SetTextSize( ComplexUnitType.Px, size );
						value.SetTextColor( Resources.GetColor( Resource.Color.common_fbidge_blue ) );
						value.SetTypeface( value.Typeface, Android.Graphics.TypefaceStyle.Bold );
						// The value text comes from the val_guest_count text key, with the piece's
						// value passed as an argument.
						value.Text = TextHelper.GetDisplayText( "val_guest_count", "", "", piece.Value );
						value.SetMaxLines( 1 );

						var label_lparams = new LinearLayout.LayoutParams( LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent );

						cover_dist2_details_labels.AddView( label );

						var value_lparams     = new LinearLayout.LayoutParams( LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent );
						cover_dist2_details.AddView( value);
					}
				}
				else
				{
					// The default mode refreshes the text counters first and then each chart's
					// data.
					UpdateBasicData();

					UpdateRsvnDistributionChartData();
					UpdateCheckinRatioChartData();
					UpdateRsvnWalkinRatioChartData();
					UpdateCoverDistributionChartData();

					// The animations run on every update, not only the first one, so each reload
					// replays a 1500 ms ease-in on these three charts.
					rsvn_distribution.AnimateY( DURATION, MikePhil.Charting.Animation.Easing.EasingOption.EaseInSine );
					check_in_ratio_chart.AnimateX( DURATION, MikePhil.Charting.Animation.Easing.EasingOption.EaseInSine );
					cover_distribution_chart.AnimateX( DURATION, MikePhil.Charting.Animation.Easing.EasingOption.EaseInSine );
				}
			};



			action_add.Click += (object sender, EventArgs args) =>
			{
				// The bundle comes from the MvvmCross container and carries the starting date and
				// time to the reservation-creation screen.
				var bundle = Mvx.Resolve<IMvxBundle>();
				
				// In SpecificDateTime mode the chosen time is used; in every other mode the
				// current time is used. The date is formatted with DEFAULT_DB_DATE_FORMAT.
				bundle.Data[ "init_rsvn_date" ] = DateTimeHelper.ToString( ViewModel.DisplayType == DashboardPeriodSelectVModel.SelectionType.SpecificDateTime ? 
																					ViewModel.SelectedTime : OPTDateTime.Now
																				, DateTimeHelper.DEFAULT_DB_DATE_FORMAT );
				// A start time is sent only when a specific time is both the active mode and set.
				// It is sent as Unix seconds in string form.
				if( ViewModel.DisplayType == DashboardPeriodSelectVModel.SelectionType.SpecificDateTime && ViewModel.SelectedTime != null )
					bundle.Data[ "init_rsvn_time" ] = Convert.ToString( DateTimeHelper.GetUnixSeconds( ( DateTimeOffset )ViewModel.SelectedTime ) );

				ViewModel.ShowMakeRsvnVModel( bundle );
			};
		}



		/// <summary>
		/// Runs when the dialog confirms new arguments. It clears to_reset first, so the dialog's
		/// dismiss handler does not move the spinner back to Today, then applies the mode and time
		/// and reloads.
		/// </summary>
		private void OnDashboardArgsChanged( object sender, DashboardArgsChangedEvt evt )
		{
			to_reset = false;
			ViewModel.DisplayType  = evt.Type;
			ViewModel.SelectedTime = evt.SelectedTime;

			ViewModel.Load();
		}

		/// <summary>
		/// Reservation counts go through the msg_num_records text key, guest counts are shown as
		/// plain numbers, and the cancel rate is shown as the view model's string.
		/// </summary>
		private void UpdateBasicData()
		{
			value_next_hr_rsvns_count.Text           = TextHelper.GetDisplayText( "msg_num_records", "", "", Convert.ToString( ViewModel.NextHourRsvnCount           ) );
			value_next_hr_rsvns_guests_count.Text    = Convert.ToString( ViewModel.NextHourGuestCount             );
			value_upcoming_rsvns_count.Text          = TextHelper.GetDisplayText( "msg_num_records", "", "", Convert.ToString( ViewModel.UpcomingRsvnCount            ) );
			value_upcoming_rsvns_guests_count.Text   = Convert.ToString( ViewModel.UpcomingGuestCount             );
			value_cancel_rate.Text                   = ViewModel.CancelRate;
		}

		/// <summary>
		/// The bar chart is configured once and is not touchable. It shows x labels from
		/// RsvnDistRecordValueFormatter at the bottom and integer y labels starting at 0, with 15
		/// percent headroom above the tallest bar. The right axis and grid lines are off.
		/// </summary>
		private void SetupRsvnDistributionChart()
		{
			// Create Chart Here
			rsvn_distribution.SetDrawBarShadow(false);
			rsvn_distribution.SetDrawValueAboveBar(true);
			rsvn_distribution.Description.Enabled = false;
			rsvn_distribution.SetTouchEnabled(false);

			var value_formatter = new RsvnDistRecordValueFormatter( ViewModel );
			var x_axis = rsvn_distribution.XAxis;
			x_axis.Position       = XAxis.XAxisPosition.Bottom;
			x_axis.LabelCount     = 5;
			x_axis.ValueFormatter = value_formatter;
			x_axis.SetDrawGridLines( false );

			var left  = rsvn_distribution.AxisLeft;
			left.SetLabelCount(4, false);
			left.SetPosition(YAxis.YAxisLabelPosition.OutsideChart);
			left.SpaceTop = 15f;
			left.AxisMinimum = 0f;
			left.ValueFormatter = new IntegerAxisValueFormatter();
			left.SetDrawGridLines( false );

			var right = rsvn_distribution.AxisRight;
			right.Enabled = false;

			var legend = rsvn_distribution.Legend;
			legend.VerticalAlignment     = Legend.LegendVerticalAlignment.Bottom;
			legend.HorizontalAlignment   = Legend.LegendHorizontalAlignment.Left;
			legend.Orientation           = Legend.LegendOrientation.Horizontal;
			legend.SetDrawInside( false );

			legend.Form                  = Legend.LegendForm.Square;
			legend.FormSize              = 9f;
			legend.TextSize              = 11f;
			legend.YEntrySpace           = 4f;
		}

		/// <summary>
		/// Same configuration as the default-mode bar chart, except that x-axis labels come from
		/// RsvnDistRecordValueFormatter2.
		/// </summary>
		private void SetupRsvnDistributionChart2()
		{
			// Create Chart Here
			rsvn_distribution2.SetDrawBarShadow(false);
			rsvn_distribution2.SetDrawValueAboveBar(true);
			rsvn_distribution2.Description.Enabled = false;
			rsvn_distribution2.SetTouchEnabled(false);

			var value_formatter = new RsvnDistRecordValueFormatter2( ViewModel );
			var x_axis = rsvn_distribution2.XAxis;
			x_axis.Position       = XAxis.XAxisPosition.Bottom;
			x_axis.LabelCount     = 5;
			x_axis.ValueFormatter = value_formatter;
			x_axis.SetDrawGridLines( false );

			var left  = rsvn_distribution2.AxisLeft;
			left.SetLabelCount(4, false);
			left.SetPosition(YAxis.YAxisLabelPosition.OutsideChart);
			left.SpaceTop = 15f;
			left.AxisMinimum = 0f;
			left.ValueFormatter = new IntegerAxisValueFormatter();
			left.SetDrawGridLines( false );

			var right = rsvn_distribution2.AxisRight;
			right.Enabled = false;

			var legend = rsvn_distribution2.Legend;
			legend.VerticalAlignment     = Legend.LegendVerticalAlignment.Bottom;
			legend.HorizontalAlignment   = Legend.LegendHorizontalAlignment.Left;
			legend.Orientation           = Legend.LegendOrientation.Horizontal;
			legend.SetDrawInside( false );

			legend.Form                  = Legend.LegendForm.Square;
			legend.FormSize              = 9f;
			legend.TextSize              = 11f;
			legend.YEntrySpace           = 4f;
		}

		/// <summary>
		/// Bars are placed at x = 0, 1, 2 in the order of RsvnDistributionData, and each bar keeps
		/// its piece name as entry data. For example, pieces [A:3, B:5] give bars (0, 3) and (1,
		/// 5).
		/// </summary>
		private void UpdateRsvnDistributionChartData()
		{
			var entries = new List<BarEntry>();
			int i       = 0;
			foreach( TimeSlotDataPiece piece in  ViewModel.RsvnDistributionData )
			{
				entries.Add( new BarEntry( i++ , piece.Value, piece.Name ) );
			}

			BarDataSet set;
			// When the chart already holds a data set, only its values are swapped and both the
			// data and the chart are notified. This keeps the color, formatter, label and bar
			// width set up on the first pass.
			if( rsvn_distribution.BarData != null && rsvn_distribution.BarData.DataSetCount > 0)
			{
				set        = (BarDataSet)rsvn_distribution.BarData.GetDataSetByIndex(0);
				set.Values = entries;
				rsvn_distribution.BarData.NotifyDataChanged();
				rsvn_distribution.NotifyDataSetChanged();
			}
			else
			{
				set = new BarDataSet( entries, TextHelper.GetDisplayText("label_time", "", "") );
				set.SetColors(new int[] { ColorTemplate.HoloBlue });
				set.ValueFormatter = new IntegerValueFormatter();


				var data_sets  = new List<IBarDataSet>() { set };
				var data       = new BarData( data_sets );
				data.SetValueTextSize(10f);
				// Bar width is measured in x-axis units, so 0.9 with bars one unit apart leaves a
				// gap of 0.1 between neighbouring bars.
				data.BarWidth = 0.9f;

				rsvn_distribution.Data = data;
			}

		}

		/// <summary>
		/// Unlike the default-mode version, this one always builds a new data set and only
		/// invalidates the chart, with no animation.
		/// </summary>
		private void UpdateRsvnDistributionChartData2()
		{
			 var entries = new List<BarEntry>();
			 int i       = 0;
			 foreach( TimeSlotDataPiece piece in  ViewModel.RsvnDistributionData2 )
			 {
			  	 entries.Add( new BarEntry( i++ , piece.Value, piece.Name ) );
			 }

			 BarDataSet set;

			set        = new BarDataSet( entries, TextHelper.GetDisplayText("label_time", "", "") );
			set.SetColors(new int[] { ColorTemplate.HoloBlue });
			set.ValueFormatter = new IntegerValueFormatter();


			var data_sets  = new List<IBarDataSet>() { set };
			var data       = new BarData( data_sets );
			data.SetValueTextSize(10f);
			data.BarWidth = 0.9f;

			rsvn_distribution2.Data = data;


			rsvn_distribution2.Invalidate();
		}




		/// <summary>
		/// Pie slices are shown as percentages of their sum. The chart has no hole, no rotation and
		/// no entry labels on the slices, but tapping highlights a slice. The legend is drawn
		/// inside the chart as a vertical list at the bottom left.
		/// </summary>
		private void SetupCheckinRatioChart()
		{
			check_in_ratio_chart.SetUsePercentValues(true);
			check_in_ratio_chart.Description.Enabled   = false;
			check_in_ratio_chart.DrawHoleEnabled       = false;
			check_in_ratio_chart.RotationAngle         = 0;
			check_in_ratio_chart.RotationEnabled       = false;
			check_in_ratio_chart.HighlightPerTapEnabled = true;
			check_in_ratio_chart.SetExtraOffsets( 10, 10, 10, 10 );
			check_in_ratio_chart.SetDrawEntryLabels( false );
			check_in_ratio_chart.SetOnChartValueSelectedListener( new CheckinRatioChartListener());

			var legend = check_in_ratio_chart.Legend;
			legend.VerticalAlignment     = Legend.LegendVerticalAlignment.Bottom;
			legend.HorizontalAlignment   = Legend.LegendHorizontalAlignment.Left;
			legend.Orientation           = Legend.LegendOrientation.Vertical;
			legend.SetDrawInside( true );

			legend.Form                  = Legend.LegendForm.Square;
			legend.FormSize              = 8f;
			legend.TextSize              = 9f;
			legend.XEntrySpace           = 4f;
		}

		private void UpdateCheckinRatioChartData()
		{
			var entries = new List<PieEntry>();

			// The free part is the period's maximum cover minus both kinds of check-in. For
			// example, 40 - 6 walk-ins - 10 from reservations = 24, which becomes a slice labelled
			// with the msg_empty text.
			int ricket_guest_count = ViewModel.PeriodMaxCover - ViewModel.CheckinFromWalkinGuestCount - ViewModel.CheckinFromRsvnGuestCount;
			// A zero or negative remainder, for example when check-ins exceed the maximum cover,
			// adds no slice at all.
			if( ricket_guest_count > 0 )
			{
				entries.Add( new PieEntry( ricket_guest_count, TextHelper.GetDisplayText("msg_empty", "", "") ) );
			}


			// The walk-in and reservation slices are added only when some guests have checked in.
			// When this is false and the free part is not positive either, the chart gets an empty
			// data set.
			if( ViewModel.CheckinTotalGuestCount > 0 )
			{
				entries.Add( new PieEntry( ViewModel.CheckinFromWalkinGuestCount, TextHelper.GetDisplayText("desc_walkin_checkin_count", "", "", ViewModel.CheckinFromWalkinGuestCount) ) );
				entries.Add( new PieEntry( ViewModel.CheckinFromRsvnGuestCount  , TextHelper.GetDisplayText("desc_rsvn_checkin_count"  , "", "", ViewModel.CheckinFromRsvnGuestCount)   ) );
			}

			var set = new PieDataSet( entries, TextHelper.GetDisplayText("title_sitin_ratio", "", "") );
			set.SliceSpace            = 3f;
			set.SelectionShift        = 5f;
			set.ValueLinePart1OffsetPercentage = 80f;
			set.ValueLinePart1Length  = 0.2f;
			set.ValueLinePart2Length  = 0.4f;
			set.YValuePosition        = PieDataSet.ValuePosition.OutsideSlice;
			set.SetColors(ColorTemplate.PastelColors.ToArray());

			var data = new PieData(set);
			// With percent values enabled, the slices 24, 6 and 10 from the example above show as
			// 60%, 15% and 25%.
			data.SetValueFormatter(new PercentFormatter());
			data.SetValueTextSize(11f);
			data.SetValueTextColor(Android.Graphics.Color.DarkGray);

			check_in_ratio_chart.Data = data;
			// Clears any slice that was highlighted by a tap on the previous data before the chart
			// is redrawn.
			check_in_ratio_chart.HighlightValues(null);

			check_in_ratio_chart.Invalidate();

			value_checkin_ratio_percent.Text   = ViewModel.CheckinRatioPercent;
			value_checkin_guests_count.Text    = ViewModel.CheckinTotalGuestCountDesc;
		}


		private void SetupRsvnWalkinRatioChart()
		{
		}

		private void UpdateRsvnWalkinRatioChartData()
		{
			var entries = new List<PieEntry>();
			// A reservation slice is added only when that count is positive, while the walk-in
			// slice is always added, even at zero.
			if( ViewModel.DateCheckinFromRsvnGuestCount > 0 )
			{
				entries.Add( new PieEntry( ViewModel.DateCheckinFromRsvnGuestCount  , TextHelper.GetDisplayText("desc_rsvn_checkin_count", "", "", ViewModel.DateCheckinFromRsvnGuestCount)   ) );
			}

			entries.Add( new PieEntry( ViewModel.DateCheckinFromWalkinGuestCount, TextHelper.GetDisplayText("desc_walkin_checkin_count", "", "", ViewModel.DateCheckinFromWalkinGuestCount) ) );

			var set = new PieDataSet( entries, TextHelper.GetDisplayText("title_walkin_vs_rsvn", "", "") );
			set.SliceSpace            = 3f;
			set.SelectionShift        = 5f;
			set.ValueLinePart1OffsetPercentage = 80f;
			set.ValueLinePart1Length  = 0.2f;
			set.ValueLinePart2Length  = 0.4f;
			set.YValuePosition        = PieDataSet.ValuePosition.OutsideSlice;
			set.SetColors(ColorTemplate.JoyfulColors.ToArray());

			var data = new PieData(set);
			data.SetValueFormatter(new PercentFormatter());
			data.SetValueTextSize(11f);
			data.SetValueTextColor(Android.Graphics.Color.DarkGray);
		}

		/// <summary>
		/// Same setup as the check-in chart, except that the legend runs horizontally with circle
		/// markers and smaller text.
		/// </summary>
		private void SetupCoverDistributionChart()
		{
			cover_distribution_chart.SetUsePercentValues(true);
			cover_distribution_chart.Description.Enabled   = false;
			cover_distribution_chart.DrawHoleEnabled       = false;
			cover_distribution_chart.RotationAngle         = 0;
			cover_distribution_chart.RotationEnabled       = false;
			cover_distribution_chart.HighlightPerTapEnabled = true;
			cover_distribution_chart.SetExtraOffsets( 10, 10, 10, 10 );
			cover_distribution_chart.SetDrawEntryLabels( false );
			cover_distribution_chart.SetOnChartValueSelectedListener( new CheckinRatioChartListener());

			var legend = cover_distribution_chart.Legend;
			legend.VerticalAlignment     = Legend.LegendVerticalAlignment.Bottom;
			legend.HorizontalAlignment   = Legend.LegendHorizontalAlignment.Left;
			legend.Orientation           = Legend.LegendOrientation.Horizontal;
			legend.SetDrawInside( true );

			legend.Form                  = Legend.LegendForm.Circle;
			legend.FormSize              = 8f;
			legend.TextSize              = 8f;
			legend.XEntrySpace           = 4f;
		}

		/// <summary>
		/// Same configuration as cover_distribution_chart, applied to the SpecificDateTime-mode
		/// chart.
		/// </summary>
		private void SetupCoverDistributionChart2()
		{
			cover_distribution_chart2.SetUsePercentValues(true);
			cover_distribution_chart2.Description.Enabled   = false;
			cover_distribution_chart2.DrawHoleEnabled       = false;
			cover_distribution_chart2.RotationAngle         = 0;
			cover_distribution_chart2.RotationEnabled       = false;
			cover_distribution_chart2.HighlightPerTapEnabled = true;
			cover_distribution_chart2.SetExtraOffsets( 10, 10, 10, 10 );
			cover_distribution_chart2.SetDrawEntryLabels( false );
			cover_distribution_chart2.SetOnChartValueSelectedListener( new CheckinRatioChartListener());

			var legend = cover_distribution_chart2.Legend;
			legend.VerticalAlignment     = Legend.LegendVerticalAlignment.Bottom;
			legend.HorizontalAlignment   = Legend.LegendHorizontalAlignment.Left;
			legend.Orientation           = Legend.LegendOrientation.Horizontal;
			legend.SetDrawInside( true );

			legend.Form                  = Legend.LegendForm.Circle;
			legend.FormSize              = 8f;
			legend.TextSize              = 8f;
			legend.XEntrySpace           = 4f;
		}

		private void UpdateCoverDistributionChartData2()
		{
			var entries = new List<PieEntry>();
			foreach( PartySizeDataPiece  piece in ViewModel.PartySizeData2 )
			{
				// Each party-size piece becomes one slice labelled Name(Value). For example, name
				// A with value 7 gives the label "A(7)".
				entries.Add( new PieEntry( piece.Value, String.Format("{0}({1})" , piece.Name , piece.Value )) );
			}

			var set = new PieDataSet( entries, TextHelper.GetDisplayText("label_cover_distribution", "", "") );
			set.SliceSpace            = 3f;
			set.SelectionShift        = 5f;
			set.ValueLinePart1OffsetPercentage = 80f;
			set.ValueLinePart1Length  = 0.2f;
			set.ValueLinePart2Length  = 0.4f;
			set.YValuePosition        = PieDataSet.ValuePosition.OutsideSlice;
			set.SetColors(ColorTemplate.MaterialColors.ToArray());

			var data = new PieData(set);
			data.SetValueFormatter(new PercentFormatter());
			data.SetValueTextSize(11f);
			data.SetValueTextColor(Android.Graphics.Color.DarkGray);

			cover_distribution_chart2.Data = data;
			cover_distribution_chart2.HighlightValues(null);

			cover_distribution_chart2.Invalidate();
		}

		/// <summary>
		/// Same steps as UpdateCoverDistributionChartData2, but it reads PartySizeData and draws
		/// into the default-mode chart.
		/// </summary>
		private void UpdateCoverDistributionChartData()
		{
			var entries = new List<PieEntry>();
			foreach( PartySizeDataPiece  piece in ViewModel.PartySizeData )
			{
				entries.Add( new PieEntry( piece.Value, String.Format("{0}({1})" , piece.Name , piece.Value )) );
			}

			var set = new PieDataSet( entries, TextHelper.GetDisplayText("label_cover_distribution", "", "") );
			set.SliceSpace            = 3f;
			set.SelectionShift        = 5f;
			set.ValueLinePart1OffsetPercentage = 80f;
			set.ValueLinePart1Length  = 0.2f;
			set.ValueLinePart2Length  = 0.4f;
			set.YValuePosition        = PieDataSet.ValuePosition.OutsideSlice;
			set.SetColors(ColorTemplate.MaterialColors.ToArray());

			var data = new PieData(set);
			data.SetValueFormatter(new PercentFormatter());
			data.SetValueTextSize(11f);
			data.SetValueTextColor(Android.Graphics.Color.DarkGray);

			cover_distribution_chart.Data = data;
			cover_distribution_chart.HighlightValues(null);

			cover_distribution_chart.Invalidate();
		}


		private void ShowLoading()
		{
			loading_wrapper.Visibility = ViewStates.Visible;
		}

		private void HideLoading()
		{
			// Gone also removes the overlay from layout, so the content below takes its space
			// back.
			loading_wrapper.Visibility = ViewStates.Gone;
		}



		protected override void OnCreate(Bundle bundle)
		{

			Intent.AddFlags( ActivityFlags.NewTask | ActivityFlags.ClearTop );
			Intent.AddFlags( ActivityFlags.ClearTask );


			// The flags are added to the starting intent before base.OnCreate runs.
			base.OnCreate(bundle);
		}


		protected override void OnStart()
		{
			base.OnStart();

			// The reload is skipped while InitLoaded is false. After the first load it runs on
			// every start, for example when the user returns to this screen.
			if( ViewModel.InitLoaded == true ) {

				ViewModel.Load();			
			}
		}

		/// <summary>
		/// Orientation and screen-size changes reach this method because of the activity attribute,
		/// and it passes them on to the base class without doing anything else.
		/// </summary>
		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
		}


		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.nav_menu_dashboard, menu);

			// The spinner lives in the action view of the date-selection menu item. When that view
			// is not a spinner, the spinner and adapter fields stay unset.
			var btn = menu.FindItem( Resource.Id.menu_date_selection );
			var v   = btn.ActionView;
			if( v is AppCompatSpinner sp )
			{
				spinner = ( AppCompatSpinner )v;

				adapter = new TypeListAdapter( this, 0, ViewModel.SelectionTypeList );

				adapter.OnOptionClick = t =>
				{
					// Choosing Today while already in Today does nothing. Choosing
					// SpecificDateTime again always goes on, so the dialog can be reopened to pick
					// another time.
					if(ViewModel.DisplayType == DashboardPeriodSelectVModel.SelectionType.Today && ViewModel.DisplayType == t)
						return;

					// Today maps to position 0 and every other type maps to position 1.
					spinner.SetSelection(t == DashboardPeriodSelectVModel.SelectionType.Today ? 0 : 1);

					// The current SelectedTime is passed along so that the dialog can start from
					// the time chosen before.
					OnSpinnerItemSelection( t, ViewModel.SelectedTime );
				};

				spinner.Adapter     = adapter;
				spinner.SetSelection(0);
			}
			return true;
		}

		private void  OnSpinnerItemSelection( DashboardPeriodSelectVModel.SelectionType type , DateTimeOffset? default_date = null )
		{
			switch( type )
			{
				case DashboardPeriodSelectVModel.SelectionType.SpecificDateTime:

					// The dialog's view model gets init_date as Unix seconds, or 0 when no time is
					// set yet.
					var args_vm = ( DashboardPeriodSelectWrapperVModel )NavigationHelper.MakeViewModel( typeof( DashboardPeriodSelectWrapperVModel ), new { init_date = default_date == null ? 0 : DateTimeHelper.GetUnixSeconds(( DateTimeOffset )default_date ) } );
					var select_dialog = DashboardPeriodSelectDialogFragment.NewInstacne();
					// A new dialog and new handlers are created on each selection, and the
					// handlers are attached to that dialog instance only.
					select_dialog.OnDashboardArgsChanged += OnDashboardArgsChanged;
					select_dialog.OnDismissHandler += ( sender2, dialog2 ) =>
					{
						// If the dialog closed without a confirmed choice and no time was ever
						// selected, the spinner goes back to the date option; the enum value is
						// used as the position, so Today must stay equal to 0.
						if(to_reset == true && ViewModel.SelectedTime == null)
						{
							spinner.SetSelection((int)DashboardPeriodSelectVModel.SelectionType.Today);
						}
						to_reset = false;
					};

					// The flag is set before the dialog is shown. It is cleared either by a
					// confirmed choice in OnDashboardArgsChanged or by the dismiss handler.
					to_reset = true;
					select_dialog.ShowViewModel( args_vm );
				break;
				case DashboardPeriodSelectVModel.SelectionType.Today:
				default:
					// Today, and any type not listed above, drops the chosen time and reloads at
					// once, without a dialog.
					ViewModel.DisplayType = type;
					ViewModel.SelectedTime = null;
					ViewModel.Load();
				break;
			}

			// Redraws the spinner rows after each selection is handled.
			adapter.NotifyDataSetChanged();
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch( item.ItemId )
			{
				case Resource.Id.menu_refresh:



					// Refresh reloads the dashboard data and also moves the ad fragment to its
					// next ad when one exists.
					ViewModel.Load();

				    if( ad_fragment != null)
				    {
				        ad_fragment.NextAd();
				    }

				    return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			if(adapter != null)
			{
				// The click callback captures this activity, so it is cleared here, which stops
				// the adapter from holding on to the destroyed activity.
				adapter.OnOptionClick = null;
			}
		}
	}
}
