/*
 * A stairwell tile whose colour follows its step direction: the base constructor paints it in the
 * step-up colour, and the constructor repaints it in the step-down colour for any direction other
 * than Up.
 */
using System.Drawing;

namespace ReallyReallyReallySimpleRoguelike.Entities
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
            : base(ReallyReallyReallySimpleRoguelikeEngine.Constants.StepsImage, ReallyReallyReallySimpleRoguelikeEngine.Constants.StepUpColor, position)
        {
        	this.StepDirection = upOrDown;

			// Setting StepDirection later does not recolour the tile, because the colour is chosen
			// only here.
			if (StepDirection == StepDirection.Up)
			{
				this.Color = ReallyReallyReallySimpleRoguelikeEngine.Constants.StepUpColor;
			}
			else
			{
				this.Color = ReallyReallyReallySimpleRoguelikeEngine.Constants.StepDownColor;
			}
        }
    }
}
