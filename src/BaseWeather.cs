/*
 * Base for weather effects: each reports its type, and Pause does nothing unless overridden.
 */
using UnityEngine;

public abstract class BaseWeather : BaseMonoBehaviour 
{
    public abstract EWeatherType WeatherType { get; }

	public virtual void Pause()
	{

	}
}
