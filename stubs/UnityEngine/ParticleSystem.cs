// Stand-in for Unity's engine: ParticleSystem, alive for its duration after Play (no particles are drawn).
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        [NonSerialized] bool playing;
        [NonSerialized] double playedAt;
        bool emissionEnabled = true;

        public float duration { get; set; } = 1f;

        // Plays whenever its object becomes active.
        public bool playOnAwake { get; set; } = true;

        public Color startColor { get; set; } = Color.white;

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool enabled
            {
                get { return system.emissionEnabled; }
                set { system.emissionEnabled = value; }
            }
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.playing = true;
                system.playedAt = Time.now;
            }
        }

        public void Stop()
        {
            foreach (ParticleSystem system in Systems(true))
                system.playing = false;
        }

        // True for duration seconds of game time after Play, false after Stop.
        public bool IsAlive(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
                if (system.Alive)
                    return true;
            return false;
        }

        /// <summary>
        /// Counts no particles: Unity's IsAlive stays true after Stop until emitted particles die,
        /// and a looping system stays alive past its duration.
        /// </summary>
        bool Alive
        {
            get { return playing && Time.now - playedAt < duration; }
        }

        ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }
    }
}
