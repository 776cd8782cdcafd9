using System;
using System.Drawing;
namespace RalvaNex.Entities.Props
{
    /// <summary>
    /// A trap. It can be whwere you want to put it.
    /// </summary>
    public class Trap : Prop
    {
        #region Constructor
        public Trap(Point position)
            : base ("!", System.ConsoleColor.Green, position)
        {
            // Make sure the trap isn't set
            IsSet = false;
        }
        #endregion Constructor

        #region TrapStatus
        /// <summary>
        /// Only Set and Disarm change IsSet, so colour and state stay in step.
        /// </summary>
        public bool IsSet { get; private set; }

        public void Set()
        {
            IsSet = true;
            // A set trap is red
            Color = ConsoleColor.Red;
        }

        public void Disarm()
        {
            IsSet = false;
            // A disarmed trap is green
            Color = ConsoleColor.Green;
        }
        #endregion TrapStatus


    }
}
