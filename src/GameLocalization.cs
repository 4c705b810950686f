/*
 * Plain data holders pairing a language with a list of key/value text entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameLocalization
{
	public string key;
	public string value;
}

public class SerializeLanguage
{	
	public Language language;
	public List<GameLocalization> entries = new List<GameLocalization>();
}
