// Stand-in for the FractalNoise helper that SmoothRandom uses: gradient (Perlin) noise summed over
// the octaves as a hybrid multifractal.
using System;

public class FractalNoise
{
	readonly float lacunarity;
	readonly float octaves;
	// The weight of each octave: frequency to the power -H.
	readonly float[] exponents;
	// The gradient lattice's permutation, repeated once so lookups need no wrap.
	readonly int[] permutation = new int[512];

	public FractalNoise(float H, float lacunarity, float octaves)
	{
		this.lacunarity = lacunarity;
		this.octaves = octaves;
		exponents = new float[(int)octaves + 1];
		float frequency = 1f;
		for (int i = 0; i < exponents.Length; i++)
		{
			exponents[i] = (float)Math.Pow(frequency, -H);
			frequency *= lacunarity;
		}
		var order = new int[256];
		for (int i = 0; i < 256; i++)
			order[i] = i;
		new Random(0).Shuffle(order);
		for (int i = 0; i < 512; i++)
			permutation[i] = order[i & 255];
	}

	/// <summary>Each octave adds its signal weighted by the octaves before it, so rough parts get rougher.</summary>
	public float HybridMultifractal(float x, float y, float offset)
	{
		float result = (Noise(x, y) + offset) * exponents[0];
		float weight = result;
		x *= lacunarity;
		y *= lacunarity;
		int i = 1;
		for (; weight > 0.001f && i < (int)octaves; i++)
		{
			if (weight > 1f)
				weight = 1f;
			float signal = (Noise(x, y) + offset) * exponents[i];
			result += weight * signal;
			weight *= signal;
			x *= lacunarity;
			y *= lacunarity;
		}
		float remainder = octaves - (int)octaves;
		if (remainder != 0f)
			result += remainder * Noise(x, y) * exponents[i];
		return result;
	}

	float Noise(float x, float y)
	{
		int xi = (int)Math.Floor(x), yi = (int)Math.Floor(y);
		float fx = x - xi, fy = y - yi;
		int X = xi & 255, Y = yi & 255;
		float u = Fade(fx), v = Fade(fy);
		int a = permutation[X] + Y, b = permutation[X + 1] + Y;
		float bottom = Lerp(Gradient(permutation[a], fx, fy), Gradient(permutation[b], fx - 1f, fy), u);
		float top = Lerp(Gradient(permutation[a + 1], fx, fy - 1f), Gradient(permutation[b + 1], fx - 1f, fy - 1f), u);
		return Lerp(bottom, top, v);
	}

	static float Fade(float t) { return t * t * t * (t * (t * 6f - 15f) + 10f); }

	static float Lerp(float a, float b, float t) { return a + (b - a) * t; }

	static float Gradient(int hash, float x, float y)
	{
		switch (hash & 3)
		{
			case 0: return x + y;
			case 1: return -x + y;
			case 2: return x - y;
			default: return -x - y;
		}
	}
}
