namespace RalvaNex.Screens
{
    using System.Collections.Generic;
    using Helpers;
    using Visualizer = Helpers.Visualizer;

    /// <summary>
    /// Screen superclass.
    /// </summary>
    public abstract class Screen
    {
        /// <summary>
        /// Screen's panel list.
        /// </summary>
        protected List<Visualizer.Panel> PanelList;

        /// <summary>
        /// Screen's running status.
        /// </summary>
        protected bool active = true;

        /// <summary>
        /// Draw screen's panels.
        /// </summary>
        protected bool drawPanels = true;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Screen()
        {
            // Derived constructors add their panels to this list after this runs. Clear walks it,
            // so it must never be null.
            this.PanelList = new List<Visualizer.Panel>();
        }

        /// <summary>
        /// Show the screen.
        /// </summary>
        public virtual void Show()
        {
            // Resizes the console to the fixed game size. Overrides that skip this call keep
            // whatever size the console already has.
            ConsoleSpecific.SetConsoleSize(Constants.ConsoleWidth, Constants.ConsoleHeight);
        }

        /// <summary>
        /// Clear the screen.
        /// </summary>
        public void Clear()
        {
            // The whole console is wiped first, then each panel's own state is reset.
            ConsoleSpecific.Clear();
            foreach (Visualizer.Panel item in this.PanelList)
            {
                item.Clear(true);
            }
        }

        /// <summary>
        /// Wait for a key press and clear the input buffer.
        /// </summary>
        public void WaitKey()
        {
            ConsoleSpecific.ReadKey(true);
        }
    }
}
