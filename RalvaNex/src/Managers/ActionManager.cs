/*
 * Maps game actions to console keys and optional handlers, and supplies unit offsets for the eight
 * compass directions. Initialize has to run first: it allocates one ActionMap per action and
 * builds DirectionVectors. SetButtons and IsActionPushed index ActionMap by the action's integer
 * value. Key state comes from the application's InputManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalvaNex.Helpers.Actions;
using RalvaNex.Enums;
using System.Drawing;

namespace RalvaNex.Managers
{
    public class ActionManager
    {
        public ActionMap[] ActionMap;

        /// <summary>
        /// numberOfActions must be larger than every Actions value that will be used, or indexing
        /// ActionMap throws.
        /// </summary>
        public void Initialize(int numberOfActions)
        {
            ActionMap = new ActionMap[numberOfActions];
            for (int i = 0; i < numberOfActions; i++)
            {
                ActionMap[i] = new ActionMap();
            }

            SetupDirectionVectors();
        }
        
        /// <summary>
        /// Keys accumulate, so calling this more than once binds several keys to the same action.
        /// </summary>
        public void SetButtons(Enums.Actions action, ConsoleKey key)
        {
            ActionMap[(int)action].ConsoleKeys.Add(key);
        }

        /// <summary>
        /// Appends the key and sets the handler, replacing any handler set earlier for this action.
        /// </summary>
        public void SetButtons(Enums.Actions action, ConsoleKey key, ActionHandler actionEvent)
        {
            ActionMap[(int)action].ConsoleKeys.Add(key);
            ActionMap[(int)action].ActionEvent = actionEvent;
        }

        /// <summary>
        /// Returns true as soon as any bound key reports a push. An action with no keys returns
        /// false.
        /// </summary>
        public bool IsActionPushed(Enums.Actions Action)
        {
            for (int index = 0; index < ActionMap[(int)Action].ConsoleKeys.Count(); index++)
            {
                if (InputManager.KeyPush(ActionMap[(int)Action].ConsoleKeys[index]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keyed by Direction.ToString(), so "NE" maps to (1, -1). Negative Y is north, matching
        /// GetNewPosition.
        /// </summary>
        public Dictionary<string, Point> DirectionVectors;
        private void SetupDirectionVectors()
        {
            DirectionVectors = new Dictionary<string, Point> 
            { 
                { Direction.N.ToString(), new Point(  0, -1) },
                { Direction.NE.ToString(),  new Point( 1, -1) },
                { Direction.E.ToString(),  new Point( 1,  0) },
                { Direction.SE.ToString(),  new Point( 1,  1) },
                { Direction.S.ToString(),  new Point( 0,  1) },
                { Direction.SW.ToString(),  new Point(-1,  1) },
                { Direction.W.ToString(),  new Point(-1,  0) },
                { Direction.NW.ToString(),  new Point(-1, -1) } 
            };
        }

        /// <summary>
        /// Taken from the ApplicationManager singleton when the ActionManager is constructed.
        /// </summary>
        private InputManager InputManager = ApplicationManager.Instance.InputManager;

        public delegate void ActionHandler(object sender, EventArgs args);
    }

    
}
