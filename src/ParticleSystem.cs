/*
 * Keeps a fixed pool of specks, each with a position, a velocity in pixels a second, a lifespan
 * and an age, and reuses their slots instead of allocating new ones. The constructor fills every
 * slot, Update ages and moves them, and Draw paints each as a 2x2 white square that fades with
 * age. Renew places new specks inside whatever viewport the device has at that moment.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Faint specks drifting up the screen behind the models. Each lives a few seconds, fading out,
/// and is then renewed at a random place.
/// </summary>
public sealed class ParticleSystem
{
    struct Particle
    {
        public Vector2 Position;
        public Vector2 Velocity;
        public float Life;
        public float Age;
    }

    Game game;
    Particle[] particles;
    Random random = new Random();
    SpriteBatch spriteBatch;
    Texture2D texture;

    public ParticleSystem(Game game, int capacity)
    {
        this.game = game;
        particles = new Particle[capacity];
        spriteBatch = new SpriteBatch(game.GraphicsDevice);
        texture = new Texture2D(game.GraphicsDevice, 1, 1);
        texture.SetData(new Color[] { Color.White });
        for (int i = 0; i < particles.Length; i++)
        {
            Renew(ref particles[i]);
            // A random starting age, below the speck's life, spreads out the first renewals so the
            // specks do not all vanish at once.
            particles[i].Age = (float)random.NextDouble() * particles[i].Life;
        }
    }

    void Renew(ref Particle particle)
    {
        Viewport viewport = game.GraphicsDevice.Viewport;
        particle.Position = new Vector2(random.Next(viewport.Width), random.Next(viewport.Height));
        // X speed runs from -10 to 10 and Y speed from -39 to -10, so every speck drifts upward.
        particle.Velocity = new Vector2(random.Next(-10, 11), -random.Next(10, 40));
        // Life is between 2 and 6 seconds.
        particle.Life = 2 + (float)random.NextDouble() * 4;
        particle.Age = 0;
    }

    /// <summary>
    /// Moves the particles by their velocity in pixels a second and renews those whose life is
    /// over.
    /// </summary>
    public void Update(GameTime gameTime)
    {
        float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Age += seconds;
            // An expired speck is renewed in place and does not move on that frame.
            if (particles[i].Age >= particles[i].Life)
            {
                Renew(ref particles[i]);
            }
            else
            {
                particles[i].Position += particles[i].Velocity * seconds;
            }
        }
    }

    public void Draw(GameTime gameTime)
    {
        spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
        foreach (Particle particle in particles)
        {
            // Alpha drops linearly from 160: a speck at age 1.5 of a 3-second life gets 160 × 0.5
            // = 80.
            byte alpha = (byte)(160 * (1 - particle.Age / particle.Life));
            spriteBatch.Draw(texture, new Rectangle((int)particle.Position.X, (int)particle.Position.Y, 2, 2), new Color(255, 255, 255, alpha));
        }
        spriteBatch.End();
    }
}
