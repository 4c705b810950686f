/*
 * Produces smoothly changing random values from time scaled by speed, drawn from one lazily
 * created FractalNoise instance. Each axis of the vector uses its own second argument, so the
 * three components vary independently.
 */
using UnityEngine;

/*
	Use this class to generate smooth random values.
	i.e.:
		SmoothRandom.GetVector3(0.1f);
		SmoothRandom.Get(0.1f);
*/

public class SmoothRandom
{
	private static FractalNoise s_Noise = null;
	
	static public Vector3 GetVector3( float speed )
	{
		var t = Time.time * 0.01f * speed;
		Vector3 p = new Vector3(
			Get().HybridMultifractal( t, 15.73f, 0.58f ),
			Get().HybridMultifractal( t, 63.94f, 0.58f ),
			Get().HybridMultifractal( t, 0.2f, 0.58f )
		);
		return p;
	}
	
	static public float Get( float speed )
	{
		var t = Time.time * 0.01f * speed;
		// Time is scaled by a further 0.01 here, so this value changes a hundred times slower than
		// GetVector3 at the same speed.
		return Get().HybridMultifractal( t*0.01f, 15.7f, 0.65f );
	}

	static FractalNoise Get()
	{
		if( null == s_Noise )
			s_Noise = new FractalNoise( 1.27f, 2.04f, 8.36f );
		return s_Noise;
	}
}
