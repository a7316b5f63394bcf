/*
 * Rain weather: Active shows the Rain particle object and, if a Darkness child with an Animator
 * exists, loops lightning flashes with thunder at random intervals, until Reset stops every
 * coroutine and hides both.
 */
using UnityEngine;
using System.Collections;

public class RainyDay : BaseWeather 
{
    public override EWeatherType WeatherType { get { return EWeatherType.RainyDay; } }

	private ParticleSystem RainyDay_;
    private Animator LightingEffectAnim_;

    private void Awake()
	{
        // A missing Rain child makes this line throw, while Darkness may be absent.
        this.RainyDay_ = transform.Find("Rain").GetComponent<ParticleSystem>();
        Transform darknessObj = transform.Find("Darkness");
        if(darknessObj != null)
        {
            this.LightingEffectAnim_ = darknessObj.GetComponent<Animator>();
        }
	}

	public override void Active()
    {
		this.RainyDay_.gameObject.SetActive(true);
        if (this.LightingEffectAnim_ != null)
        {
            this.StartCoroutine("LighttingController");
        }
    }

    IEnumerator LighttingController()
    {
        while(true)
        {
            // Random.Range with int arguments excludes the upper bound, so each wait lasts 10 to
            // 29 whole seconds.
            yield return new WaitForSeconds(Random.Range(10, 30));
            this.LightingEffectAnim_.gameObject.SetActive(true);
            AudioManager.Instance.PlayThunder();
            yield return new WaitForSeconds(1.45f);
            this.LightingEffectAnim_.gameObject.SetActive(false);
        }
    }

	public override void Reset()
	{
        // Coroutines stop first so the lightning loop cannot show Darkness again after it is
        // hidden.
        this.StopAllCoroutines();
		this.RainyDay_.gameObject.SetActive(false);
        if(this.LightingEffectAnim_ != null)
        {
            this.LightingEffectAnim_.gameObject.SetActive(false);
        }
	}
}
