namespace RalvaNex.Enums
{
	#region Namespaces


	#endregion

	/// <summary>
	/// Defines the direction for stepping up/down a level.
	/// </summary>
	public enum StepDirection
	{
		/// <summary>
		/// Define a new direction.
		/// </summary>
		Up,

		/// <summary>
		/// Define a new direction.
		/// </summary>
		Down,

		/// <summary>
		/// Define a new direction.
		/// </summary>
		Unknown
	}
}
