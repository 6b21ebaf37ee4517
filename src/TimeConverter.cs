/*
 * Shifts a parsed UTC time string by the machine's current local offset and formats it as
 * dd-MM-yyyy HH:mm.
 */
using UnityEngine;
using System;

public class TimeConverter : MonoBehaviour {
	
	public static string ConvertUtcToCurrentTimeZone (string UTCTimeString)
	{
		DateTime date = Convert.ToDateTime(UTCTimeString);
		
		DateTime dtTime = date + (DateTime.Now - DateTime.UtcNow);
		
		return dtTime.ToString("dd-MM-yyyy HH:mm");
	}  
	
	
	

}
