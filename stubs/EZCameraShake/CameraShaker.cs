// Working replacement of EZCameraShake's CameraShaker and CameraShakeInstance: shakes kept on the
// camera and added each frame to its local position and rotation.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;
        readonly List<CameraShakeInstance> shakes = new List<CameraShakeInstance>();
        Vector3 lastPosition = Vector3.zero;
        Quaternion lastRotation = Quaternion.identity;

        void Awake()
        {
            Instance = this;
        }

        public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
        {
            CameraShakeInstance shake = new CameraShakeInstance(magnitude, roughness, fadeInTime);
            shakes.Add(shake);
            return shake;
        }

        /// <summary>The rest values are what the camera has, less the shake added last frame.</summary>
        void LateUpdate()
        {
            Vector3 position = Vector3.zero, angles = Vector3.zero;
            foreach (CameraShakeInstance shake in shakes.ToArray())
            {
                Vector3 offset = shake.Update();
                position += Scale(offset, shake.PositionInfluence);
                angles += Scale(offset, shake.RotationInfluence);
                if (shake.CurrentState == CameraShakeState.Inactive) shakes.Remove(shake);
            }
            Quaternion rotation = Quaternion.Euler(angles.x, angles.y, angles.z);
            transform.localPosition = transform.localPosition - lastPosition + position;
            transform.localRotation = transform.localRotation * Quaternion.Inverse(lastRotation) * rotation;
            lastPosition = position;
            lastRotation = rotation;
        }

        static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    public class CameraShakeInstance
    {
        public float Magnitude, Roughness;
        public Vector3 PositionInfluence = Vector3.zero, RotationInfluence = new Vector3(1, 1, 1);
        public CameraShakeState CurrentState { get; private set; }
        readonly float fadeInTime;
        readonly Vector3 seed = new Vector3(UnityEngine.Random.Range(0f, 100f), UnityEngine.Random.Range(0f, 100f), UnityEngine.Random.Range(0f, 100f));
        float fade, fadeOutTime, tick;

        public CameraShakeInstance(float magnitude, float roughness, float fadeInTime)
        {
            Magnitude = magnitude;
            Roughness = roughness;
            this.fadeInTime = fadeInTime;
            fade = fadeInTime > 0 ? 0 : 1;
            CurrentState = fadeInTime > 0 ? CameraShakeState.FadingIn : CameraShakeState.Sustained;
        }

        public void StartFadeOut(float fadeOutTime)
        {
            this.fadeOutTime = fadeOutTime;
            CurrentState = fadeOutTime > 0 ? CameraShakeState.FadingOut : CameraShakeState.Inactive;
        }

        /// <summary>Random noise times Magnitude times the fade; Roughness is how fast it changes.</summary>
        internal Vector3 Update()
        {
            if (CurrentState == CameraShakeState.FadingIn && (fade += Time.deltaTime / fadeInTime) >= 1)
                CurrentState = CameraShakeState.Sustained;
            if (CurrentState == CameraShakeState.FadingOut && (fade -= Time.deltaTime / fadeOutTime) <= 0)
                CurrentState = CameraShakeState.Inactive;
            fade = Math.Clamp(CurrentState == CameraShakeState.Inactive ? 0 : fade, 0, 1);
            tick += Time.deltaTime * Roughness;
            return new Vector3(Noise(seed.x + tick), Noise(seed.y + tick), Noise(seed.z + tick)) * Magnitude * fade;
        }

        static float Noise(float t) => (float)(Math.Sin(t * 2.3) * Math.Cos(t * 1.7 + 0.5));
    }
}
