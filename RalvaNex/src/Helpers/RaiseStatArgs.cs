/*
 * Carries a stat name and an integer amount as event arguments for handlers.
 */
using System;


namespace RalvaNex.Helpers
{
  public class RaiseStatArgs : EventArgs
  {
    public string Stat;
    public int Value;
    public RaiseStatArgs(string stat, int value) : base()
    {
      Stat = stat;
      Value = value;
    }
  }
}
