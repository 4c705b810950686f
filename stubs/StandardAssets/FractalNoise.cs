// Stand-in for the engine add-on FractalNoise (procedural noise helper, Assembly-CSharp-firstpass).
// Fractal noise built from octaves of a 2D gradient (Perlin-style) noise: HybridMultifractal is the
// hybrid multifractal sum, in which each octave is weighted by the octaves below it, so rough
// areas get rougher and smooth areas stay smooth. The result is the same for the same arguments
// (the gradient table is built from a fixed seed). Used by SmoothRandom.
using System;

public class FractalNoise
{
    readonly float lacunarity;
    readonly float octaves;
    // exponents[i] = lacunarity^(-i*h): the weight of octave i.
    readonly float[] exponents;
    readonly GradientNoise noise = new GradientNoise(0x5EED);

    // h: fractal increment (higher = smoother), lacunarity: frequency step between octaves,
    // octaves: number of octaves (its fraction adds part of one more octave).
    public FractalNoise(float h, float lacunarity, float octaves)
    {
        this.lacunarity = lacunarity;
        this.octaves = octaves;
        int count = Math.Max(0, (int)octaves) + 1;
        exponents = new float[count];
        float frequency = 1f;
        for (int i = 0; i < count; i++)
        {
            exponents[i] = (float)Math.Pow(frequency, -h);
            frequency *= lacunarity;
        }
    }

    public float HybridMultifractal(float x, float y, float offset)
    {
        float result = (noise.Sample(x, y) + offset) * exponents[0];
        float weight = result;
        x *= lacunarity;
        y *= lacunarity;

        int whole = (int)octaves;
        int i = 1;
        for (; weight > 0.001f && i < whole; i++)
        {
            if (weight > 1f)
                weight = 1f;
            float signal = (noise.Sample(x, y) + offset) * exponents[i];
            result += weight * signal;
            weight *= signal;
            x *= lacunarity;
            y *= lacunarity;
        }

        float remainder = octaves - whole;
        if (remainder > 0f && i < exponents.Length)
            result += remainder * noise.Sample(x, y) * exponents[i];
        return result;
    }

    // 2D gradient noise: a pseudo-random unit gradient at each integer lattice point, blended with
    // a quintic fade. Zero at lattice points, about -1..1 elsewhere.
    sealed class GradientNoise
    {
        readonly int[] perm = new int[512];
        readonly float[] gradX = new float[256];
        readonly float[] gradY = new float[256];

        public GradientNoise(uint seed)
        {
            uint state = seed;
            int[] p = new int[256];
            for (int i = 0; i < 256; i++)
            {
                p[i] = i;
                double angle = 2.0 * Math.PI * (Next(ref state) / 4294967296.0);
                gradX[i] = (float)Math.Cos(angle);
                gradY[i] = (float)Math.Sin(angle);
            }
            for (int i = 255; i > 0; i--)
            {
                int j = (int)(Next(ref state) % (uint)(i + 1));
                int t = p[i]; p[i] = p[j]; p[j] = t;
            }
            for (int i = 0; i < 512; i++)
                perm[i] = p[i & 255];
        }

        // xorshift32
        static uint Next(ref uint state)
        {
            state ^= state << 13;
            state ^= state >> 17;
            state ^= state << 5;
            return state;
        }

        static float Fade(float t)
        {
            return t * t * t * (t * (t * 6f - 15f) + 10f);
        }

        static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        float Dot(int cell, float dx, float dy)
        {
            return gradX[cell] * dx + gradY[cell] * dy;
        }

        public float Sample(float x, float y)
        {
            float fx = (float)Math.Floor(x);
            float fy = (float)Math.Floor(y);
            int ix = (int)((long)fx & 255);
            int iy = (int)((long)fy & 255);
            float dx = x - fx;
            float dy = y - fy;

            int a = perm[ix] + iy;
            int b = perm[ix + 1] + iy;
            float n00 = Dot(perm[a], dx, dy);
            float n10 = Dot(perm[b], dx - 1f, dy);
            float n01 = Dot(perm[a + 1], dx, dy - 1f);
            float n11 = Dot(perm[b + 1], dx - 1f, dy - 1f);

            float u = Fade(dx);
            float v = Fade(dy);
            // Unit gradients give at most sqrt(0.5) in 2D; scale to about -1..1.
            return Lerp(Lerp(n00, n10, u), Lerp(n01, n11, u), v) * 1.41421356f;
        }
    }
}
