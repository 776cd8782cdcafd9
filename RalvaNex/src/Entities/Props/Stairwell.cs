/*
 * A tile that marks a stairwell, storing its step direction and taking its color from that
 * direction.
 */
using System.Drawing;
using RalvaNex.Enums;
using RalvaNex.Entities.Creatures;
using RalvaNex.Managers;
using SelvoDex;

namespace RalvaNex.Entities.Props
{
    public class Stairwell : Tile
    {
        StepDirection _stepDirection;

        public StepDirection StepDirection
        {
            get { return _stepDirection; }
            set { _stepDirection = value; }
        } 

        public Stairwell(Point position, StepDirection upOrDown)
            : base(Constants.StepsImage, Constants.StepUpColor, position)
        {
            Description = "StairWell";
            StepDirection = upOrDown;
            // Enum value 0 gets the up color and any other value gets the down color; the base
            // call has already set the up color.
            Color = (StepDirection == 0)? Constants.StepUpColor : Constants.StepDownColor;
        }

        
    }
}
