using UnityEngine;

public class WindDay : BaseWeather 
{
	public override EWeatherType WeatherType { get { return EWeatherType.WindDay; } }

	private ParticleSystem WindDay_;
	
	private void Awake()
	{
		this.WindDay_ = transform.Find("Wind").GetComponent<ParticleSystem>();		
	}
	
	public override void Active()
	{
		// The object is shown first, so Play is not asked of a hidden one. Play runs only when not
		// already playing, so activating again does not restart the effect. It also resumes it
		// after Pause.
		this.WindDay_.gameObject.SetActive(true);
		if(!this.WindDay_.isPlaying)
		{	
			this.WindDay_.Play();
		}
	}
	
	public override void Pause()
	{
		this.WindDay_.Pause();
	}
	
	public override void Reset()
	{
		// Only the object is hidden. The particle playback state is kept.
		this.WindDay_.gameObject.SetActive(false);
	}
}
