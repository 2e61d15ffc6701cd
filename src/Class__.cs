using UnityEngine;

/// <summary>
/// Subclass of EggEpidem that adds only an empty constructor.
/// </summary>
public class ClassСс : EggEpidem
{
	public ClassСс ()
	{
	}
}
