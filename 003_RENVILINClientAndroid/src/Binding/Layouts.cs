/*
 * Typed accessors for the views of many layout resources, one sealed class per layout. Each class
 * takes either an Activity or a View as its client, passes it and an optional not-found handler to
 * LayoutBinding, and keeps one private field per view id. Each property calls FindView with the
 * resource id and its own field by ref. Nothing is looked up until a property is read, which lets
 * an activity build the binding before it sets its content, as the activities' SetContentView
 * overrides do.
 */
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/item_response.xml
	/// </summary>
	internal sealed class item_response : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// Backing fields, one per id; each is passed only to its own property's FindView call, so
		/// id and storage stay paired.
		/// </summary>
		private global::Android.Support.V7.Widget.AppCompatImageView __ProfileIcon;
		private global::Android.Support.V7.Widget.AppCompatTextView __DisplayName;
		private global::Android.Support.V7.Widget.AppCompatTextView __ReadStatus;
		private global::Android.Support.V7.Widget.AppCompatTextView __Timestamp;
		/// <summary>
		/// Activity client: used when the layout is the activity's content, as in the
		/// SetContentView(int) overrides that pass this.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public item_response (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// View client: used when the layout's root view is already in hand, as the view-taking
		/// SetContentView overrides do.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public item_response (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// Read-only; the getter runs FindView on every read and hands it the field by ref, so the
		/// view can be kept there.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView ProfileIcon { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ProfileIcon, ref __ProfileIcon );
			}
		}

		/// <summary>
		/// DisplayName, ReadStatus and Timestamp are all AppCompatTextView; the type argument must
		/// equal the field's type, since C# passes a ref only to a field of exactly that type.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView DisplayName { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.DisplayName, ref __DisplayName );
			}
		}

		/// <summary>
		/// ReadStatus is a text view, so any read state is shown as text rather than as an icon.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView ReadStatus { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.ReadStatus, ref __ReadStatus );
			}
		}

		/// <summary>
		/// Resource.Id.Timestamp is also read by voice_recorder and voice_player; which view comes
		/// back depends on the client this binding was built on.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView Timestamp { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.Timestamp, ref __Timestamp );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/about_this_app.xml
	/// </summary>
	internal sealed class about_this_app : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// Two views only: the icon and the about text.
		/// </summary>
		private global::Android.Support.V7.Widget.AppCompatImageView __AppIcon;
		private global::Android.Support.V7.Widget.AppCompatTextView __AboutApp;
		/// <summary>
		/// PreserveAttribute with Conditional = true keeps this constructor through Xamarin linking
		/// whenever the class itself is kept.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public about_this_app (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// View form of the constructor; the optional handler is forwarded as given.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public about_this_app (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// AppIcon maps to Resource.Id.AppIcon; renaming the id in the layout needs the same change
		/// to the id here.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView AppIcon { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.AppIcon, ref __AppIcon );
			}
		}

		/// <summary>
		/// Returns an AppCompatTextView; text is set through the returned view, as the property has
		/// no setter.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView AboutApp { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.AboutApp, ref __AboutApp );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/preview_video.xml
	/// </summary>
	internal sealed class preview_video : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// Only the ExoPlayer PlayerView; PreviewVideo reads it through its own PlayerView
		/// accessor.
		/// </summary>
		private global::Com.Google.Android.Exoplayer2.UI.PlayerView __PlayerView;
		/// <summary>
		/// Chosen by PreviewVideo's SetContentView(int) override, which passes the activity.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public preview_video (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// Chosen by PreviewVideo's view-taking overloads.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public preview_video (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// The return type is the ExoPlayer UI PlayerView, whose Player property an activity sets
		/// to attach a player, as MediaPlayer does through its own binding.
		/// </summary>
		public global::Com.Google.Android.Exoplayer2.UI.PlayerView PlayerView { 
			get { 
				return this.FindView<global::Com.Google.Android.Exoplayer2.UI.PlayerView>(Resource.Id.PlayerView, ref __PlayerView );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/preview_picture.xml
	/// </summary>
	internal sealed class preview_picture : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// PreviewRoot has the ConstraintLayout type; PreviewPhoto's accessors read only ImageView.
		/// </summary>
		private global::Android.Support.Constraints.ConstraintLayout __PreviewRoot;
		private global::Android.Support.V7.Widget.AppCompatImageView __ImageView;
		/// <summary>
		/// Used by PreviewPhoto's SetContentView(int) override, with the activity as client.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public preview_picture (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// View form, used by PreviewPhoto's view-taking overloads with the view they are given.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public preview_picture (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// Read-only like every property here; to change the root, set new content, and
		/// PreviewPhoto's overrides then make a new binding.
		/// </summary>
		public global::Android.Support.Constraints.ConstraintLayout PreviewRoot { 
			get { 
				return this.FindView<global::Android.Support.Constraints.ConstraintLayout>(Resource.Id.PreviewRoot, ref __PreviewRoot );
			}
		}

		/// <summary>
		/// PreviewPhoto loads the chosen file into this view with Glide.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView ImageView { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ImageView, ref __ImageView );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/group_class_preview.xml
	/// </summary>
	internal sealed class group_class_preview : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// Two parallel sections, group and school, each with a header text, an icon and a name,
		/// followed by a join button.
		/// </summary>
		private global::Android.Support.V7.Widget.AppCompatTextView __GroupSectionHeader;
		private global::Android.Support.V7.Widget.AppCompatImageView __GroupIcon;
		private global::Android.Support.V7.Widget.AppCompatTextView __GroupName;
		private global::Android.Support.V7.Widget.AppCompatTextView __SchoolSectionHeader;
		private global::Android.Support.V7.Widget.AppCompatImageView __SchoolIcon;
		private global::Android.Support.V7.Widget.AppCompatTextView __SchoolName;
		private global::Android.Support.V7.Widget.AppCompatButton __JoinGroup;
		/// <summary>
		/// Both constructors only forward the client and the handler to LayoutBinding; their bodies
		/// are empty.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public group_class_preview (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// View form; with a null handler, the not-found behavior is whatever LayoutBinding does by
		/// default.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public group_class_preview (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// Section headers and names are AppCompatTextView and icons are AppCompatImageView; a
		/// property's type must stay in step with its field's.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView GroupSectionHeader { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.GroupSectionHeader, ref __GroupSectionHeader );
			}
		}

		/// <summary>
		/// GroupIcon and SchoolIcon are both AppCompatImageView with separate ids, so the two
		/// sections can show different images.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView GroupIcon { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.GroupIcon, ref __GroupIcon );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatTextView GroupName { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.GroupName, ref __GroupName );
			}
		}

		/// <summary>
		/// SchoolSectionHeader starts the second section; its members mirror the group ones one for
		/// one.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView SchoolSectionHeader { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.SchoolSectionHeader, ref __SchoolSectionHeader );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatImageView SchoolIcon { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.SchoolIcon, ref __SchoolIcon );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatTextView SchoolName { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.SchoolName, ref __SchoolName );
			}
		}

		/// <summary>
		/// JoinGroup is a plain AppCompatButton, not a MaterialButton like the buttons in the
		/// activities' other bindings.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatButton JoinGroup { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatButton>(Resource.Id.JoinGroup, ref __JoinGroup );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/dashboard.xml
	/// </summary>
	internal sealed class dashboard : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// Same pager-plus-bottom-navigation shape as school_dashboard and recipients, but with its
		/// own ids, so one binding cannot stand in for another.
		/// </summary>
		private global::Android.Support.V4.View.ViewPager __DashboardPager;
		private global::Android.Support.Design.Widget.BottomNavigationView __DashboardNavigation;
		/// <summary>
		/// itemNotFoundHandler is optional and forwarded unchanged.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public dashboard (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// View form, for a root view that is already inflated.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public dashboard (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// ViewPager from the support v4 library, keyed by DashboardPager.
		/// </summary>
		public global::Android.Support.V4.View.ViewPager DashboardPager { 
			get { 
				return this.FindView<global::Android.Support.V4.View.ViewPager>(Resource.Id.DashboardPager, ref __DashboardPager );
			}
		}

		/// <summary>
		/// BottomNavigationView from the design library; nothing here connects it to the pager, so
		/// the activity must do that.
		/// </summary>
		public global::Android.Support.Design.Widget.BottomNavigationView DashboardNavigation { 
			get { 
				return this.FindView<global::Android.Support.Design.Widget.BottomNavigationView>(Resource.Id.DashboardNavigation, ref __DashboardNavigation );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/school_dashboard.xml
	/// </summary>
	internal sealed class school_dashboard : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// Read by SchoolOverview through SchoolOverviewPager and SchoolOverviewNavigation.
		/// </summary>
		private global::Android.Support.V4.View.ViewPager __SchoolOverviewPager;
		private global::Android.Support.Design.Widget.BottomNavigationView __SchoolOverviewNavigation;
		/// <summary>
		/// SchoolOverview's SetContentView(int) passes the activity here before base.SetContentView
		/// inflates the layout; that works because lookups wait for a property read.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public school_dashboard (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// View form, used by SchoolOverview's two view-taking overloads.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public school_dashboard (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// Resource.Id.SchoolOverviewPager, distinct from DashboardPager and RecipientsPager.
		/// </summary>
		public global::Android.Support.V4.View.ViewPager SchoolOverviewPager { 
			get { 
				return this.FindView<global::Android.Support.V4.View.ViewPager>(Resource.Id.SchoolOverviewPager, ref __SchoolOverviewPager );
			}
		}

		/// <summary>
		/// Property, field and id all share the name SchoolOverviewNavigation, so the id can be
		/// found from the property name.
		/// </summary>
		public global::Android.Support.Design.Widget.BottomNavigationView SchoolOverviewNavigation { 
			get { 
				return this.FindView<global::Android.Support.Design.Widget.BottomNavigationView>(Resource.Id.SchoolOverviewNavigation, ref __SchoolOverviewNavigation );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/recipients.xml
	/// </summary>
	internal sealed class recipients : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// Pager and bottom navigation keyed by RecipientsPager and RecipientsNavigation.
		/// </summary>
		private global::Android.Support.V4.View.ViewPager __RecipientsPager;
		private global::Android.Support.Design.Widget.BottomNavigationView __RecipientsNavigation;
		/// <summary>
		/// Activity client form; the View form below takes the root of a view that is already
		/// inflated.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public recipients (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// View form; the root is handed on to LayoutBinding as is.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public recipients (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// Each read calls FindView again with the same id and field.
		/// </summary>
		public global::Android.Support.V4.View.ViewPager RecipientsPager { 
			get { 
				return this.FindView<global::Android.Support.V4.View.ViewPager>(Resource.Id.RecipientsPager, ref __RecipientsPager );
			}
		}

		/// <summary>
		/// RecipientsNavigation is a BottomNavigationView, like the navigation members of dashboard
		/// and school_dashboard.
		/// </summary>
		public global::Android.Support.Design.Widget.BottomNavigationView RecipientsNavigation { 
			get { 
				return this.FindView<global::Android.Support.Design.Widget.BottomNavigationView>(Resource.Id.RecipientsNavigation, ref __RecipientsNavigation );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/single_file_browser.xml
	/// </summary>
	internal sealed class single_file_browser : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// An icon, a progress bar, name and size texts, and two buttons: RetryDownload and
		/// OpenWith.
		/// </summary>
		private global::Android.Support.V7.Widget.AppCompatImageView __BundledFilesIcon;
		/// <summary>
		/// MaterialProgressBar from the ZhangHai library, while transcoding binds
		/// Resource.Id.ProgressBar as a plain Android ProgressBar; the same id has a different type
		/// in each layout.
		/// </summary>
		private global::ZhangHai.MaterialProgressBar.MaterialProgressBar __ProgressBar;
		private global::Android.Support.V7.Widget.AppCompatTextView __BundledFileName;
		private global::Android.Support.V7.Widget.AppCompatTextView __BundledFileSize;
		private global::Android.Support.V7.Widget.AppCompatButton __RetryDownload;
		private global::Android.Support.V7.Widget.AppCompatButton __OpenWith;
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public single_file_browser (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public single_file_browser (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// BundledFilesIcon, with Files in the plural, is the id name; keep it as spelled when
		/// renaming anything.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView BundledFilesIcon { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.BundledFilesIcon, ref __BundledFilesIcon );
			}
		}

		public global::ZhangHai.MaterialProgressBar.MaterialProgressBar ProgressBar { 
			get { 
				return this.FindView<global::ZhangHai.MaterialProgressBar.MaterialProgressBar>(Resource.Id.ProgressBar, ref __ProgressBar );
			}
		}

		/// <summary>
		/// BundledFileName and BundledFileSize are separate text views; their text is set by
		/// whoever holds the binding.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView BundledFileName { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.BundledFileName, ref __BundledFileName );
			}
		}

		/// <summary>
		/// BundledFileSize gets no formatting here; whatever string the caller sets is shown as is.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView BundledFileSize { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.BundledFileSize, ref __BundledFileSize );
			}
		}

		/// <summary>
		/// RetryDownload and OpenWith are AppCompatButton; their click handlers are attached by the
		/// code that uses this binding.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatButton RetryDownload { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatButton>(Resource.Id.RetryDownload, ref __RetryDownload );
			}
		}

		/// <summary>
		/// OpenWith has its own id, separate from RetryDownload.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatButton OpenWith { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatButton>(Resource.Id.OpenWith, ref __OpenWith );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/empty.xml
	/// </summary>
	internal sealed class empty : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// The field is __empty, the property empty_View and the id empty_view; the three names
		/// differ, so each must be renamed on its own.
		/// </summary>
		private global::Android.Widget.FrameLayout __empty;
		/// <summary>
		/// Activity form; an activity whose content is the empty layout would pass itself here.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public empty (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public empty (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// A FrameLayout with no children bound; the property exposes it under the mixed-case name
		/// empty_View.
		/// </summary>
		public global::Android.Widget.FrameLayout empty_View { 
			get { 
				// The getter passes __empty by ref, which matches the FrameLayout type argument.
				return this.FindView<global::Android.Widget.FrameLayout>(Resource.Id.empty_view, ref __empty );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/voice_recorder.xml
	/// </summary>
	internal sealed class voice_recorder : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// Twelve views: two check boxes, a volume bar with its help text, timestamp and duration
		/// texts, and three floating action buttons, Record, Play and Send, each followed by its
		/// own help text.
		/// </summary>
		private global::Android.Support.V7.Widget.AppCompatCheckBox __AutoRecord;
		private global::Android.Support.V7.Widget.AppCompatCheckBox __ShowHelp;
		private global::Android.Support.V7.Widget.AppCompatTextView __VolumeBarHelp;
		private global::Android.Widget.ProgressBar __VolumeBar;
		private global::Android.Support.V7.Widget.AppCompatTextView __Timestamp;
		private global::Android.Support.V7.Widget.AppCompatTextView __Duration;
		private global::Android.Support.Design.Widget.FloatingActionButton __Record;
		private global::Android.Support.V7.Widget.AppCompatTextView __RecordHelp;
		private global::Android.Support.Design.Widget.FloatingActionButton __Play;
		private global::Android.Support.V7.Widget.AppCompatTextView __PlayHelp;
		private global::Android.Support.Design.Widget.FloatingActionButton __Send;
		private global::Android.Support.V7.Widget.AppCompatTextView __SendHelp;
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public voice_recorder (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public voice_recorder (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// AutoRecord and ShowHelp are AppCompatCheckBox; their checked state is read from the
		/// returned view.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatCheckBox AutoRecord { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatCheckBox>(Resource.Id.AutoRecord, ref __AutoRecord );
			}
		}

		/// <summary>
		/// ShowHelp is a separate check box from AutoRecord, with its own id.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatCheckBox ShowHelp { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatCheckBox>(Resource.Id.ShowHelp, ref __ShowHelp );
			}
		}

		/// <summary>
		/// VolumeBarHelp follows the Help suffix naming also used by RecordHelp, PlayHelp and
		/// SendHelp.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView VolumeBarHelp { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.VolumeBarHelp, ref __VolumeBarHelp );
			}
		}

		/// <summary>
		/// VolumeBar is a plain Android ProgressBar, not an AppCompat type; its range and value are
		/// set by the caller.
		/// </summary>
		public global::Android.Widget.ProgressBar VolumeBar { 
			get { 
				return this.FindView<global::Android.Widget.ProgressBar>(Resource.Id.VolumeBar, ref __VolumeBar );
			}
		}

		/// <summary>
		/// Timestamp and Duration use the same ids and types as in voice_player.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView Timestamp { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.Timestamp, ref __Timestamp );
			}
		}

		/// <summary>
		/// Duration is a separate text view from Timestamp; each has its own id.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView Duration { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.Duration, ref __Duration );
			}
		}

		/// <summary>
		/// Record, Play and Send are FloatingActionButton from the design library, and each is
		/// paired by name with a Help text view.
		/// </summary>
		public global::Android.Support.Design.Widget.FloatingActionButton Record { 
			get { 
				return this.FindView<global::Android.Support.Design.Widget.FloatingActionButton>(Resource.Id.Record, ref __Record );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatTextView RecordHelp { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.RecordHelp, ref __RecordHelp );
			}
		}

		public global::Android.Support.Design.Widget.FloatingActionButton Play { 
			get { 
				return this.FindView<global::Android.Support.Design.Widget.FloatingActionButton>(Resource.Id.Play, ref __Play );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatTextView PlayHelp { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.PlayHelp, ref __PlayHelp );
			}
		}

		/// <summary>
		/// Send has its own id and the type FloatingActionButton; its help view is SendHelp.
		/// </summary>
		public global::Android.Support.Design.Widget.FloatingActionButton Send { 
			get { 
				return this.FindView<global::Android.Support.Design.Widget.FloatingActionButton>(Resource.Id.Send, ref __Send );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatTextView SendHelp { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.SendHelp, ref __SendHelp );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/voice_player.xml
	/// </summary>
	internal sealed class voice_player : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// A seek bar, two time texts and a play button, a smaller set than voice_recorder's.
		/// </summary>
		private global::Android.Support.V7.Widget.AppCompatSeekBar __AudioProgress;
		private global::Android.Support.V7.Widget.AppCompatTextView __Timestamp;
		private global::Android.Support.V7.Widget.AppCompatTextView __Duration;
		private global::Android.Support.Design.Widget.FloatingActionButton __AudioPlay;
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public voice_player (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// View form, forwarding the root and the handler.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public voice_player (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// AudioProgress is an AppCompatSeekBar, so unlike VolumeBar in voice_recorder it can be
		/// dragged by the user.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatSeekBar AudioProgress { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatSeekBar>(Resource.Id.AudioProgress, ref __AudioProgress );
			}
		}

		/// <summary>
		/// Timestamp here shares Resource.Id.Timestamp with item_response and voice_recorder.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView Timestamp { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.Timestamp, ref __Timestamp );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatTextView Duration { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.Duration, ref __Duration );
			}
		}

		/// <summary>
		/// AudioPlay has its own id, not voice_recorder's Play id.
		/// </summary>
		public global::Android.Support.Design.Widget.FloatingActionButton AudioPlay { 
			get { 
				return this.FindView<global::Android.Support.Design.Widget.FloatingActionButton>(Resource.Id.AudioPlay, ref __AudioPlay );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/voicemail_received.xml
	/// </summary>
	internal sealed class voicemail_received : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// Six views shared by name, id and type with voicemail_sent: the message container, the
		/// nickname, profile and content views, and the audio icon and size.
		/// </summary>
		private global::Android.Support.Constraints.ConstraintLayout __message;
		private global::Android.Support.V7.Widget.AppCompatTextView __message_nickname;
		private global::Android.Support.V7.Widget.AppCompatImageView __message_profile;
		private global::Android.Support.V7.Widget.AppCompatImageView __message_content;
		private global::Android.Support.V7.Widget.AppCompatImageView __AudioIcon;
		private global::Android.Support.V7.Widget.AppCompatTextView __AudioSize;
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public voicemail_received (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public voicemail_received (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// message is the ConstraintLayout container; the lowercase names are used exactly as the
		/// ids.
		/// </summary>
		public global::Android.Support.Constraints.ConstraintLayout message { 
			get { 
				return this.FindView<global::Android.Support.Constraints.ConstraintLayout>(Resource.Id.message, ref __message );
			}
		}

		/// <summary>
		/// message_nickname is a text view; message_profile and message_content are image views.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView message_nickname { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.message_nickname, ref __message_nickname );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatImageView message_profile { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_profile, ref __message_profile );
			}
		}

		/// <summary>
		/// message_content is an AppCompatImageView here, as in voicemail_sent.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView message_content { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_content, ref __message_content );
			}
		}

		/// <summary>
		/// AudioIcon and AudioSize give the voicemail an image and a size text alongside the
		/// message views.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView AudioIcon { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.AudioIcon, ref __AudioIcon );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatTextView AudioSize { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.AudioSize, ref __AudioSize );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/voicemail_sent.xml
	/// </summary>
	internal sealed class voicemail_sent : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// The same six members as voicemail_received, plus message_status and message_resend,
		/// which only this binding has.
		/// </summary>
		private global::Android.Support.Constraints.ConstraintLayout __message;
		private global::Android.Support.V7.Widget.AppCompatTextView __message_nickname;
		private global::Android.Support.V7.Widget.AppCompatImageView __message_profile;
		private global::Android.Support.V7.Widget.AppCompatImageView __message_content;
		private global::Android.Support.V7.Widget.AppCompatImageView __AudioIcon;
		private global::Android.Support.V7.Widget.AppCompatTextView __AudioSize;
		private global::ZhangHai.MaterialProgressBar.MaterialProgressBar __message_status;
		private global::Android.Support.V7.Widget.AppCompatImageView __message_resend;
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public voicemail_sent (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// View client form, forwarding the root and the handler to LayoutBinding.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public voicemail_sent (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// The container has the same id and type as in voicemail_received.
		/// </summary>
		public global::Android.Support.Constraints.ConstraintLayout message { 
			get { 
				return this.FindView<global::Android.Support.Constraints.ConstraintLayout>(Resource.Id.message, ref __message );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatTextView message_nickname { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.message_nickname, ref __message_nickname );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatImageView message_profile { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_profile, ref __message_profile );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatImageView message_content { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_content, ref __message_content );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatImageView AudioIcon { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.AudioIcon, ref __AudioIcon );
			}
		}

		public global::Android.Support.V7.Widget.AppCompatTextView AudioSize { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.AudioSize, ref __AudioSize );
			}
		}

		/// <summary>
		/// message_status is a MaterialProgressBar, the same type as single_file_browser's
		/// ProgressBar.
		/// </summary>
		public global::ZhangHai.MaterialProgressBar.MaterialProgressBar message_status { 
			get { 
				return this.FindView<global::ZhangHai.MaterialProgressBar.MaterialProgressBar>(Resource.Id.message_status, ref __message_status );
			}
		}

		/// <summary>
		/// message_resend is an image view, not a button; any tap handling has to be attached to it
		/// as a view.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView message_resend { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_resend, ref __message_resend );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/item_contact.xml
	/// </summary>
	internal sealed class item_contact : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// An icon and a title keyed by ExtraItemIcon and ExtraItemTitle.
		/// </summary>
		private global::Android.Support.V7.Widget.AppCompatImageView __ExtraItemIcon;
		private global::Android.Support.V7.Widget.AppCompatTextView __ExtraItemTitle;
		/// <summary>
		/// Activity form; item_contact also takes a View for an inflated root.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public item_contact (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public item_contact (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		public global::Android.Support.V7.Widget.AppCompatImageView ExtraItemIcon { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ExtraItemIcon, ref __ExtraItemIcon );
			}
		}

		/// <summary>
		/// The title text view; the binding has no member for anything beyond these two views.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView ExtraItemTitle { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.ExtraItemTitle, ref __ExtraItemTitle );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/transcoding.xml
	/// </summary>
	internal sealed class transcoding : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// Two image views, IconContainer and Icon, plus a plain ProgressBar and a text for the
		/// progress.
		/// </summary>
		private global::Android.Support.V7.Widget.AppCompatImageView __IconContainer;
		private global::Android.Support.V7.Widget.AppCompatImageView __Icon;
		private global::Android.Widget.ProgressBar __ProgressBar;
		private global::Android.Support.V7.Widget.AppCompatTextView __ProgressText;
		/// <summary>
		/// Activity form, forwarding the optional not-found handler to LayoutBinding.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public transcoding (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public transcoding (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// IconContainer and Icon are both AppCompatImageView with separate ids.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView IconContainer { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.IconContainer, ref __IconContainer );
			}
		}

		/// <summary>
		/// Icon reads Resource.Id.icon in lower case, unlike the property and field names; if the
		/// id is renamed, change both sides together.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView Icon { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.icon, ref __Icon );
			}
		}

		/// <summary>
		/// Android.Widget.ProgressBar here, where single_file_browser uses MaterialProgressBar for
		/// the same id.
		/// </summary>
		public global::Android.Widget.ProgressBar ProgressBar { 
			get { 
				return this.FindView<global::Android.Widget.ProgressBar>(Resource.Id.ProgressBar, ref __ProgressBar );
			}
		}

		/// <summary>
		/// ProgressText is its own text view; the binding does not tie its text to ProgressBar's
		/// value.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView ProgressText { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.ProgressText, ref __ProgressText );
			}
		}
	}
}
namespace Binding
{
	/// <summary>
	/// Create a binding for Resources/Layout/item_head.xml
	/// </summary>
	internal sealed class item_head : global::Xamarin.Android.Design.LayoutBinding
	{

		/// <summary>
		/// ProfileIcon shares its id and type with item_response; ProfileName is only in this
		/// binding.
		/// </summary>
		private global::Android.Support.V7.Widget.AppCompatImageView __ProfileIcon;
		private global::Android.Support.V7.Widget.AppCompatTextView __ProfileName;
		/// <summary>
		/// Activity and View constructors as in the other bindings, each forwarding the optional
		/// handler.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public item_head (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute(Conditional = true)]
		public item_head (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base(client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// Same id and type as item_response's ProfileIcon, with its own field here.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView ProfileIcon { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ProfileIcon, ref __ProfileIcon );
			}
		}

		/// <summary>
		/// ProfileName is an AppCompatTextView keyed by Resource.Id.ProfileName.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatTextView ProfileName { 
			get { 
				return this.FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.ProfileName, ref __ProfileName );
			}
		}
	}
}
