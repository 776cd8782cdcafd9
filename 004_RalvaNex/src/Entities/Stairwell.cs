/*
 * A stair tile whose colour follows its direction. The base constructor paints it with the up
 * colour, then any direction other than Up repaints it with the down colour. Description is fixed
 * to "StairWell".
 */
using System.Drawing;
using RalvaNex.Enums;
using RalvaNex.Helpers;
using SelvoDex;

namespace RalvaNex.Entities
{
    public class Stairwell : Tile
    {
        private StepDirection stepDirection;

        public StepDirection StepDirection
        {
            get { return stepDirection; }
            set { stepDirection = value; }
        }

        public Stairwell(Point position, StepDirection upOrDown)
            : base(Constants.StepsImage, Constants.StepUpColor, position)
        {
            Description = "StairWell";
            StepDirection = upOrDown;
            if (StepDirection == StepDirection.Up)
            {
                Color = Constants.StepUpColor;
            }
            else
            {
                Color = Constants.StepDownColor;
            }
        }
    }
}
