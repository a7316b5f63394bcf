using UnityEngine;

public class SunnyDay : BaseWeather 
{
	public override EWeatherType WeatherType { get { return EWeatherType.SunnyDay; } }

	private ParticleSystem SunnyDay_;
	
	private void Awake()
	{
		this.SunnyDay_ = transform.Find("Sun").GetComponent<ParticleSystem>();		
	}
	
	public override void Active()
	{
		// The object is shown first, so Play is not asked of a hidden one. Play runs only when not
		// already playing, so activating again does not restart the effect. It also resumes it
		// after Pause.
		this.SunnyDay_.gameObject.SetActive(true);
		if(!this.SunnyDay_.isPlaying)
		{	
			this.SunnyDay_.Play();
		}
	}
	
	public override void Pause()
	{
		this.SunnyDay_.Pause();
	}
	
	public override void Reset()
	{
		// Only the object is hidden. The particle playback state is kept.
		this.SunnyDay_.gameObject.SetActive(false);
	}
}
