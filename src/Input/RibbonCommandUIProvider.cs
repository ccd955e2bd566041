using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Input {
	/// <summary>
	/// Provides a generic implementation of the <see cref="IRibbonCommandUIProvider"/>.
	/// </summary>
	#pragma warning disable 1591
	public class RibbonCommandUIProvider : IRibbonCommandUIProvider {
		
		private ImageSource imageSourceLarge;
		private ImageSource imageSourceSmall;
		private string keyTipAccessText;
		private string label;
		private object screenTipDescription;
		private object screenTipFooter;
		private object screenTipHeader;
		private Uri screenTipHelpUri;
		private ImageSource screenTipImageSource;

		/// <summary>
		/// Occurs when a property value is changed.
		/// </summary>
		[Description("Occurs when a property value is changed.")]
		public event PropertyChangedEventHandler PropertyChanged;

		#region Constructors/Finalizer
		
		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonCommandUIProvider"/> class.
		/// </summary>
		public RibbonCommandUIProvider() : this(null, (ImageSource)null, (ImageSource)null, null) {}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonCommandUIProvider"/> class.
		/// </summary>
		/// <param name="label">The label for the user interface.</param>
		public RibbonCommandUIProvider(string label) : this(label, (ImageSource)null, (ImageSource)null, null) {}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonCommandUIProvider"/> class.
		/// </summary>
		/// <param name="label">The label for the user interface.</param>
		/// <param name="imageSourceLarge">The provider's large image source as a URI.</param>
		/// <param name="imageSourceSmall">The provider's small image source as a URI.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public RibbonCommandUIProvider(string label, string imageSourceLarge, string imageSourceSmall)
			: this(
				label,
				((!String.IsNullOrEmpty(imageSourceLarge)) ? new BitmapImage(new Uri(imageSourceLarge, UriKind.RelativeOrAbsolute)) : null),
				((!String.IsNullOrEmpty(imageSourceSmall)) ? new BitmapImage(new Uri(imageSourceSmall, UriKind.RelativeOrAbsolute)) : null),
				null) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonCommandUIProvider"/> class.
		/// </summary>
		/// <param name="label">The label for the user interface.</param>
		/// <param name="imageSourceLarge">The large image source.</param>
		/// <param name="imageSourceSmall">The small image source.</param>
		public RibbonCommandUIProvider(string label, ImageSource imageSourceLarge, ImageSource imageSourceSmall) : this(label, imageSourceLarge, imageSourceSmall, null) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonCommandUIProvider"/> class.
		/// </summary>
		/// <param name="label">The label for the user interface.</param>
		/// <param name="imageSourceLarge">The provider's large image source as a URI.</param>
		/// <param name="imageSourceSmall">The provider's small image source as a URI.</param>
		/// <param name="screenTipDescription">The ScreenTip description. This can be a string or UIElement.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public RibbonCommandUIProvider(string label, string imageSourceLarge, string imageSourceSmall, object screenTipDescription)
			: this(
				label,
				((!String.IsNullOrEmpty(imageSourceLarge)) ? new BitmapImage(new Uri(imageSourceLarge, UriKind.RelativeOrAbsolute)) : null),
				((!String.IsNullOrEmpty(imageSourceSmall)) ? new BitmapImage(new Uri(imageSourceSmall, UriKind.RelativeOrAbsolute)) : null),
				screenTipDescription) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonCommandUIProvider"/> class.
		/// </summary>
		/// <param name="label">The label for the user interface.</param>
		/// <param name="imageSourceLarge">The large image source.</param>
		/// <param name="imageSourceSmall">The small image source.</param>
		/// <param name="screenTipDescription">The ScreenTip description. This can be a string or UIElement.</param>
		public RibbonCommandUIProvider(string label, ImageSource imageSourceLarge, ImageSource imageSourceSmall, object screenTipDescription) {
			this.Label = label;
			this.ScreenTipDescription = screenTipDescription;
			this.ImageSourceLarge = imageSourceLarge;
			this.ImageSourceSmall = imageSourceSmall;
		}

		#endregion
		
		#region ImageSourceLarge
		
		/// <summary>
		/// Gets or sets the provider's large image source.
		/// </summary>
		/// <value>The provider's large image source.</value>
		public ImageSource ImageSourceLarge {
			get { return imageSourceLarge; }
			set {
                const string PropertyName = "ImageSourceLarge";
				if (imageSourceLarge == value) return;
				imageSourceLarge = value;
                NotifyPropertyChanged(PropertyName);
			}
		}

		#endregion

		#region ImageSourceSmall
		
		/// <summary>
		/// Gets or sets the provider's small image source.
		/// </summary>
		/// <value>The provider's small image source.</value>
		public ImageSource ImageSourceSmall {
			get { return imageSourceSmall; }
			set {
                const string PropertyName = "ImageSourceSmall";
                if (imageSourceSmall == value) return;
				imageSourceSmall = value;
                NotifyPropertyChanged(PropertyName);
			}
		}

		#endregion

		#region KeyTipAccessText
		
		/// <summary>
		/// Gets or sets the key tip access text.
		/// </summary>
		/// <value>The key tip access text.</value>
		[Localizability(LocalizationCategory.Text)]
		public string KeyTipAccessText {
			get { return keyTipAccessText; }
			set {
                const string PropertyName = "KeyTipAccessText";
                if (keyTipAccessText == value) return;
				keyTipAccessText = value;
                NotifyPropertyChanged(PropertyName);
			}
		}

		#endregion

		#region Label
		
		/// <summary>
		/// Gets or sets the label for the user interface.
		/// </summary>
		/// <value>The label for the user interface.</value>
		[Localizability(LocalizationCategory.Label)]
		public string Label {
			get { return label; }
			set {
                const string PropertyName = "Label";
                if (label == value) return;
				label = value;
                NotifyPropertyChanged(PropertyName);
			}
		}

        /// <summary>
        /// Notifies listeners that a property has changed.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        protected void NotifyPropertyChanged(string name) {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

		#endregion

		#region ScreenTipDescription
		
		/// <summary>
		/// Gets or sets a description for the ScreenTip.
		/// </summary>
		/// <value>A description for the ScreenTip.</value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipDescription {
			get { return screenTipDescription; }
			set {
                const string PropertyName = "ScreenTipDescription";
                if (screenTipDescription == value) return;
				screenTipDescription = value;
                NotifyPropertyChanged(PropertyName);
			}
		}

		#endregion

		#region ScreenTipFooter
		
		/// <summary>
		/// Gets or sets the footer for the ScreenTip.
		/// </summary>
		/// <value>A footer for the ScreenTip.</value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipFooter {
			get { return screenTipFooter; }
			set {
                const string PropertyName = "ScreenTipFooter";
                if (screenTipFooter == value) return;
				screenTipFooter = value;
                NotifyPropertyChanged(PropertyName);
			}
		}

		#endregion

		#region ScreenTipHeader
		
		/// <summary>
		/// Gets or sets the header for the ScreenTip.
		/// </summary>
		/// <value>A header for the ScreenTip.</value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipHeader {
			get { return screenTipHeader; }
			set {
                const string PropertyName = "ScreenTipHeader";
                if (screenTipHeader == value) return;
				screenTipHeader = value;
                NotifyPropertyChanged(PropertyName);
			}
		}

		#endregion

		#region ScreenTipHelpUri
		
		/// <summary>
		/// Gets or sets a Uniform Resource Identifier (URI) that represents the location where help documentation for the control can be found.
		/// </summary>
		/// <value>A URI that represents the location where help documentation for the control can be found.</value>
		public Uri ScreenTipHelpUri {
			get { return this.screenTipHelpUri; }
			set {
                const string PropertyName = "ScreenTipHelpUri";
                if (this.screenTipHelpUri == value) return;
				this.screenTipHelpUri = value;
                NotifyPropertyChanged(PropertyName);
			}
		}

		#endregion

		#region ScreenTipImageSource
		
		/// <summary>
		/// Gets or sets a image source for the ScreenTip.
		/// </summary>
		/// <value>A image source for the ScreenTip.</value>
		public ImageSource ScreenTipImageSource {
			get { return screenTipImageSource; }
			set {
                const string PropertyName = "ScreenTipImageSource";
                if (screenTipImageSource == value) return;
				screenTipImageSource = value;
                NotifyPropertyChanged(PropertyName);
			}
		}
		#endregion
		
	}
	#pragma warning restore 1591
}
