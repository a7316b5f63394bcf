/*
 * Weather of type None whose Active and Reset do nothing, standing for clear sky.
 */
using UnityEngine;

public class NoneWeather : BaseWeather
{
    public override EWeatherType WeatherType
    {
        get
        {
            return EWeatherType.None;
        }
    }

    public override void Active()
    {
        
    }

    public override void Reset()
    {
        
    }
}
