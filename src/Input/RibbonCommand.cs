namespace QuaneniaSoftware.Windows.Controls.Ribbon.Input {
  using System;
  using System.ComponentModel;
  using System.Windows;
  using System.Windows.Media;
  using System.Windows.Input;
  
  /// <summary>
  /// Represents a command that includes common ribbon properties.
  /// </summary>
  public class RibbonCommand : RoutedCommand, IRibbonCommandUIProvider {
    private ImageSource imageSourceLarge;
    private ImageSource imageSourceSmall;
    private string keyTipAccessText;
    private string label;
    private object screenTipDescription;
    private object screenTipHeader;
    private Uri screenTipHelpUri;
    private object screenTipFooter;
    private ImageSource screenTipImageSource;
    private object tag;
    
    // Events
    [Description("Occurs when a property value is changed.")]
    public event PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonCommand"/> class.
    /// </summary>
    public RibbonCommand() {}

    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonCommand"/> class.
    /// </summary>
    /// <param name="name">The name of the command being created.</param>
    /// <param name="ownerType">The type that owns this command binding instance.</param>
    public RibbonCommand(string name, Type ownerType)
      : this(name, ownerType, null, (ImageSource)null, (ImageSource)null, null, null) {}

    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonCommand"/> class.
    /// </summary>
    /// <param name="name">The name of the command being created.</param>
    /// <param name="ownerType">The type that owns this command binding instance.</param>
    /// <param name="label">The command label.</param>
    public RibbonCommand(string name, Type ownerType, string label)
      : this(name, ownerType, label, (ImageSource)null, (ImageSource)null, null, null) {}

    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonCommand"/> class.
    /// </summary>
    /// <param name="name">The name of the command being created.</param>
    /// <param name="ownerType">The type that owns this command binding instance.</param>
    /// <param name="label">The command label.</param>
    /// <param name="imageSourceLarge">A URI representing the image source for the large icon.</param>
    /// <param name="imageSourceSmall">A URI representing the image source for the small icon.</param>
    public RibbonCommand(string name, Type ownerType, string label, string imageSourceLarge, string imageSourceSmall)
      : this(name, ownerType, label, imageSourceLarge, imageSourceSmall, null, null) {}
    
    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonCommand"/> class.
    /// </summary>
    /// <param name="name">The name of the command being created.</param>
    /// <param name="ownerType">The type that owns this command binding instance.</param>
    /// <param name="label">The command label.</param>
    /// <param name="imageSourceLarge">A URI representing the image source for the large icon.</param>
    /// <param name="imageSourceSmall">A URI representing the image source for the small icon.</param>
    /// <param name="screenTipDescription">The screen tip description.</param>
    public RibbonCommand(string name, Type ownerType, string label, string imageSourceLarge, string imageSourceSmall, object screenTipDescription)
      : this(name, ownerType, label, imageSourceLarge, imageSourceSmall, screenTipDescription, null) {}
    
    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonCommand"/> class.
    /// </summary>
    /// <param name="name">The name of the command being created.</param>
    /// <param name="ownerType">The type that owns this command binding instance.</param>
    /// <param name="label">The command label.</param>
    /// <param name="imageSourceLarge">A URI representing the image source for the large icon.</param>
    /// <param name="imageSourceSmall">A URI representing the image source for the small icon.</param>
    /// <param name="screenTipDescription">The screen tip description.</param>
    /// <param name="inputGestures">An optional collection of input gestures.</param>
    public RibbonCommand(string name, Type ownerType, string label, string imageSourceLarge, string imageSourceSmall, object screenTipDescription, InputGestureCollection inputGestures)
      : this(name, ownerType, label, imageSourceLarge != null && imageSourceLarge.Length > 0 ? new System.Windows.Media.Imaging.BitmapImage(new Uri(imageSourceLarge, UriKind.RelativeOrAbsolute)) : null, imageSourceSmall != null && imageSourceSmall.Length > 0 ? new System.Windows.Media.Imaging.BitmapImage(new Uri(imageSourceSmall, UriKind.RelativeOrAbsolute)) : null, screenTipDescription, inputGestures) {}

    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonCommand"/> class.
    /// </summary>
    /// <param name="name">The name of the command being created.</param>
    /// <param name="ownerType">The type that owns this command binding instance.</param>
    /// <param name="label">The command label.</param>
    /// <param name="imageSourceLarge">An <see cref="ImageSource"/> for the large icon.</param>
    /// <param name="imageSourceSmall">An <see cref="ImageSource"/> for the small icon.</param>
    public RibbonCommand(string name, Type ownerType, string label, ImageSource imageSourceLarge, ImageSource imageSourceSmall)
      : this(name, ownerType, label, imageSourceLarge, imageSourceSmall, null, null) {}
    
    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonCommand"/> class.
    /// </summary>
    /// <param name="name">The name of the command being created.</param>
    /// <param name="ownerType">The type that owns this command binding instance.</param>
    /// <param name="label">The command label.</param>
    /// <param name="imageSourceLarge">An <see cref="ImageSource"/> for the large icon.</param>
    /// <param name="imageSourceSmall">An <see cref="ImageSource"/> for the small icon.</param>
    /// <param name="screenTipDescription">The screen tip description.</param>
    public RibbonCommand(string name, Type ownerType, string label, ImageSource imageSourceLarge, ImageSource imageSourceSmall, object screenTipDescription)
      : this(name, ownerType, label, imageSourceLarge, imageSourceSmall, screenTipDescription, null) {}
    
    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonCommand"/> class.
    /// </summary>
    /// <param name="name">The name of the command being created.</param>
    /// <param name="ownerType">The type that owns this command binding instance.</param>
    /// <param name="label">The command label.</param>
    /// <param name="imageSourceLarge">An <see cref="ImageSource"/> for the large icon.</param>
    /// <param name="imageSourceSmall">An <see cref="ImageSource"/> for the small icon.</param>
    /// <param name="screenTipDescription">The screen tip description.</param>
    /// <param name="inputGestures">An optional collection of input gestures.</param>
    public RibbonCommand(string name, Type ownerType, string label, ImageSource imageSourceLarge, ImageSource imageSourceSmall, object screenTipDescription, InputGestureCollection inputGestures)
      : base(name, ownerType, inputGestures) {
      
      this.Label               = label;
      this.ImageSourceLarge    = imageSourceLarge;
      this.ImageSourceSmall    = imageSourceSmall;
      this.ScreenTipDescription = screenTipDescription;
    }

    /// <summary>
    /// Returns whether the command of the specified command source can execute.
    /// </summary>
    /// <param name="commandSource">The command source.</param>
    /// <returns><c>true</c> if the command can execute; otherwise, <c>false</c>.</returns>
    internal static bool CanExecuteCommandSource(ICommandSource commandSource) {
      return CanExecuteCommandSource(commandSource, null);
    }

    /// <summary>
    /// Returns whether the command of the specified command source can execute.
    /// </summary>
    /// <param name="commandSource">The command source.</param>
    /// <param name="defaultTarget">The target to use when the command source specifies none.</param>
    /// <returns><c>true</c> if the command can execute; otherwise, <c>false</c>.</returns>
    internal static bool CanExecuteCommandSource(ICommandSource commandSource, IInputElement defaultTarget) {
      ICommand command = commandSource.Command;
      if (command == null)
        return true;

      object parameter = commandSource.CommandParameter;
      RoutedCommand routedCommand = command as RoutedCommand;
      if (routedCommand != null) {
        IInputElement target = commandSource.CommandTarget ?? defaultTarget ?? (commandSource as IInputElement);
        return routedCommand.CanExecute(parameter, target);
      }
      return command.CanExecute(parameter);
    }

    /// <summary>
    /// Returns whether the specified command can execute for a command source.
    /// </summary>
    /// <param name="commandSource">The command source.</param>
    /// <param name="command">The command to examine.</param>
    /// <returns><c>true</c> if the command can execute; otherwise, <c>false</c>.</returns>
    internal static bool CanExecuteCommand(ICommandSource commandSource, ICommand command) {
      if (command == null)
        return true;

      object parameter = commandSource.CommandParameter;
      RoutedCommand routedCommand = command as RoutedCommand;
      if (routedCommand != null) {
        IInputElement target = commandSource.CommandTarget ?? (commandSource as IInputElement);
        return routedCommand.CanExecute(parameter, target);
      }
      return command.CanExecute(parameter);
    }

    /// <summary>
    /// Executes the command of the specified command source if it can execute.
    /// </summary>
    /// <param name="commandSource">The command source.</param>
    internal static void ExecuteCommandSource(ICommandSource commandSource) {
      ICommand command = commandSource.Command;
      if (command == null)
        return;

      object parameter = commandSource.CommandParameter;
      RoutedCommand routedCommand = command as RoutedCommand;
      if (routedCommand != null) {
        IInputElement target = commandSource.CommandTarget ?? (commandSource as IInputElement);
        if (routedCommand.CanExecute(parameter, target))
          routedCommand.Execute(parameter, target);
      }
      else if (command.CanExecute(parameter))
        command.Execute(parameter);
    }

    /// <summary>
    /// Executes the specified command for a command source if it can execute.
    /// </summary>
    /// <param name="commandSource">The command source.</param>
    /// <param name="command">The command to execute.</param>
    internal static void ExecuteCommand(ICommandSource commandSource, ICommand command) {
      if (command == null)
        return;

      object parameter = commandSource.CommandParameter;
      RoutedCommand routedCommand = command as RoutedCommand;
      if (routedCommand != null) {
        IInputElement target = commandSource.CommandTarget ?? (commandSource as IInputElement);
        if (routedCommand.CanExecute(parameter, target))
          routedCommand.Execute(parameter, target);
      }
      else if (command.CanExecute(parameter))
        command.Execute(parameter);
    }
    
    /// <summary>
    /// Gets or sets the image source to use for the large icon.
    /// </summary>
    public ImageSource ImageSourceLarge {
      get { return this.imageSourceLarge; }
      set {
        if (this.imageSourceLarge != value) {
          this.imageSourceLarge = value;
          this.NotifyPropertyChanged("ImageSourceLarge");
        }
      }
    }

    /// <summary>
    /// Gets or sets the image source to use for the small icon.
    /// </summary>
    public ImageSource ImageSourceSmall {
      get { return this.imageSourceSmall; }
      set {
        if (this.imageSourceSmall != value) {
          this.imageSourceSmall = value;
          this.NotifyPropertyChanged("ImageSourceSmall");
        }
      }
    }
    
    /// <summary>
    /// Gets or sets the access text shown in the ribbon for a key tip.
    /// </summary>
    /// <value>
    /// The access text shown in the ribbon for a key tip.
    /// </value>
    [Localizability(LocalizationCategory.Text)]
    public string KeyTipAccessText {
      get { return this.keyTipAccessText; }
      set {
        if (this.keyTipAccessText != value) {
          this.keyTipAccessText = value;
          this.NotifyPropertyChanged("KeyTipAccessText");
        }
      }
    }
    
    /// <summary>
    /// Gets or sets the label.
    /// </summary>
    [Localizability(LocalizationCategory.Label)]
    public string Label {
      get { return this.label; }
      set {
        if (this.label != value) {
          this.label = value;
          this.NotifyPropertyChanged("Label");
        }
      }
    }
    
    /// <summary>
    /// Notifies a property has changed.
    /// </summary>
    /// <param name="name">The name of the property.</param>
    protected void NotifyPropertyChanged(string name) {
      if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>
    /// Gets or sets the screen tip description.
    /// </summary>
    [Localizability(LocalizationCategory.ToolTip)]
    public object ScreenTipDescription {
      get { return this.screenTipDescription; }
      set {
        if (this.screenTipDescription != value) {
          this.screenTipDescription = value;
          this.NotifyPropertyChanged("ScreenTipDescription");
        }
      }
    }

    /// <summary>
    /// Gets or sets the screen tip footer.
    /// </summary>
    [Localizability(LocalizationCategory.ToolTip)]
    public object ScreenTipFooter {
      get { return this.screenTipFooter; }
      set {
        if (this.screenTipFooter != value) {
          this.screenTipFooter = value;
          this.NotifyPropertyChanged("ScreenTipFooter");
        }
      }
    }

    /// <summary>
    /// Gets or sets the screen tip header.
    /// </summary>
    [Localizability(LocalizationCategory.ToolTip)]
    public object ScreenTipHeader {
      get { return this.screenTipHeader; }
      set {
        if (this.screenTipHeader != value) {
          this.screenTipHeader = value;
          this.NotifyPropertyChanged("ScreenTipHeader");
        }
      }
    }

    /// <summary>
    /// Gets or sets a URI representing help for the screen tip.
    /// </summary>
    public Uri ScreenTipHelpUri {
      get { return this.screenTipHelpUri; }
      set {
        if (this.screenTipHelpUri != value) {
          this.screenTipHelpUri = value;
          this.NotifyPropertyChanged("ScreenTipHelpUri");
        }
      }
    }
    
    /// <summary>
    /// Gets or sets the image to use for a screen tip.
    /// </summary>
    public ImageSource ScreenTipImageSource {
      get { return this.screenTipImageSource; }
      set {
        if (this.screenTipImageSource != value) {
          this.screenTipImageSource = value;
          this.NotifyPropertyChanged("ScreenTipImageSource");
        }
      }
    }

    /// <summary>
    /// Gets or sets the tag data.
    /// </summary>
    public object Tag {
      get { return this.tag; }
      set { this.tag = value; }
    }
  }
}
