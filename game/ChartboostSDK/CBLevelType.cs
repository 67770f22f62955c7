namespace ChartboostSDK
{
	/// <summary>
	/// Assigns a level number type to the user when tracking #LevelComplete
	/// The different level types are: <c>HIGHEST_LEVEL_REACHED</c>, <c>CURRENT_AREA</c>,
	/// <c>CHARACTER_LEVEL</c>, <c>OTHER_SEQUENTIAL</c> and <c>OTHER_NONSEQUENTIAL</c>
	/// </summary>
	public enum CBLevelType
	{

		/// <summary>
		///	<para>The numeric highest level the user has reached;</para>
		///	<para>level number must be monotonically increasing for the user for this to be tracked correctly.</para>
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,

		/// <summary>
		/// The numeric value of the area (such as dungeon or world) the user is currently in.
		/// </summary>
		CURRENT_AREA = 2,

		/// <summary>
		/// The numeric value of the user's character level.
		/// </summary>
		CHARACTER_LEVEL = 3,

		/// <summary>
		/// The sequential level number of the general thing the user is progressing through
		/// (level 30 might unlock after the user completes level 29, but doesn't have to have a relationship to prior levels);
		/// this is stored but not currently used in our tools.
		/// </summary>
		OTHER_SEQUENTIAL = 4,

		/// <summary>
		/// Other generic thing the user is progressing through non-sequentially and is not part of character, area, or sequential level numbers
		/// (could be quest numbers, achievement numbers, etc.) - stored but not currently used in our tools.
		/// </summary>
		OTHER_NONSEQUENTIAL = 5
	}
}
