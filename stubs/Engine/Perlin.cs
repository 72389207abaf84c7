// Stand-in for the asset class "Perlin" of the game's project (gradient noise): own code, written from the game's callers.
using System;

public class Perlin
{
	int[] perm = new int[512];

	public Perlin()
	{
		// seeded from the engine's Random, so a fixed Random.seed repeats the noise
		System.Random rng = new System.Random(UnityEngine.Random.Range(0, int.MaxValue));
		for (int i = 0; i < 256; i++) perm[i] = i;
		for (int i = 255; i > 0; i--) { int j = rng.Next(i + 1), t = perm[i]; perm[i] = perm[j]; perm[j] = t; }
		for (int i = 0; i < 256; i++) perm[256 + i] = perm[i];
	}

	static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);
	static float Lerp(float a, float b, float t) => a + (b - a) * t;

	static float Grad(int h, float x) => (h & 1) == 0 ? x : -x;
	static float Grad(int h, float x, float y)
	{
		switch (h & 7)
		{
			case 0: return x + y; case 1: return -x + y; case 2: return x - y; case 3: return -x - y;
			case 4: return x; case 5: return -x; case 6: return y; default: return -y;
		}
	}
	// dot product with one of the twelve cube edge directions (four repeated to fill sixteen)
	static float Grad(int h, float x, float y, float z)
	{
		switch (h & 15)
		{
			case 0: case 12: return x + y; case 1: case 14: return -x + y; case 2: return x - y; case 3: return -x - y;
			case 4: return x + z; case 5: return -x + z; case 6: return x - z; case 7: return -x - z;
			case 8: return y + z; case 9: case 13: return -y + z; case 10: return y - z; default: return -y - z;
		}
	}

	public float Noise(float x)
	{
		float fx = MathF.Floor(x);
		int X = (int)fx & 255;
		x -= fx;
		return 2 * Lerp(Grad(perm[X], x), Grad(perm[X + 1], x - 1), Fade(x));
	}

	public float Noise(float x, float y)
	{
		float fx = MathF.Floor(x), fy = MathF.Floor(y);
		int X = (int)fx & 255, Y = (int)fy & 255;
		x -= fx; y -= fy;
		float u = Fade(x), v = Fade(y);
		int a = perm[X] + Y, b = perm[X + 1] + Y;
		return Lerp(Lerp(Grad(perm[a], x, y), Grad(perm[b], x - 1, y), u),
			Lerp(Grad(perm[a + 1], x, y - 1), Grad(perm[b + 1], x - 1, y - 1), u), v);
	}

	public float Noise(float x, float y, float z)
	{
		float fx = MathF.Floor(x), fy = MathF.Floor(y), fz = MathF.Floor(z);
		int X = (int)fx & 255, Y = (int)fy & 255, Z = (int)fz & 255;
		x -= fx; y -= fy; z -= fz;
		float u = Fade(x), v = Fade(y), w = Fade(z);
		int a = perm[X] + Y, aa = perm[a] + Z, ab = perm[a + 1] + Z;
		int b = perm[X + 1] + Y, ba = perm[b] + Z, bb = perm[b + 1] + Z;
		return Lerp(
			Lerp(Lerp(Grad(perm[aa], x, y, z), Grad(perm[ba], x - 1, y, z), u),
				Lerp(Grad(perm[ab], x, y - 1, z), Grad(perm[bb], x - 1, y - 1, z), u), v),
			Lerp(Lerp(Grad(perm[aa + 1], x, y, z - 1), Grad(perm[ba + 1], x - 1, y, z - 1), u),
				Lerp(Grad(perm[ab + 1], x, y - 1, z - 1), Grad(perm[bb + 1], x - 1, y - 1, z - 1), u), v), w);
	}
}
