namespace RalvaNex.Screens
{
    using System.Collections.Generic;

    using RalvaNex.Helpers;
    using RalvaNex.Helpers.Visualizer;

    using DravaNix;

    /// <summary>
    /// The screen.
    /// </summary>
    public abstract class Screen : IScreen
    {
        /// <summary>
        /// The panel list.
        /// </summary>
        protected List<Panel> PanelList;

        /// <summary>
        /// The active.
        /// </summary>
        protected bool active = true;

        /// <summary>
        /// The draw panels.
        /// </summary>
        protected bool drawPanels = true;

        /// <summary>
        /// Initializes a new instance of the Screen class.
        /// </summary>
        public Screen()
        {
            // Subclasses add their panels in their own constructors; PanelList[0] is always the
            // outer border in the screens that use it.
            this.PanelList = new List<Panel>();
        }

        /// <summary>
        /// The show.
        /// </summary>
        public virtual void Show()
        {
        }
            
        /// <summary>
        /// Clears all PanelList.
        /// </summary>
        public void Clear()
        {
            // The console is wiped first, then each panel's own state is reset.
            ConsoleSpecific.Clear();

            foreach (var panel in this.PanelList)
            {
                panel.Clear(true);
            }
        }

        /// <summary>
        /// The wait key.
        /// </summary>
        public void WaitKey()
        {
            ConsoleSpecific.ReadKey(true);
        }
    }
}
