using System;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Themes
{

    /// <summary>
    /// Defines a High Contrast color dictionary.
    /// </summary>
    public sealed class RibbonHighContrastDictionary : RibbonCommonDictionary
    {

        // Fields
        private static RibbonHighContrastDictionary instance;

        /// <summary>
        /// Gets the shared instance of the <see cref="RibbonHighContrastDictionary"/> class.
        /// </summary>
        /// <value>The shared instance of the <see cref="RibbonHighContrastDictionary"/> class.</value>
        public static RibbonHighContrastDictionary Instance
        {
            get
            {
                if (instance == null)
                    instance = new RibbonHighContrastDictionary();
                return instance;
            }
        }

        /// <summary>
        /// Gets the URI for the location of this <see cref="T:ResourceDictionary"/> instance.
        /// </summary>
        public override Uri LocationUri
        {
            get
            {
                return QuaneniaSoftware.Windows.Themes.ThemedResourceDictionary.GetLocationUri(System.Reflection.Assembly.GetExecutingAssembly(), "HighContrast");
            }
        }

        /// <summary>
        /// Returns the theme name of this <see cref="T:ThemedResourceDictionary"/> instance.
        /// </summary>
        public override string Theme
        {
            get
            {
                return QuaneniaSoftware.Windows.Themes.CommonThemeName.HighContrast.ToString();
            }
        }

    }
}
