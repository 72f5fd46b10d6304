
public class DateTimeHelpers {

	/// <summary>
	/// Hours, minutes and seconds, two digits each; hours go past a day. For example, 3725 gives "01:02:05".
	/// </summary>
	public static string getFormattedTimeFromSecond(int seconds)
	{
		return string.Format ("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}
}
