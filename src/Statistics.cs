/*
 * Sends analytics events through FlurryAndroid.logEvent, each static method wrapping one value in
 * a single-entry string dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class Statistics
{	
	public static void CharacterUsed(string name)
	{
		Dictionary<string, string> characterDict = new Dictionary<string, string>();
        characterDict.Add("character name", name);
        FlurryAndroid.logEvent("used character name", characterDict);
	}
	
	public static void SkillLevel(string skillName, int level)
	{
		Dictionary<string, string> skillDict = new Dictionary<string, string>();
		// The skill name itself is the parameter key, with the level as its string value.
		skillDict.Add(skillName, string.Empty + level);
        FlurryAndroid.logEvent("skill levels", skillDict);
	}
	
	public static void propsBuy(string propsName)
	{
        // Logs an event named after the item, with no parameter dictionary.
        FlurryAndroid.logEvent(propsName, false);
	}
	
	public static void DeadSpeed(float speed)
	{
		Dictionary<string, string> speedDict = new Dictionary<string, string>();
		speedDict.Add("dead speed", string.Empty + speed);
		FlurryAndroid.logEvent("dead speed", speedDict);
	}
}
