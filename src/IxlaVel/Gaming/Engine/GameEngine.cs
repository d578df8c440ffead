using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Xml.Serialization;
using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    public static class GameEngine
    {
        /// <summary>
        /// The menu layer that receives input. Buttons and the board compare their own layer with it.
        /// </summary>
        public static Menus CurrentLayer = Menus.Splash;

        /// <summary>
        /// The file CheckSpeed downloads. Empty means no speed test: CheckSpeed reports NoInternet.
        /// </summary>
        public static string SpeedTestUrl = string.Empty;

        /// <summary>
        /// Nominal peak downlink rate of each SpeedClass in bit/s, slowest first.
        /// </summary>
        private static readonly KeyValuePair<SpeedClass, double>[] speedClassRates =
        {
            new KeyValuePair<SpeedClass, double>(SpeedClass.GSM, 14.4e3),
            new KeyValuePair<SpeedClass, double>(SpeedClass.GPRS_G, 171.2e3),
            new KeyValuePair<SpeedClass, double>(SpeedClass.EDGE_2G, 236.8e3),
            new KeyValuePair<SpeedClass, double>(SpeedClass.UTMS_3G, 384e3),
            new KeyValuePair<SpeedClass, double>(SpeedClass.HSPA, 7.2e6),
            new KeyValuePair<SpeedClass, double>(SpeedClass.HSPA_P_R6, 14.4e6),
            new KeyValuePair<SpeedClass, double>(SpeedClass.HSPA_P_R7, 28e6),
            new KeyValuePair<SpeedClass, double>(SpeedClass.HSPA_P_R8, 42.2e6),
            new KeyValuePair<SpeedClass, double>(SpeedClass.HSPA_P_R9, 84.4e6),
            new KeyValuePair<SpeedClass, double>(SpeedClass.HSPA_P_R10, 168.8e6),
            new KeyValuePair<SpeedClass, double>(SpeedClass.LTE_4G, 300e6),
            new KeyValuePair<SpeedClass, double>(SpeedClass.LTE_A_4GA, 1e9),
        };

        /// <summary>
        /// Yields frames until that many seconds of unscaled time have passed, so it also runs out
        /// while the game is paused. Wait(0) yields nothing.
        /// </summary>
        public static IEnumerator Wait(float seconds)
        {
            float elapsed = 0f;
            while (elapsed < seconds)
            {
                yield return null;
                elapsed += Time.unscaledDeltaTime;
            }
        }

        public static void PauseGame(bool isPauseAudio = true)
        {
            Time.timeScale = 0f;
            if (isPauseAudio)
                AudioListener.pause = true;
        }

        public static void UnPauseGame()
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;
        }

        /// <summary>
        /// Fisher-Yates shuffle in place, drawing from UnityEngine.Random.
        /// </summary>
        public static void Shuffle<T>(List<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                T tmp = list[i];
                list[i] = list[j];
                list[j] = tmp;
            }
        }

        /// <summary>
        /// The renderer's bounds on screen in pixels with a top-left origin (the same space as
        /// IxlaVelInput.MousePosition). bufferPercent then moves each edge inward by a percent of
        /// the rect: x the left edge, y the top, width the right, height the bottom; negative
        /// values push the edge outward.
        /// </summary>
        public static Rect GetBoundingRect(Renderer renderer, Camera camera, Rect bufferPercent)
        {
            Bounds bounds = renderer.bounds;
            Vector3 a = camera.WorldToScreenPoint(bounds.min);
            Vector3 b = camera.WorldToScreenPoint(bounds.max);

            float left = Mathf.Min(a.x, b.x);
            float right = Mathf.Max(a.x, b.x);
            float top = Screen.height - Mathf.Max(a.y, b.y);
            float bottom = Screen.height - Mathf.Min(a.y, b.y);

            float width = right - left;
            float height = bottom - top;

            float xMin = left + width * bufferPercent.x / 100f;
            float yMin = top + height * bufferPercent.y / 100f;
            float xMax = right - width * bufferPercent.width / 100f;
            float yMax = bottom - height * bufferPercent.height / 100f;
            return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
        }

        /// <summary>
        /// World width of the text, from the bounds of the TextMesh's renderer; 0 without one.
        /// </summary>
        public static float GetTextMeshWidth(TextMesh textMesh)
        {
            Renderer renderer = textMesh.GetComponent<Renderer>();
            if (renderer == null)
                return 0f;
            return renderer.bounds.size.x;
        }

        public static CultureInfo GetCultureBasedLocale(string name)
        {
            return CultureInfo.GetCultureInfo(name);
        }

        /// <summary>
        /// XML text of the object, starting with the "&lt;?xml" declaration. Only XML is supported.
        /// </summary>
        public static string Serialize(Type type, object data, SerializationType serializationType)
        {
            if (serializationType != SerializationType.XML)
                throw new NotSupportedException(serializationType + " serialization is not supported");

            XmlSerializer serializer = new XmlSerializer(type);
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                serializer.Serialize(writer, data);
                return writer.ToString();
            }
        }

        public static object Deserialize(Type type, string data, SerializationType serializationType)
        {
            if (serializationType != SerializationType.XML)
                throw new NotSupportedException(serializationType + " serialization is not supported");

            XmlSerializer serializer = new XmlSerializer(type);
            using (StringReader reader = new StringReader(data))
            {
                return serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Writes data to the file named key in Application.persistentDataPath, creating the
        /// folder, as UTF-16: the encoding that Serialize's XML declaration names. False when the
        /// file cannot be written.
        /// </summary>
        public static bool SavePlayerData(string key, string data)
        {
            try
            {
                string folder = Application.persistentDataPath;
                Directory.CreateDirectory(folder);
                System.IO.File.WriteAllText(Path.Combine(folder, key), data, System.Text.Encoding.Unicode);
                return true;
            }
            catch (Exception e)
            {
                MyDebug.LogError("GameEngine::SavePlayerData => " + key + ": " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the file named key from Application.persistentDataPath into data. False, with
        /// data left as it was, when there is no such file.
        /// </summary>
        public static bool LoadPlayerData(string key, ref string data)
        {
            string path = Path.Combine(Application.persistentDataPath, key);
            if (!System.IO.File.Exists(path))
                return false;
            data = System.IO.File.ReadAllText(path);
            return true;
        }

        /// <summary>
        /// The first length characters, or the whole string when it is shorter.
        /// </summary>
        public static string Left(string text, int length)
        {
            return text.Substring(0, Math.Min(length, text.Length));
        }

        public static bool IsInternetConnection()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        /// <summary>
        /// Downloads SpeedTestUrl, giving up after the given seconds. Speed is in bytes per
        /// second; Class is the fastest class whose nominal peak rate that speed reaches. No
        /// connection, no url or a failed download gives Speed 0 and NoInternet.
        /// </summary>
        public static SpeedCheckResult CheckSpeed(int seconds)
        {
            SpeedCheckResult result = new SpeedCheckResult();
            result.Speed = 0;
            result.Class = SpeedClass.NoInternet;

            if (!IsInternetConnection() || string.IsNullOrEmpty(SpeedTestUrl))
                return result;

            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(seconds);
                    Stopwatch watch = Stopwatch.StartNew();
                    byte[] bytes = client.GetByteArrayAsync(SpeedTestUrl).GetAwaiter().GetResult();
                    watch.Stop();

                    double elapsed = Math.Max(watch.Elapsed.TotalSeconds, 1e-6);
                    result.Speed = bytes.Length / elapsed;
                }
            }
            catch (Exception e)
            {
                MyDebug.LogWarning("GameEngine::CheckSpeed => " + e.Message);
                return result;
            }

            double bitsPerSecond = result.Speed * 8;
            foreach (KeyValuePair<SpeedClass, double> rate in speedClassRates)
            {
                if (bitsPerSecond >= rate.Value)
                    result.Class = rate.Key;
            }
            return result;
        }

        /// <summary>
        /// min &lt;= value &lt;= max.
        /// </summary>
        public static bool Between(int value, int min, int max)
        {
            return min <= value && value <= max;
        }

        /// <summary>
        /// Puts the object on the layer and, when asked, every object below it too.
        /// </summary>
        public static void ChangeLayer(Transform transform, int layer, bool includeChildren)
        {
            transform.gameObject.layer = layer;
            if (!includeChildren)
                return;
            for (int i = 0; i < transform.childCount; i++)
                ChangeLayer(transform.GetChild(i), layer, true);
        }
    }
}
