/*
 * Returns Unix-epoch milliseconds as a DateTime extension.
 */
using System;

public static class DateTimeExtensions
{
	public static long currentTimeMillis(this DateTime d)
	{
		// Reads the current UTC clock, so the value of d is not used.
		return (long)(DateTime.UtcNow - Jan1st1970).TotalMilliseconds;
	}

	static DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
}  
