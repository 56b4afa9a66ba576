/*
 * A plain stand-in for the Unity engine's values and services (Unity can't run here): vectors,
 * rotations, the orthographic matrix, time, random numbers, settings, scene loading, the log, the
 * screen and touch input.
 */
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        // Moves current toward target by at most maxDistanceDelta.
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 way = target - current;
            float distance = (float)Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
            if (distance <= maxDistanceDelta || distance == 0f) return target;
            return current + way * (maxDistanceDelta / distance);
        }

        public override string ToString()
        {
            return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity { get { return new Quaternion { w = 1f }; } }

        // Rotates the vector: v + 2w(q x v) + 2q x (q x v).
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float tx = 2f * (q.y * v.z - q.z * v.y), ty = 2f * (q.z * v.x - q.x * v.z), tz = 2f * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty,
                v.y + q.w * ty + q.z * tx - q.x * tz,
                v.z + q.w * tz + q.x * ty - q.y * tx);
        }
    }

    public struct Matrix4x4
    {
        float[] cells;

        /// <summary>
        /// Reading a cell of a default Matrix4x4 throws in this stub, because its cells array stays
        /// null until Ortho builds one; in Unity a default matrix is all zeros and every cell reads
        /// 0.
        /// </summary>
        public float this[int row, int column] { get { return cells[row * 4 + column]; } }

        // The orthographic projection onto the clip cube from -1 to 1.
        public static Matrix4x4 Ortho(float left, float right, float bottom, float top, float zNear, float zFar)
        {
            var m = new Matrix4x4 { cells = new float[16] };
            m.cells[0] = 2f / (right - left);
            m.cells[3] = -(right + left) / (right - left);
            m.cells[5] = 2f / (top - bottom);
            m.cells[7] = -(top + bottom) / (top - bottom);
            m.cells[10] = -2f / (zFar - zNear);
            m.cells[11] = -(zFar + zNear) / (zFar - zNear);
            m.cells[15] = 1f;
            return m;
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Abs(float f) { return Math.Abs(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Random
    {
        static System.Random source = new System.Random();

        // The maximum is excluded.
        public static int Range(int min, int max) { return source.Next(min, max); }
    }

    public static class Time
    {
        public static float time { get { return Engine.time; } }
        public static float deltaTime { get { return Engine.deltaTime; } }
        public static float unscaledDeltaTime { get { return Engine.step; } }
        public static float timeSinceLevelLoad { get { return Engine.sinceLoad; } }
        public static float realtimeSinceStartup { get { return Engine.realtime; } }
        public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
    }

    // Settings held for the whole run; a missing key reads 0.
    public static class PlayerPrefs
    {
        public static int GetInt(string key) { return Engine.Prefs.TryGetValue(key, out object value) && value is int i ? i : 0; }
        public static float GetFloat(string key) { return Engine.Prefs.TryGetValue(key, out object value) && value is float f ? f : 0f; }
        public static void SetInt(string key, int value) { Engine.Prefs[key] = value; }
        public static void SetFloat(string key, float value) { Engine.Prefs[key] = value; }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Engine.level; } }

        // The scene loads at the end of the frame.
        public static void LoadLevel(string name)
        {
            if (Engine.Scenes.ContainsKey(name)) Engine.nextLevel = name;
            else Debug.Log("error: no scene named " + name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return Engine.loading = new AsyncOperation();
        }

        public static void Quit()
        {
            // Quit only sets a flag and prints a line, so the run goes on; in a built Unity player
            // the application closes.
            Engine.HasQuit = true;
            Engine.Say("quit");
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // A fixed landscape screen.
    public static class Screen
    {
        /// <summary>
        /// Always 1080 in this stub, whereas Unity reports the real screen's height in pixels.
        /// </summary>
        public static int height { get { return 1080; } }
    }

    public static class Input
    {
        public static Touch[] touches { get { return Engine.Touches; } }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum TouchPhase { Began, Moved, Ended }
}
