/*
 * Binds each game action to a list of console keys and reports whether any bound key was pushed,
 * asking the InputManager taken from GameManager at construction. SetDefaultKeys must run first,
 * since it is the only caller of the private Initialize. Initialize builds one ActionMap per
 * Actions name, plus the direction-to-vector table that Creature reads. Actions values are cast to
 * array indexes, so they must run from 0 to one less than the number of names.
 */
using System.Linq;
using ReallyReallyReallySimpleRoguelike.Helpers;
using System.Collections.Generic;
using System;
using System.Drawing;

namespace ReallyReallyReallySimpleRoguelike.Managers
{
    public class ActionManager
    {
        InputManager InputManager = GameManager.Instance.InputManager;
        public Dictionary<string, Point> DirectionVectors;
        
        /// <summary>
        /// Array of actions with numbers keys that correspond to actionmaps
        /// Use Helpers.Actions.xxx to refer to actionmaps
        /// </summary>
        public ActionMap[] ActionMap;

        private void Initialize(int numberOfActions)
        {
            // Replaces any existing maps, so calling SetDefaultKeys again drops every earlier
            // binding before the defaults are added back.
            ActionMap = new ActionMap[numberOfActions];
            for (int i = 0; i < numberOfActions; i++)
            {
                ActionMap[i] = new ActionMap();
            }
            SetupDirectionVectors();
        }

        /// <summary>
        /// Appends without checking for duplicates, so a key bound twice appears twice in the list.
        /// </summary>
        public void SetButtons(Actions Action, ConsoleKey Key)
        {
            this.ActionMap[(int)Action].ConsoleKeys.Add(Key);
        }

        public void SetButtons(Actions Action, List<ConsoleKey> Keys)
        {
            this.ActionMap[(int)Action].ConsoleKeys.AddRange(Keys);
        }

        // Checks an action map to see what buttons correspond to the action,
        // Then checks to see if those buttons are pushed
        // Returns true if at least one of them is pushed,
        // else returns false
        public bool IsActionPushed(Actions Action)
        {
            // Returns on the first bound key the InputManager reports; an action with no keys
            // yields false.
            for (int i = 0; i < ActionMap[(int)Action].ConsoleKeys.Count(); i++)
            {
                if (InputManager.KeyPush(ActionMap[(int)Action].ConsoleKeys[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps each direction name to its unit vector
        /// </summary>
        private void SetupDirectionVectors()
        {
            DirectionVectors = new Dictionary<string, Point>();
            // Screen coordinates: y grows downward, so north is (0,-1) and south (0,1). Keys are
            // the Direction names as strings, matching how Creature looks them up.
            DirectionVectors.Add(Direction.N.ToString(), new Point(0, -1));
            DirectionVectors.Add(Direction.NE.ToString(), new Point(1, -1) );
            DirectionVectors.Add(Direction.E.ToString(), new Point(1, 0) );
            DirectionVectors.Add(Direction.SE.ToString(), new Point(1, 1) );
            DirectionVectors.Add(Direction.S.ToString(), new Point(0, 1) );
            DirectionVectors.Add(Direction.SW.ToString(), new Point(-1, 1)) ;
            DirectionVectors.Add(Direction.W.ToString(), new Point(-1, 0)); 
            DirectionVectors.Add(Direction.NW.ToString(), new Point(-1, -1) );
        }

        public void SetDefaultKeys()
        {
            this.Initialize(Enum.GetNames(typeof(Actions)).Length);
            SetButtons(Actions.North, ConsoleKey.UpArrow);
            SetButtons(Actions.South, ConsoleKey.DownArrow);
            SetButtons(Actions.East, ConsoleKey.RightArrow);
            SetButtons(Actions.West, ConsoleKey.LeftArrow);
            // An action can hold several keys; here both the arrows and the numeric keypad move
            // the player.
            SetButtons(Actions.North, ConsoleKey.NumPad8);
            SetButtons(Actions.South, ConsoleKey.NumPad5);
            SetButtons(Actions.East, ConsoleKey.NumPad6);
            SetButtons(Actions.West, ConsoleKey.NumPad4);
            SetButtons(Actions.JumpNorth, ConsoleKey.W);
            SetButtons(Actions.JumpSouth, ConsoleKey.S);
            SetButtons(Actions.JumpEast, ConsoleKey.D);
            SetButtons(Actions.JumpWest, ConsoleKey.A);
            SetButtons(Actions.ShootNorth, ConsoleKey.U);
            SetButtons(Actions.ShootSouth, ConsoleKey.J);
            SetButtons(Actions.ShootEast, ConsoleKey.K);
            SetButtons(Actions.ShootWest, ConsoleKey.H);
            SetButtons(Actions.Wait, ConsoleKey.OemPeriod);
            SetButtons(Actions.Quit, ConsoleKey.Q);
            // Quit has two keys, and IsActionPushed fires for either.
            SetButtons(Actions.Quit, ConsoleKey.Escape);
            SetButtons(Actions.Help, ConsoleKey.F1);
            SetButtons(Actions.FollowToggle, ConsoleKey.F2);
            SetButtons(Actions.SoundToggle, ConsoleKey.F3);
            SetButtons(Actions.ChangeAnimationSpeed, ConsoleKey.F4);
        }
    }
}
