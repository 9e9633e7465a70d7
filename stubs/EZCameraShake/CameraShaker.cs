// Stand-in for the EZ Camera Shake package, written from the scripts' calls: a CameraShaker on
// the camera adds up its shake instances each frame and offsets the camera's local position.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public enum CameraShakeState { FadingIn, FadingOut, Sustained, Inactive }

    public class CameraShakeInstance
    {
        public float Magnitude;
        public float Roughness;
        public Vector3 PositionInfluence = new Vector3(0.15f, 0.15f, 0.15f);
        public bool DeleteOnInactive = true;

        private float fade;            // 0..1, scales the magnitude
        private float fadeInTime, fadeOutTime;
        private bool fadingIn, fadingOut, sustain;
        private float tick;            // noise time, advanced by roughness

        /// <summary>A sustained shake at full strength until StartFadeOut.</summary>
        public CameraShakeInstance(float magnitude, float roughness)
        {
            Magnitude = magnitude;
            Roughness = roughness;
            fade = 1f;
            sustain = true;
        }

        /// <summary>A one-off shake: fades in, then straight out.</summary>
        public CameraShakeInstance(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            Magnitude = magnitude;
            Roughness = roughness;
            this.fadeInTime = fadeInTime;
            this.fadeOutTime = fadeOutTime;
            fadingIn = fadeInTime > 0f;
            fade = fadingIn ? 0f : 1f;
        }

        public bool IsShaking => fade > 0f || fadingIn;

        public CameraShakeState CurrentState =>
            fadingIn ? CameraShakeState.FadingIn
            : fadingOut ? CameraShakeState.FadingOut
            : IsShaking ? CameraShakeState.Sustained
            : CameraShakeState.Inactive;

        /// <summary>Fades in from nothing and holds until StartFadeOut.</summary>
        internal void StartFadeIn(float fadeInTime)
        {
            this.fadeInTime = fadeInTime;
            sustain = true;
            fadingOut = false;
            fadingIn = fadeInTime > 0f;
            fade = fadingIn ? 0f : 1f;
        }

        public void StartFadeOut(float fadeOutTime)
        {
            this.fadeOutTime = fadeOutTime;
            sustain = false;
            fadingIn = false;
            fadingOut = fadeOutTime > 0f && fade > 0f;
            if (fadeOutTime <= 0f)
                fade = 0f;
        }

        /// <summary>Advances the fade by dt seconds and returns this frame's offset.</summary>
        public Vector3 UpdateShake(float dt)
        {
            if (fadingIn)
            {
                fade = Math.Min(1f, fade + dt / fadeInTime);
                if (fade >= 1f)
                {
                    fadingIn = false;
                    if (!sustain)
                        StartFadeOut(fadeOutTime);
                }
            }
            else if (fadingOut)
            {
                fade = Math.Max(0f, fade - dt / fadeOutTime);
                if (fade <= 0f)
                    fadingOut = false;
            }
            else if (!sustain && fade > 0f)
            {
                StartFadeOut(fadeOutTime);
            }

            tick += dt * Roughness;
            float a = Magnitude * fade;
            return new Vector3(
                MathF.Sin(tick * 7.1f) * a * PositionInfluence.x,
                MathF.Sin(tick * 5.3f + 1f) * a * PositionInfluence.y,
                MathF.Sin(tick * 3.7f + 2f) * a * PositionInfluence.z);
        }
    }

    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        public Vector3 DefaultPosInfluence = new Vector3(0.15f, 0.15f, 0.15f);

        private readonly List<CameraShakeInstance> shakes = new List<CameraShakeInstance>();
        private Vector3 applied = new Vector3(0f, 0f, 0f);  // offset currently on localPosition

        /// <summary>The shakes running now.</summary>
        public List<CameraShakeInstance> ShakeInstances => new List<CameraShakeInstance>(shakes);

        void Awake()
        {
            Instance = this;
        }

        public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime) =>
            ShakeOnce(magnitude, roughness, fadeInTime, fadeOutTime, DefaultPosInfluence, Vector3.zero);

        public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime,
            Vector3 posInfluence, Vector3 rotInfluence)
        {
            // The stand-in's Transform has no rotation, so rotInfluence shakes nothing.
            var shake = new CameraShakeInstance(magnitude, roughness, fadeInTime, fadeOutTime) { PositionInfluence = posInfluence };
            shakes.Add(shake);
            return shake;
        }

        /// <summary>A shake that fades in and holds until its StartFadeOut.</summary>
        public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
        {
            var shake = new CameraShakeInstance(magnitude, roughness) { PositionInfluence = DefaultPosInfluence };
            shake.StartFadeIn(fadeInTime);
            shakes.Add(shake);
            return shake;
        }

        void Update()
        {
            float x = 0f, y = 0f, z = 0f;
            for (int i = shakes.Count - 1; i >= 0; i--)
            {
                CameraShakeInstance shake = shakes[i];
                if (shake.CurrentState == CameraShakeState.Inactive && shake.DeleteOnInactive)
                {
                    shakes.RemoveAt(i);
                    continue;
                }
                Vector3 o = shake.UpdateShake(Time.deltaTime);
                x += o.x; y += o.y; z += o.z;
            }
            // Moves from the rest position (the current one minus last frame's offset), so other
            // moves of the camera are kept.
            Vector3 p = transform.localPosition;
            transform.localPosition = new Vector3(p.x - applied.x + x, p.y - applied.y + y, p.z - applied.z + z);
            applied = new Vector3(x, y, z);
        }
    }
}
