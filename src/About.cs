using Cobra.Base;

namespace DebitTray
{
    /// <summary>
    /// Névjegy form űrlap
    /// </summary>
    public partial class About : AboutBase
    {
        /// <summary>
        /// Névjegy form konstruktor
        /// </summary>
        public About()
        {
            // Layout and caption come from the designer file, the shared look from AboutBase.
            InitializeComponent();
        }
    }
}
