/*
 * Static input checks: one accepts digits only, the other names of two or more letters or spaces
 * that start with a letter.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
public class RegexHelpers : MonoBehaviour
{
	public RegexHelpers ()
	{
		
	}
	
	
	public static bool validateNumber (String input)
	{
		Regex regx = new Regex ("^[0-9]+$");
		return regx.IsMatch (input);
	}
	
	public static bool validateName (String input)
	{
		Regex regx = new Regex ("^[a-zA-Z][a-zA-Z\\s]+$");
		return regx.IsMatch (input);
	}
}
